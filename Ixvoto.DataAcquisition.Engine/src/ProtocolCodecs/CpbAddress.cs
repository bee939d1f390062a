using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Base class for all classes whose concrete instances are used to build
    /// (and validate) custom protocol commands; concrete classes of this type holds
    /// address data.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(CpbSourceAddress))]
    [XmlInclude(typeof(CpbTargetAddress))]
    [ArchiveType(16101u)]
    public abstract class CpbAddress : CustomPatternBrick
    {
        /// <summary>
        /// length (number of bytes) to use for a Micronet device address.
        /// </summary>
        private const int SIZE_OF_MICRONET_NETWORK_COORDINATES = 1; 
        /// <summary>
        /// length (number of bytes) to use for a Modbus device address.
        /// </summary>
        private const int SIZE_OF_MODBUS_NETWORK_COORDINATES = 1; 

        /// <summary>
        /// Create a concrete instance of the pattern brick.
        /// </summary>
        /// <returns>A new instance.</returns>
        protected abstract CpbAddress SpecializedClone();
        /// <summary>
        /// Null means the address cannot be given for the current coordinates; AddByte and
        /// CheckByte then fail without moving position.
        /// </summary>
        protected abstract byte? GetAddressByte(CustomCommandEnvironmentArgs args);
        /// <summary>
        /// Selects which coordinates type this brick accepts and how many bytes it takes.
        /// </summary>
        protected abstract Type AddressType { get; }
        /// <summary>
        /// Architecture-friendly constructor.
        /// </summary>
        protected CpbAddress()
        {}

        /// <summary>
        /// Create a deep copy of this instance.
        /// </summary>
        /// <returns>A new instance with the same values as this one.</returns>
        public override CustomPatternBrick Clone()
        {
            CpbAddress clone = SpecializedClone();
            return clone;
        }

        /// <summary>
        /// If the data to append is known, this will be invoked.
        /// </summary>
        /// <param name="args"></param>
        /// <param name="position"></param>
        /// <param name="underConstructionStream"></param>
        /// <returns></returns>
        public override bool AddByte(byte[] underConstructionStream, ref int position, CustomCommandEnvironmentArgs args)
        {
            byte? addressRecovered = GetAddressByte(args);
            if (addressRecovered == null)
            {
                return false;
            }
            // Writes exactly one byte, which matches the one-byte address sizes given by
            // BrickLength.
            underConstructionStream[position++] = addressRecovered.Value;
            return true;
        }

        /// <summary>
        /// If the data to check is known, this will be invoked.
        /// </summary>
        /// <param name="underEvaluationStream"></param>
        /// <param name="args"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        public override bool CheckByte(byte[] underEvaluationStream, ref int position, CustomCommandEnvironmentArgs args)
        {
            byte? addressRecovered = GetAddressByte(args);
            if (addressRecovered == null)
            {
                return false;
            }
             // Position moves past the address byte even when the byte does not match.
             return (underEvaluationStream[position++] == addressRecovered.Value);
        }

        [XmlIgnore]
        public override int? BrickLength
        {
            get
            {
                // Only the two known coordinate types have a size; any other type is logged as a
                // programming error and returns null.
                if (AddressType == typeof(MicronetNetworkCoordinates))
                {
                    return SIZE_OF_MICRONET_NETWORK_COORDINATES;
                }
                if (AddressType == typeof(ModbusNetworkCoordinates))
                {
                    return SIZE_OF_MODBUS_NETWORK_COORDINATES;
                }
                EngineLog.AddMessage(EngineLogClass.ProgrammingError, EngineLogStrings.MissingTypeHandling(AddressType, GetType().FullName));
                return null;
            }
        }

        [XmlIgnore]
        public override BrickType BrickType
        {
            get { return ProtocolCodecs.BrickType.ValidationPatternRequired; }
        }

        protected override bool SpecializedEquals(CustomPatternBrick other)
        {
            // Address bricks hold no state of their own, so the coordinates type alone settles
            // equality.
            return (AddressType == ((CpbAddress)other).AddressType);
        }
    }
}
