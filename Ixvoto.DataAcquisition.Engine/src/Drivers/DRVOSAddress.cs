/*
 * Maps a multi-area/offset address onto the base logical address: MultiArea aliases Area, and
 * Offset is stored as the single sub-area. Reading and writing go through the logical read and
 * write commands. Cloning and merging are handed to the generic base helpers, typed to this class.
 * The two group-size methods tell how many addresses fit in one request for given receive and
 * transmit buffer sizes. They subtract a fixed framing overhead and divide by a three-byte data
 * record.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// A logical address of the device's operating system: a multi-area and an offset in it,
    /// read and written with the logical commands.
    /// </summary>
    [Serializable]
    [ArchiveType(11004)]
    public class DRVOSAddress : LogicalAddressCore
    {
        #region Archive Constants
        private const uint MULTI_AREA_PID = 101;
        private const uint OFFSET_PID = 102;
        #endregion

        /// <summary>
        /// Bytes of framing each message takes that can't hold data. The write reply is only
        /// checked to fit, so it is a whole size rather than a loss.
        /// </summary>
        private const uint PAYLOAD_LOSS_OF_READ_REQUEST = 8;
        private const uint PAYLOAD_LOSS_OF_READ_REPLY = 8;
        private const uint PAYLOAD_LOSS_OF_WRITE_REQUEST = 8;
        private const uint SIZE_OF_WRITE_REPLY = 7;
        private const uint SIZE_OF_DATA_RECORD = 3;

        public DRVOSAddress()
        {
        }

        /// <summary>
        /// Uses an area size of 2, the same size the generator's form gives a single point.
        /// </summary>
        public DRVOSAddress(byte multiArea, byte offset)
            : base(multiArea, offset, 2)
        {
        }

        /// <summary>
        /// The form the driver generator writes: the node is not part of the address, and the last
        /// byte is the size of the area (2 for a single point, the array dimension for a stream).
        /// </summary>
        public DRVOSAddress(byte node, byte multiArea, byte offset, byte areaSize)
            : base(multiArea, offset, areaSize)
        {
        }

        [ArchiveProperty(MULTI_AREA_PID)]
        public byte MultiArea
        {
            get { return Area; }
            set { Area = value; }
        }

        [ArchiveProperty(OFFSET_PID)]
        public byte Offset
        {
            // Reads only the first sub-area, cut down to a byte. Setting the value replaces the
            // whole list with that one value.
            get { return (byte)SubAreas[0]; }
            set { SubAreas = new List<ushort>() { value }; }
        }

        [XmlIgnore]
        public override int AddressWeight
        {
            get { return EXTENDED_LOGICAL_ADDRESS_WEIGHT; }
        }

        public override CommandCodec GetReadingCommand(NetworkCoordinates networkCoordinates)
        {
            return new MicronetLogicalReadCommand(networkCoordinates, this);
        }

        public override CommandCodec GetWritingCommand(NetworkCoordinates networkCoordinates)
        {
            return new MicronetLogicalWriteCommand(networkCoordinates, this);
        }

        protected override MemoryAddress SpecializedClone()
        {
            return SpecializedClone<DRVOSAddress>();
        }

        protected override MemoryAddress SpecializedMerge(MemoryAddress xeno, OperationType opType, uint rxBufferSize, uint txBufferSize)
        {
            return SpecializedMerge<DRVOSAddress>(xeno, opType, rxBufferSize, txBufferSize);
        }

        protected override uint ComputeReadingBiggestAddressGroup(uint rxBufferSize, uint txBufferSize)
        {
            // Buffers smaller than the overhead would wrap the unsigned subtraction around to a
            // huge count, so they yield 0.
            if (rxBufferSize < PAYLOAD_LOSS_OF_READ_REQUEST || txBufferSize < PAYLOAD_LOSS_OF_READ_REPLY)
            {
                return 0;
            }
            // For reading, the request room bounds the count directly and the reply room bounds it
            // per 3-byte record. For example, rx 64 and tx 64 give min(56, 56/3 = 18) = 18.
            return Math.Min(rxBufferSize - PAYLOAD_LOSS_OF_READ_REQUEST, (txBufferSize - PAYLOAD_LOSS_OF_READ_REPLY) / SIZE_OF_DATA_RECORD);
        }

        protected override uint ComputeWritingBiggestAddressGroup(uint rxBufferSize, uint txBufferSize)
        {
            if (rxBufferSize < PAYLOAD_LOSS_OF_WRITE_REQUEST || txBufferSize < SIZE_OF_WRITE_REPLY)
            {
                return 0;
            }
            // For writing, only the request carries records, so rx 64 gives (64-8)/3 = 18. The tx
            // buffer only needs to fit the 7-byte reply.
            return (rxBufferSize - PAYLOAD_LOSS_OF_WRITE_REQUEST) / SIZE_OF_DATA_RECORD;
        }
    }
}
