/*
 * Builds the logical read on MicronetLogicalCommandCore: it gives the read code for both request
 * and reply, and hands data building and extraction to the core's reading helpers. It defines a
 * sub-area as a single offset byte, both in the stream and in size, and adds no request or reply
 * arguments.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Reads sub-areas of a logical area; the reply repeats the area and gives each sub-area's offset and data. Each sub-area is one offset byte.
    /// </summary>
    public class MicronetLogicalReadCommand : MicronetLogicalCommandCore
    {
        public MicronetLogicalReadCommand(NetworkCoordinates networkCoordinates, LogicalAddressCore logicalAddressCore)
            : base(networkCoordinates, logicalAddressCore)
        {
        }

        protected override byte GetRequestCommandCode()
        {
            return MicronetCommandCore.LOGICAL_READ;
        }

        protected override byte[] GetReplyCommandCode()
        {
            return new byte[] { MicronetCommandCore.LOGICAL_READ };
        }

        protected override byte[] GetCommandData(byte[] outgoingDatas)
        {
            return GetCommandDataForReading(outgoingDatas);
        }

        protected override byte[] ExtractData(byte[] incomingBytes)
        {
            return ExtractDataForReading(incomingBytes);
        }

        protected override bool BuildSubAreaFromStream(byte[] stream, ref int idx, out ushort subArea)
        {
            subArea = 0;
            if (idx >= stream.Length)
            {
                return false;
            }
            // Takes one byte as the offset and moves idx past it; when idx has reached the end it
            // returns false with subArea 0 and leaves idx alone.
            subArea = stream[idx++];
            return true;
        }

        protected override byte[] BuildStreamFromSubArea(ushort subArea)
        {
            // Only the low byte of subArea is sent, so 0x0105 would go out as 0x05.
            return new byte[] { (byte)subArea };
        }

        protected override int SubAreaDataSizeInBytes
        {
            get { return 1; }
        }

        protected override byte[] RequestArguments
        {
            // Both argument arrays are empty, not null.
            get { return new byte[0]; }
        }

        protected override byte[] ReplyArguments
        {
            get { return new byte[0]; }
        }
    }
}
