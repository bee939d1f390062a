using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// A run of 16-bit Modbus registers, read with function 0x03 (holding) or 0x04 (input).
    /// </summary>
    [Serializable]
    [ArchiveType(11006)]
    [XmlInclude(typeof(ModbusRegisterAddress_H10H03))]
    [XmlInclude(typeof(ModbusInputRegisterAddress_H04))]
    public abstract class ModbusRegisterAddress : RegisterAddress
    {
        /// <summary>
        /// Modbus allows at most 125 registers in one read.
        /// </summary>
        private const uint MAX_REGISTERS_PER_READ = 125;
        private const int SIZE_OF_REGISTER = 2;

        protected ModbusRegisterAddress()
        {
        }

        protected ModbusRegisterAddress(ushort startAddress, ushort numberOfRegisters)
            : base(startAddress, numberOfRegisters)
        {
        }

        [XmlIgnore]
        public abstract ModbusRegisterType RegisterType { get; }

        protected override int SizeOfRegister
        {
            get { return SIZE_OF_REGISTER; }
        }

        public override CommandCodec GetReadingCommand(NetworkCoordinates networkCoordinates)
        {
            byte functionCode = RegisterType == ModbusRegisterType.Input ? ModbusReadCommand.READ_INPUT_REGISTERS : ModbusReadCommand.READ_HOLDING_REGISTERS;
            return new ModbusReadCommand(networkCoordinates, functionCode, StartAddress, NumberOfRegisters, NumberOfRegisters * SIZE_OF_REGISTER);
        }

        /// <summary>
        /// The reply carries address, function, byte count, the registers and the CRC.
        /// </summary>
        protected override uint ComputeReadingBiggestAddressGroup(uint rxBufferSize, uint txBufferSize)
        {
            if (rxBufferSize < 7)
            {
                return 0;
            }
            return Math.Min((rxBufferSize - 5) / SIZE_OF_REGISTER, MAX_REGISTERS_PER_READ);
        }
    }
}
