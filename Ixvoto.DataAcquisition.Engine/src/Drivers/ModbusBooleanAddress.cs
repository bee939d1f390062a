using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// A run of Modbus coils (function 0x01) or discrete inputs (function 0x02). Each boolean is
    /// one memory map location of one byte, 1 for on and 0 for off.
    /// </summary>
    [Serializable]
    [ArchiveType(11016)]
    [XmlInclude(typeof(ModbusCoilAddress_H0FH01))]
    public abstract class ModbusBooleanAddress : RegisterAddress
    {
        /// <summary>
        /// Modbus allows at most 2000 booleans in one read.
        /// </summary>
        private const uint MAX_BOOLEANS_PER_READ = 2000;

        protected ModbusBooleanAddress()
        {
        }

        protected ModbusBooleanAddress(ushort startAddress, ushort numberOfRegisters)
            : base(startAddress, numberOfRegisters)
        {
        }

        [XmlIgnore]
        public abstract ModbusBooleanType BooleanType { get; }

        protected override int SizeOfRegister
        {
            get { return 1; }
        }

        public override CommandCodec GetReadingCommand(NetworkCoordinates networkCoordinates)
        {
            byte functionCode = BooleanType == ModbusBooleanType.Coil ? ModbusReadCommand.READ_COILS : ModbusReadCommand.READ_DISCRETE_INPUTS;
            return new ModbusReadCommand(networkCoordinates, functionCode, StartAddress, NumberOfRegisters, NumberOfRegisters);
        }

        protected override uint ComputeReadingBiggestAddressGroup(uint rxBufferSize, uint txBufferSize)
        {
            if (rxBufferSize < 6)
            {
                return 0;
            }
            return Math.Min((rxBufferSize - 5) * 8, MAX_BOOLEANS_PER_READ);
        }
    }
}
