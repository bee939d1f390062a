/*
 * Builds the logical write on MicronetLogicalCommandCore with the same one-byte sub-area layout as
 * the logical read. It sends the write code and hands data building and reply handling to the
 * core's writing helpers.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Writes sub-areas of a logical area; the reply is an ACK (done) or a NACK (done with a warning). Each sub-area is one offset byte.
    /// </summary>
    public class MicronetLogicalWriteCommand : MicronetLogicalCommandCore
    {
        public MicronetLogicalWriteCommand(NetworkCoordinates networkCoordinates, LogicalAddressCore logicalAddressCore)
            : base(networkCoordinates, logicalAddressCore)
        {
        }

        protected override byte GetRequestCommandCode()
        {
            return MicronetCommandCore.LOGICAL_WRITE;
        }

        protected override byte[] GetReplyCommandCode()
        {
            // Lists both write replies, success (0x05) and warning (0x06), as this command's reply
            // codes, where the read lists its own request code.
            return new byte[] { (byte)MicronetCommandCore.MicronetCommandAcronymous.ReturnSuccess, (byte)MicronetCommandCore.MicronetCommandAcronymous.ReturnWarning };
        }

        protected override byte[] GetCommandData(byte[] outgoingDatas)
        {
            return GetCommandDataForWriting(outgoingDatas);
        }

        protected override byte[] ExtractData(byte[] incomingBytes)
        {
            return ExtractDataForWriting(incomingBytes);
        }

        protected override bool BuildSubAreaFromStream(byte[] stream, ref int idx, out ushort subArea)
        {
            subArea = 0;
            if (idx >= stream.Length)
            {
                return false;
            }
            // Same rule as the read: one byte per sub-area, idx advanced by one, and false with
            // subArea 0 once idx reaches the end of the stream.
            subArea = stream[idx++];
            return true;
        }

        protected override byte[] BuildStreamFromSubArea(ushort subArea)
        {
            // Only the low byte is sent; a subArea of 0x0105 would go out as 0x05.
            return new byte[] { (byte)subArea };
        }

        protected override int SubAreaDataSizeInBytes
        {
            get { return 1; }
        }

        protected override byte[] RequestArguments
        {
            // No extra arguments in either direction; the arrays are empty rather than null.
            get { return new byte[0]; }
        }

        protected override byte[] ReplyArguments
        {
            get { return new byte[0]; }
        }
    }
}
