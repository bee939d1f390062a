using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// A class whose concrete instances are used to build
    /// (and validate) custom protocol commands; these instance holds
    /// a micronet target address.
    /// </summary>
    [Serializable]
    [ArchiveType(16111u)]
    public class CpbMicronetTargetAddress : CpbTargetAddress
    {
        /// <summary>
        /// Architecture-friendly constructor.
        /// </summary>
        public CpbMicronetTargetAddress()
        {}

        /// <summary>
        /// Holds no fields, so a fresh instance is a full copy.
        /// </summary>
        protected override CpbAddress SpecializedClone()
        {
            return new CpbMicronetTargetAddress();
        }

        protected override Type AddressType
        {
            get 
            { 
                // With this type, BrickLength returns the one-byte Micronet address size.
                return typeof(MicronetNetworkCoordinates); 
            }
        }

    }
}
