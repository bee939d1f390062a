/*
 * Builds the Modbus multiple coil write: the request packs one byte per coil into bits, and
 * ModbusCommand frames it with address, function code and CRC. A reply counts only if it echoes
 * the start address and the coil count.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Writes a run of coils (function 0x0F). The data to write is one byte per coil, non-zero for
    /// on; a good reply echoes the start address and the count.
    /// </summary>
    public class ModbusCoilWriteCommand_H0F : ModbusCommand
    {
        private readonly ModbusCoilAddress_H0FH01 _address;

        public ModbusCoilWriteCommand_H0F(NetworkCoordinates networkCoordinates, ModbusCoilAddress_H0FH01 address)
            : base(networkCoordinates)
        {
            _address = address;
        }

        protected override byte FunctionCode
        {
            get { return 0x0F; }
        }

        protected override byte[] GetRequestData(byte[] outgoingDatas)
        {
            int count = _address.NumberOfRegisters;
            if (outgoingDatas == null || outgoingDatas.Length != count)
            {
                throw new ArgumentException("Data to write doesn't match the coils.");
            }
            // Rounds up to whole bytes: 10 coils need (10 + 7) / 8 = 2 bytes, and the unused top
            // six bits of the second byte stay 0.
            int byteCount = (count + 7) / 8;
            byte[] data = new byte[5 + byteCount];
            PutUInt16(data, 0, _address.StartAddress);
            PutUInt16(data, 2, count);
            data[4] = (byte)byteCount;
            for (int index = 0; index < count; index++)
            {
                if (outgoingDatas[index] != 0)
                {
                    // Coil index goes to data byte index / 8, bit index % 8, lowest bit first:
                    // coil 9 sets bit 1 of the second data byte.
                    data[5 + index / 8] |= (byte)(1 << (index % 8));
                }
            }
            return data;
        }

        protected override byte[] ExtractReplyData(byte[] replyData)
        {
            // The reply must be exactly four bytes; the coil values are not echoed, so only
            // address and count are compared.
            if (replyData.Length != 4 || GetUInt16(replyData, 0) != _address.StartAddress || GetUInt16(replyData, 2) != _address.NumberOfRegisters)
            {
                return null;
            }
            return new byte[0];
        }
    }
}
