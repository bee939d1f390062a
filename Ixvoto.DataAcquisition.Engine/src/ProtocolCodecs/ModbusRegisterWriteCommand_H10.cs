/*
 * Builds the data part of a Modbus write of several registers and checks its reply. The
 * ModbusCommand base puts the address, function code and CRC around that data, and strips them
 * from the reply before ExtractReplyData sees it.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Writes a run of holding registers (function 0x10). The data to write is the registers'
    /// bytes, high byte first; a good reply echoes the start address and the count.
    /// </summary>
    public class ModbusRegisterWriteCommand_H10 : ModbusCommand
    {
        private readonly ModbusRegisterAddress_H10H03 _address;

        public ModbusRegisterWriteCommand_H10(NetworkCoordinates networkCoordinates, ModbusRegisterAddress_H10H03 address)
            : base(networkCoordinates)
        {
            _address = address;
        }

        protected override byte FunctionCode
        {
            get { return 0x10; }
        }

        protected override byte[] GetRequestData(byte[] outgoingDatas)
        {
            int byteCount = _address.NumberOfRegisters * 2;
            if (outgoingDatas == null || outgoingDatas.Length != byteCount)
            {
                throw new ArgumentException("Data to write doesn't match the registers.");
            }
            // Layout: start address (2 bytes), register count (2), byte count (1), then the
            // register bytes. For example, 3 registers at 100 give 00 64 00 03 06 and then six
            // data bytes, 11 in all.
            byte[] data = new byte[5 + byteCount];
            PutUInt16(data, 0, _address.StartAddress);
            PutUInt16(data, 2, _address.NumberOfRegisters);
            data[4] = (byte)byteCount;
            Array.Copy(outgoingDatas, 0, data, 5, byteCount);
            return data;
        }

        protected override byte[] ExtractReplyData(byte[] replyData)
        {
            // Only an exact 4-byte echo of this write counts as good. The empty array signals
            // success, because null means the reply doesn't match.
            if (replyData.Length != 4 || GetUInt16(replyData, 0) != _address.StartAddress || GetUInt16(replyData, 2) != _address.NumberOfRegisters)
            {
                return null;
            }
            return new byte[0];
        }
    }
}
