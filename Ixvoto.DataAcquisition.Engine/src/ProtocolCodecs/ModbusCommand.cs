using System;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// A Modbus RTU frame: device address, function code, the function's data and the CRC (low
    /// byte first). A reply whose function code has the top bit set is an exception reply.
    /// </summary>
    public abstract class ModbusCommand : CommandCodec
    {
        protected const byte EXCEPTION_FLAG = 0x80;
        protected const int LENGTH_OF_CRC = 2;

        private byte _targetAddress;

        protected ModbusCommand(NetworkCoordinates networkCoordinates)
        {
            if (!AreNetworkCoordinatesCompatible(networkCoordinates))
            {
                throw new Exception("CodecNetwork - Incomptible coordinates!");
            }
            ModifyNetworkCoordinates(networkCoordinates);
        }

        protected byte TargetAddress
        {
            get { return _targetAddress; }
        }

        protected abstract byte FunctionCode { get; }

        /// <summary>
        /// The bytes between the function code and the CRC of the request.
        /// </summary>
        protected abstract byte[] GetRequestData(byte[] outgoingDatas);

        /// <summary>
        /// The data carried by the bytes between the function code and the CRC of the reply;
        /// null when they don't answer this request.
        /// </summary>
        protected abstract byte[] ExtractReplyData(byte[] replyData);

        protected override byte[] SpecializedEncodeRequest(byte[] outgoingDatas)
        {
            byte[] requestData = GetRequestData(outgoingDatas);
            byte[] frame = new byte[2 + requestData.Length + LENGTH_OF_CRC];
            frame[0] = _targetAddress;
            frame[1] = FunctionCode;
            Array.Copy(requestData, 0, frame, 2, requestData.Length);
            ModbusHelper.AddCRC(frame, frame.Length - LENGTH_OF_CRC);
            return frame;
        }

        protected override byte[] SpecializedDecodeReply(byte[] incomingBytes)
        {
            if (incomingBytes == null || incomingBytes.Length < 2 + LENGTH_OF_CRC)
            {
                return null;
            }
            if (!ModbusHelper.CheckCRC(incomingBytes, incomingBytes.Length))
            {
                return null;
            }
            if (incomingBytes[0] != _targetAddress || incomingBytes[1] != FunctionCode)
            {
                // An exception reply (function code with the top bit set) is rejected here too.
                return null;
            }
            byte[] replyData = new byte[incomingBytes.Length - 2 - LENGTH_OF_CRC];
            Array.Copy(incomingBytes, 2, replyData, 0, replyData.Length);
            return ExtractReplyData(replyData);
        }

        public override void ModifyNetworkCoordinates(NetworkCoordinates networkCoordinates)
        {
            _targetAddress = (byte)networkCoordinates.TargetAddress;
        }

        public override bool AreNetworkCoordinatesCompatible(NetworkCoordinates networkCoordinates)
        {
            return networkCoordinates is ModbusNetworkCoordinates;
        }

        public override NetworkProtocol RoutingClass
        {
            get { return NetworkProtocol.Modbus; }
        }

        protected static void PutUInt16(byte[] buffer, int index, int value)
        {
            buffer[index] = (byte)(value >> 8);
            buffer[index + 1] = (byte)(value & 0xFF);
        }

        protected static int GetUInt16(byte[] buffer, int index)
        {
            return (buffer[index] << 8) | buffer[index + 1];
        }
    }
}
