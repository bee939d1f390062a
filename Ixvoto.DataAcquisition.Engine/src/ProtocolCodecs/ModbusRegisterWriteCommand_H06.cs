/*
 * Builds the Modbus single register write: the address and the two data bytes make the request,
 * which is kept, and the reply must repeat it exactly. A reply decoded before any request was
 * built is rejected.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Writes one holding register (function 0x06); a good reply echoes the request.
    /// </summary>
    public class ModbusRegisterWriteCommand_H06 : ModbusCommand
    {
        private readonly ModbusRegisterAddress_H06H03 _address;
        private byte[] _requestData;

        public ModbusRegisterWriteCommand_H06(NetworkCoordinates networkCoordinates, ModbusRegisterAddress_H06H03 address)
            : base(networkCoordinates)
        {
            _address = address;
        }

        protected override byte FunctionCode
        {
            get { return 0x06; }
        }

        protected override byte[] GetRequestData(byte[] outgoingDatas)
        {
            if (outgoingDatas == null || outgoingDatas.Length != 2)
            {
                throw new ArgumentException("A single register write takes the two bytes of one register.");
            }
            // Address high byte then low byte, then the data bytes in the order given: address
            // 0x0102 with data 0xAB 0xCD gives 01 02 AB CD.
            _requestData = new byte[] { (byte)(_address.StartAddress >> 8), (byte)_address.StartAddress, outgoingDatas[0], outgoingDatas[1] };
            return _requestData;
        }

        protected override byte[] ExtractReplyData(byte[] replyData)
        {
            // The length is checked first so the byte loop never indexes past either array.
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
