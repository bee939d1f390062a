using System;
using Ixvoto.Constants;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// A command a driver describes with patterns: the request pattern builds the bytes to send
    /// (a write puts its data in the request's data bricks), the validation pattern checks the
    /// reply, and a read takes its data from the reply's data bricks.
    /// </summary>
    public class CustomCommand : CommandCodec
    {
        private readonly NetworkProtocol _protocol;
        private readonly bool _isWrite;
        private readonly CustomPattern _requestPattern;
        private readonly CustomPattern _replyValidationPattern;
        private readonly CustomPattern _dataPattern;
        private NetworkCoordinates _networkCoordinates;

        public CustomCommand(NetworkCoordinates networkCoordinates, NetworkProtocol protocol, bool isWrite,
            CustomPattern requestPattern, CustomPattern replyValidationPattern, CustomPattern dataPattern)
        {
            _protocol = protocol;
            _isWrite = isWrite;
            _requestPattern = requestPattern;
            _replyValidationPattern = replyValidationPattern;
            _dataPattern = dataPattern;
            _networkCoordinates = networkCoordinates;
        }

        protected override byte[] SpecializedEncodeRequest(byte[] outgoingDatas)
        {
            CustomCommandEnvironmentArgs args = new CustomCommandEnvironmentArgs(_networkCoordinates, _isWrite);
            args.Data = outgoingDatas;
            return _requestPattern.ProcessSend(args);
        }

        /// <summary>
        /// Null when the reply doesn't match the validation pattern (or, for a read, the data pattern).
        /// </summary>
        protected override byte[] SpecializedDecodeReply(byte[] incomingBytes)
        {
            if (_replyValidationPattern != null
                && _replyValidationPattern.ProcessReceive(new CustomCommandEnvironmentArgs(_networkCoordinates, _isWrite), incomingBytes) == null)
            {
                return null;
            }
            if (_isWrite || _dataPattern == null)
            {
                return new byte[0];
            }
            return _dataPattern.ProcessReceive(new CustomCommandEnvironmentArgs(_networkCoordinates, _isWrite), incomingBytes);
        }

        protected override bool SpecializedIsTheSameCommandType(CommandCodec test)
        {
            CustomCommand other = (CustomCommand)test;
            return other._isWrite == _isWrite && other._protocol == _protocol && Equals(other._requestPattern, _requestPattern);
        }

        public override void ModifyNetworkCoordinates(NetworkCoordinates networkCoordinates)
        {
            _networkCoordinates = networkCoordinates;
        }

        public override bool AreNetworkCoordinatesCompatible(NetworkCoordinates networkCoordinates)
        {
            return (_protocol & NetworkProtocol.Modbus) == NetworkProtocol.Modbus
                ? networkCoordinates is ModbusNetworkCoordinates
                : networkCoordinates is MicronetNetworkCoordinates;
        }

        public override NetworkProtocol RoutingClass
        {
            get { return _protocol; }
        }
    }
}
