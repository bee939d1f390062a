/*
 * Base for bricks that write the sender address. It takes the address byte from the command's
 * network coordinates, which must be Micronet coordinates of exactly the subclass's AddressType.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// The address of the sender, taken from the network coordinates.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(CpbMicronetSourceAddress))]
    [ArchiveType(16108u)]
    public abstract class CpbSourceAddress : CpbAddress
    {
        protected CpbSourceAddress()
        { }

        protected override byte? GetAddressByte(CustomCommandEnvironmentArgs args)
        {
            MicronetNetworkCoordinates coordinates = args.NetworkCoordinates as MicronetNetworkCoordinates;
            // The exact type test also rejects subclasses of the expected coordinates. A mismatch
            // is logged as a configuration error and yields no byte.
            if (coordinates == null || coordinates.GetType() != AddressType)
            {
                EngineLog.AddMessage(EngineLogClass.ConfigurationError, EngineLogStrings.ItemOfTheWrongType(AddressType, args.NetworkCoordinates.GetType(), GetType().FullName));
                return null;
            }
            return (byte)coordinates.SenderAddress;
        }
    }
}
