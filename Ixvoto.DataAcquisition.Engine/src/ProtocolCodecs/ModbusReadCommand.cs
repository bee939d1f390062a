/*
 * Builds one of the Modbus read requests from a start address and quantity, and checks the reply's
 * byte count before returning its data. Register reads must return exactly the size given at
 * construction; coil and discrete input reads must return one bit per item rounded up to bytes,
 * and are unpacked to one byte per item. Two reads are the same type only when their function
 * codes match.
 */
using System;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Reads a run of coils (0x01), discrete inputs (0x02), holding registers (0x03) or input
    /// registers (0x04). Registers come back as their bytes, high byte first; booleans come back
    /// one byte each, 1 for on.
    /// </summary>
    public class ModbusReadCommand : ModbusCommand
    {
        public const byte READ_COILS = 0x01;
        public const byte READ_DISCRETE_INPUTS = 0x02;
        public const byte READ_HOLDING_REGISTERS = 0x03;
        public const byte READ_INPUT_REGISTERS = 0x04;

        /// <summary>
        /// Not checked against the four read codes; any code other than 0x01 and 0x02 takes the
        /// register path in ExtractReplyData.
        /// </summary>
        private readonly byte _functionCode;
        private readonly ushort _startAddress;
        private readonly ushort _quantity;
        private readonly int _expectedDataSize;

        public ModbusReadCommand(NetworkCoordinates networkCoordinates, byte functionCode, ushort startAddress, ushort quantity, int expectedDataSize)
            : base(networkCoordinates)
        {
            _functionCode = functionCode;
            _startAddress = startAddress;
            _quantity = quantity;
            _expectedDataSize = expectedDataSize;
        }

        protected override byte FunctionCode
        {
            get { return _functionCode; }
        }

        private bool ReadsBooleans
        {
            get { return _functionCode == READ_COILS || _functionCode == READ_DISCRETE_INPUTS; }
        }

        protected override byte[] GetRequestData(byte[] outgoingDatas)
        {
            byte[] data = new byte[4];
            PutUInt16(data, 0, _startAddress);
            PutUInt16(data, 2, _quantity);
            return data;
        }

        protected override byte[] ExtractReplyData(byte[] replyData)
        {
            // The first byte counts the data bytes that follow and must match what arrived: a
            // 5-byte reply must start with 4.
            if (replyData.Length < 1 || replyData[0] != replyData.Length - 1)
            {
                return null;
            }
            int byteCount = replyData[0];
            if (!ReadsBooleans)
            {
                if (byteCount != _expectedDataSize)
                {
                    return null;
                }
                byte[] registers = new byte[byteCount];
                Array.Copy(replyData, 1, registers, 0, byteCount);
                return registers;
            }
            // Booleans need their bits rounded up to bytes: a quantity of 10 expects a count of 2.
            if (byteCount != (_quantity + 7) / 8)
            {
                return null;
            }
            byte[] booleans = new byte[_quantity];
            for (int index = 0; index < _quantity; index++)
            {
                // Item index reads bit index % 8 of data byte index / 8; with quantity 10, items 8
                // and 9 come from bits 0 and 1 of the second byte and its other bits are ignored.
                booleans[index] = (byte)((replyData[1 + index / 8] >> (index % 8)) & 0x01);
            }
            return booleans;
        }

        protected override bool SpecializedIsTheSameCommandType(CommandCodec test)
        {
            // The cast throws InvalidCastException if test is not a ModbusReadCommand, so it
            // relies on the class already matching.
            return ((ModbusReadCommand)test)._functionCode == _functionCode;
        }
    }
}
