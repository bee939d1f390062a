using System;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.FieldBusManagement;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Shared encoding for logical read and write frames. The layout is the request arguments, then
    /// the area byte, then each sub-area identifier, with data per sub-area when writing.
    /// </summary>
    public abstract class MicronetLogicalCommandCore : MicronetCommand
    {
        LogicalAddressCore m_logicalAddressCore;

        public MicronetLogicalCommandCore(NetworkCoordinates networkCoordinates,
            LogicalAddressCore logicalAdddressCore) :
            base(networkCoordinates)
        {
            LogicalAddressCore = logicalAdddressCore;
        }

        protected abstract bool BuildSubAreaFromStream(byte[] stream, ref int idx, out ushort subArea);

        protected abstract byte[] BuildStreamFromSubArea(ushort subArea);

        protected abstract int SubAreaDataSizeInBytes
        {
            get;
        }

        protected abstract byte[] RequestArguments
        {
            get;
        }

        protected abstract byte[] ReplyArguments
        {
            get;
        }

        /// <summary>
        /// Frame size is the sub-area count times the identifier size, plus the argument length,
        /// plus one byte for the area. For example, 3 sub-areas of 2 bytes with 2 argument bytes
        /// gives 3*2+2+1 = 9.
        /// </summary>
        protected byte[] GetCommandDataForReading(byte[] outgoingDatas)
        {
            if (outgoingDatas != null)
                throw new Exception("Reading command does not require any outgoing data.");

            // Allocate stream length
            int wantedByteCount = LogicalAddressCore.SubAreas.Count * SubAreaDataSizeInBytes;
            wantedByteCount += RequestArguments.Length;
            wantedByteCount += 1;  // Include the area

            byte[] buildRequest = new byte[wantedByteCount];

            // Fill command stream format in the allocated array
            int idx = 0;
            CommandCodec.FillStream(ref buildRequest, RequestArguments, ref idx);
            buildRequest[idx++] = LogicalAddressCore.Area;

            for (int currentIdx = 0; currentIdx < LogicalAddressCore.SubAreas.Count; currentIdx++)
            {
                byte[] subAreaDatas = BuildStreamFromSubArea(LogicalAddressCore.SubAreas[currentIdx]);
                CommandCodec.FillStream(ref buildRequest, subAreaDatas, ref idx);
            }

            return buildRequest;
        }

        protected byte[] ExtractDataForReading(byte[] incomingBytes)
        {
            // Calculate answered byte count, taking care of the memory area specific area size
            // used in some open protocol (Like Omnicom).
            int wantedByteCount = 0;
            int[] subAreaStartIndex = new int[LogicalAddressCore.SubAreas.Count];
            for (int idx = 0; idx < LogicalAddressCore.SubAreas.Count; idx++)
            {
                subAreaStartIndex[idx] = wantedByteCount;
                wantedByteCount += LogicalAddressCore.AreaSizes[idx];
            }

            byte[] buildCollection = new byte[wantedByteCount];

            // The following used to determine if we received all sub areas data
            bool[] subAreaFound = new bool[LogicalAddressCore.SubAreas.Count];

            // Check fixed beginning of the frame ---------------------------------------------------
            int idxInAnswer = 5;

            for (int idx = 0; idx < ReplyArguments.Length; idx++)
            {
                if (ReplyArguments[idx] != incomingBytes[idxInAnswer++])
                {
                    // Protocol errors !!!
                    return null;
                }
            }

            if (incomingBytes[idxInAnswer++] != LogicalAddressCore.Area)
            {
                // Protocol errors !!!
                return null;
            }

            // We store the last incoming byte position in order to deminimsh our working area.  This convert
            // the del of collecting a frame item as fast as possible but to protect the bufer boundary by doing
            // those simple test instead of using a memorystream interface for cross-platform compatibiliy.
            int firstIdxAfterLastSubArea = incomingBytes.Length - 2;

            // Collect each area one by one ----------------------------------------------------------------
            for (int idx = 0; idx < LogicalAddressCore.SubAreas.Count; idx++)
            {
                ushort subArea;

                if (!BuildSubAreaFromStream(incomingBytes, ref idxInAnswer, out subArea))
                {
                    // Unable to extract the area ???
                    return null;
                }

                int? wantedSubItem = LogicalAddressCore.GetSubAreaIndex(subArea);
                // Sub-areas may arrive in any order, but each one must be requested and appear
                // only once; anything else rejects the whole frame.
                if (!wantedSubItem.HasValue || subAreaFound[wantedSubItem.Value])
                {
                    // Device answered with an unknown (invalid ???) area number 
                    // or the area already been received...
                    return null;
                }

                subAreaFound[wantedSubItem.Value] = true;

                int byteExpected = LogicalAddressCore.AreaSizes[wantedSubItem.Value];
                int additionalByteCount = (firstIdxAfterLastSubArea - idxInAnswer);
                // If the frame ends early and shorter packets are allowed, only the remaining
                // bytes are copied; the rest of that slot stays zero.
                if (byteExpected > additionalByteCount)
                {
                    // The frame length != expected number of data !!!
                    if (!LogicalAddressCore.AllowShorterPacket)
                        return null;

                    // Special case when a device shutdown before finishing to build a reply packet
                    byteExpected = additionalByteCount;
                }

                for (int idxByte = 0; idxByte < byteExpected; idxByte++)
                {
                    buildCollection[subAreaStartIndex[wantedSubItem.Value] + idxByte] = incomingBytes[idxInAnswer++];
                }
            }
            return buildCollection;
        }

        /// <summary>
        /// Get the command to send for writing
        /// </summary>
        /// <param name="outgoingDatas">Includes the datas we want to write reported to 
        /// the driver memory architecture specificities.</param>
        /// <returns>Stream of byte including data to be sent.</returns>
        protected byte[] GetCommandDataForWriting(byte[] outgoingDatas)
        {
            if (outgoingDatas == null)
                throw new Exception("Writing command reqire datas to write.");

            // Allocate stream length
            int wantedByteCount = 0;
            for (int areaIdx = 0; areaIdx < LogicalAddressCore.SubAreas.Count; areaIdx++)
            {
                wantedByteCount += LogicalAddressCore.AreaSizes[areaIdx];
            }

            // The data length must equal the sum of the area sizes, because the data is split
            // across sub-areas in that order.
            if (outgoingDatas.Length != wantedByteCount)
                throw new Exception("Bad usage of the object.");

            // Parameter definition contains an area and sub areas identifier, define space for that.
            wantedByteCount += LogicalAddressCore.SubAreas.Count * SubAreaDataSizeInBytes;

            // Fix number of bytes required by the protocol
            wantedByteCount += RequestArguments.Length;

            // Add length + command
            wantedByteCount++;

            byte[] buildRequest = new byte[wantedByteCount];

            // Fill command stream format in the allocated array
            int idx = 0;
            CommandCodec.FillStream(ref buildRequest, RequestArguments, ref idx);
            buildRequest[idx++] = LogicalAddressCore.Area;

            int idxByte = 0;

            for (int currentIdx = 0; currentIdx < LogicalAddressCore.SubAreas.Count; currentIdx++)
            {
                byte[] subAreaDatas = BuildStreamFromSubArea(LogicalAddressCore.SubAreas[currentIdx]);
                CommandCodec.FillStream(ref buildRequest, subAreaDatas, ref idx);

                for (int idxStream = 0; idxStream < LogicalAddressCore.AreaSizes[currentIdx]; idxStream++)
                {
                    buildRequest[idx++] = outgoingDatas[idxByte++];
                }
            }

            return buildRequest;
        }

        protected override bool SpecializedIsTheSameCommandType(CommandCodec test)
        {
            // A command of any other type makes logicalCommand null, and the next line then
            // throws.
            MicronetLogicalCommandCore logicalCommand = test as MicronetLogicalCommandCore;
            LogicalAddressCore testAddressCore = logicalCommand.LogicalAddressCore;

            if (LogicalAddressCore.CompareTo(testAddressCore) == 0)
            {
                return true;
            }

            return false;
        }

        protected static byte[] ExtractDataForWriting(byte[] incomingBytes)
        {
            // Byte 1 carries the result: success maps to {1}, a warning maps to {0}, and anything
            // else maps to null.
            if (incomingBytes[1] == (byte)MicronetCommandCore.MicronetCommandAcronymous.ReturnSuccess)
            {
                byte[] rtnSuccess = { (byte)1 };
                return rtnSuccess;
            }

            if (incomingBytes[1] == (byte)MicronetCommandCore.MicronetCommandAcronymous.ReturnWarning)
            {
                byte[] rtnWarning = new byte[1];
                return rtnWarning;
            }

            return null;
        }

        protected LogicalAddressCore LogicalAddressCore
        {
            get { return m_logicalAddressCore; }
            private set { m_logicalAddressCore = value; }
        }
    }
}
