/*
 * Builds the Modbus single coil write. GetRequestData turns one byte into the address and an
 * on/off value and keeps those four bytes; ExtractReplyData, reached after ModbusCommand has
 * checked CRC, address and function code, accepts only a reply equal to them. The request must
 * therefore be built before its reply is decoded, and each new request replaces the saved bytes.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Writes one coil (function 0x05): 0xFF00 for on, 0x0000 for off; a good reply echoes the request.
    /// </summary>
    public class ModbusCoilWriteCommand_H05 : ModbusCommand
    {
        private readonly ModbusCoilAddress_H05H01 _address;
        private byte[] _requestData;

        public ModbusCoilWriteCommand_H05(NetworkCoordinates networkCoordinates, ModbusCoilAddress_H05H01 address)
            : base(networkCoordinates)
        {
            _address = address;
        }

        protected override byte FunctionCode
        {
            get { return 0x05; }
        }

        protected override byte[] GetRequestData(byte[] outgoingDatas)
        {
            if (outgoingDatas == null || outgoingDatas.Length != 1)
            {
                throw new ArgumentException("A single coil write takes one byte.");
            }
            // Any non-zero byte means on: 0x01 and 0x7F both send 0xFF00.
            byte high = outgoingDatas[0] != 0 ? (byte)0xFF : (byte)0x00;
            _requestData = new byte[] { (byte)(_address.StartAddress >> 8), (byte)_address.StartAddress, high, 0x00 };
            return _requestData;
        }

        protected override byte[] ExtractReplyData(byte[] replyData)
        {
            // No saved request, or a reply of another length, gives null; an empty array means the
            // echo matched.
            if (_requestData == null || replyData.Length != _requestData.Length)
            {
                return null;
            }
            for (int index = 0; index < replyData.Length; index++)
            {
                if (replyData[index] != _requestData[index])
                {
                    return null;
                }
            }
            return new byte[0];
        }
    }
}
