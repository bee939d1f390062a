/*
 * Puts the sender address of Micronet network coordinates into a pattern, through the address
 * lookup of CpbSourceAddress.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// The Micronet address of the sender.
    /// </summary>
    [Serializable]
    [ArchiveType(16110u)]
    public class CpbMicronetSourceAddress : CpbSourceAddress
    {
        public CpbMicronetSourceAddress()
        {}

        protected override CpbAddress SpecializedClone()
        {
            return new CpbMicronetSourceAddress();
        }

        protected override Type AddressType
        {
            // CpbSourceAddress accepts the coordinates only when their exact type is this one.
            get { return typeof(MicronetNetworkCoordinates); }
        }
    }
}
