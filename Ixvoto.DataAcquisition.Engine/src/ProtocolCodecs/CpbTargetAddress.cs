using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Base class for all classes whose concrete instances are used to build
    /// (and validate) custom protocol commands; concrete classes of this type holds
    /// target address data.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(CpbMicronetTargetAddress))]
    [XmlInclude(typeof(CpbModbusTargetAddress))]
    [ArchiveType(16109u)]
    public abstract class CpbTargetAddress : CpbAddress
    {
        /// <summary>
        /// Architecture-friendly constructor.
        /// </summary>
        protected CpbTargetAddress()
        { }

        /// <summary>
        /// Retrieves the byte from NetworkCoordinates based on the expected type.
        /// </summary>
        /// <param name="args">Should contained provided GetTargetAddressFromNetworkCoordinates.</param>
        /// <returns></returns>
        protected override byte? GetAddressByte(CustomCommandEnvironmentArgs args)
        {
            // Throws if args or its NetworkCoordinates is null.
            Type providedType = args.NetworkCoordinates.GetType();
            if (providedType != AddressType)
            {
                // An exact type match is required; a subclass of the expected coordinates type is
                // refused.
                EngineLog.AddMessage(EngineLogClass.ConfigurationError, EngineLogStrings.ItemOfTheWrongType(AddressType, args.NetworkCoordinates.GetType(), GetType().FullName));
                return null;
            }

            // The cast keeps only the low byte, so a target address above 255 is written modulo
            // 256 with no error.
            return (byte)args.NetworkCoordinates.TargetAddress;
        }
    }
}
