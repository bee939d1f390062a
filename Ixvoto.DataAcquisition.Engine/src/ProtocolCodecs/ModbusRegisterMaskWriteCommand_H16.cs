/*
 * Builds a Modbus mask write that makes a register take two given bytes outright: AND mask 0
 * clears the old value and the OR mask, the data itself, sets the new bits. The request bytes are
 * kept so the reply can be compared with them, so GetRequestData must run before ExtractReplyData.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Writes one register with a mask write (function 0x16): AND mask 0 and OR mask equal to the
    /// data, so the register takes the data. A good reply echoes the request.
    /// </summary>
    public class ModbusRegisterMaskWriteCommand_H16 : ModbusCommand
    {
        private readonly ModbusRegisterAddress_H16H04Workaround _address;
        private byte[] _requestData;

        public ModbusRegisterMaskWriteCommand_H16(NetworkCoordinates networkCoordinates, ModbusRegisterAddress_H16H04Workaround address)
            : base(networkCoordinates)
        {
            _address = address;
        }

        protected override byte FunctionCode
        {
            get { return 0x16; }
        }

        protected override byte[] GetRequestData(byte[] outgoingDatas)
        {
            if (outgoingDatas == null || outgoingDatas.Length != 2)
            {
                throw new ArgumentException("A mask write takes the two bytes of one register.");
            }
            byte[] data = new byte[6];
            PutUInt16(data, 0, _address.StartAddress);
            // AND mask 0x0000 clears every bit, so the result is just the OR mask: writing 0x12
            // 0x34 leaves the register at 0x1234 whatever it held.
            PutUInt16(data, 2, 0x0000);
            data[4] = outgoingDatas[0];
            data[5] = outgoingDatas[1];
            _requestData = data;
            return data;
        }

        protected override byte[] ExtractReplyData(byte[] replyData)
        {
            // Null unless the reply is byte for byte the six request bytes; an empty array means
            // success.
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
