using System;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Byte stuffing of a frame (MicronetHelper.PadXX / PurgeXX): the frame starts with the
    /// padding byte twice, and every later padding byte is followed by 0x00.
    /// </summary>
    public class MicronetXXPadderUnpadder : CommandCodec
    {
        private readonly byte _paddingByte;

        public MicronetXXPadderUnpadder(byte paddingByte)
        {
            _paddingByte = paddingByte;
        }

        protected override byte[] SpecializedEncodeRequest(byte[] outgoingDatas)
        {
            if (outgoingDatas == null)
            {
                return null;
            }
            return MicronetHelper.PadXX(outgoingDatas, outgoingDatas.Length, _paddingByte);
        }

        /// <summary>
        /// Null when the reply isn't stuffed as it should be.
        /// </summary>
        protected override byte[] SpecializedDecodeReply(byte[] incomingBytes)
        {
            return MicronetHelper.PurgeXX(incomingBytes, incomingBytes.Length, _paddingByte);
        }

        public override void ModifyNetworkCoordinates(NetworkCoordinates networkCoordinates)
        {
        }

        public override bool AreNetworkCoordinatesCompatible(NetworkCoordinates networkCoordinates)
        {
            return true;
        }

        public override NetworkProtocol RoutingClass
        {
            get { return NetworkProtocol.Micronet; }
        }
    }
}
