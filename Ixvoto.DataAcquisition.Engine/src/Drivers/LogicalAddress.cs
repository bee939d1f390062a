/*
 * Models an address in the generic logical address space as one area plus byte offsets, with a
 * single 2-byte offset by default. It produces logical read and write command codecs for given
 * network coordinates. It delegates cloning and merging to the LogicalAddressCore helpers typed to
 * this class. It bounds how many offsets one command can carry by subtracting fixed message
 * overheads from the buffer sizes and dividing by the record size.
 */
using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.Drivers.MemoryAddresses;
using System.Xml.Serialization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Logical address class for generic Ixvoto network address space.
    /// </summary>
    [Serializable]
    [ArchiveType(11003)]
    [XmlInclude(typeof(MultiLogicalAddress))]
    public class LogicalAddress : LogicalAddressCore
    {
        #region Archive Constants
        private const uint OFFSET_PID               = 101;
        #endregion

        #region Static Constants
        /// <summary>
        /// Overhead bytes are subtracted from a buffer before the remainder is divided into data
        /// records of SIZE_OF_DATA_RECORD bytes.
        /// </summary>
        private const uint PAYLOAD_LOSS_OF_READ_REQUEST  = 8; // Source Mac,Destination Mac,Control,Link dest,Link source,Area,Offset,Length
        private const uint PAYLOAD_LOSS_OF_READ_REPLY    = 8; // Source Mac,Destination Mac,Control,Link dest,Link source,Return Status,Area,Length
        private const uint PAYLOAD_LOSS_OF_WRITE_REQUEST = 8; // Source Mac,Destination Mac,Control,Link dest,Link source,Area,Offset,Length
        private const uint SIZE_OF_WRITE_REPLY = 7;          // Source Mac, Destination Mac, Control, Link Dest, Link Dest, Return Status, Length
        private const uint SIZE_OF_DATA_RECORD = 3;          // length of data, same area, offset one length
        #endregion

        #region Constructors
        public LogicalAddress()
        {
        }

        /// <summary>
        /// Stores the offset as the single subarea, with an area size of 2 bytes.
        /// </summary>
        public LogicalAddress(byte area, byte offset)
            : base(area, offset, 2)
        {
        }
        #endregion

        #region Methods

        public override CommandCodec GetReadingCommand(NetworkCoordinates networkCoordinates)
        {
            return new MicronetLogicalReadCommand(networkCoordinates, this);
        }

        public override CommandCodec GetWritingCommand(NetworkCoordinates networkCoordinates)
        {
            return new MicronetLogicalWriteCommand(networkCoordinates, this);
        }

        #endregion

        #region Properties

        [XmlIgnore]
        public override int AddressWeight
        {
            // MemoryAddress.CompareTo uses this weight to order this type against other address
            // types, with higher weights sorting first.
            get { return LOGICAL_ADDRESS_WEIGHT; }
        }

        [ArchiveProperty(OFFSET_PID)]
        public byte Offset
        {
            get
            {
                // Reads only the first subarea, truncated to a byte; offsets added by merging are
                // not shown here.
                return (byte)SubAreas[0];
            }

            set
            {
                // Replaces the whole subarea list with one entry, dropping any merged offsets,
                // while AreaSizes is left as it is.
                List<ushort> offsetList = new List<ushort>();
                offsetList.Add(value);
                this.SubAreas = offsetList;
            }
        }

        #endregion

        #region Operations

        protected override MemoryAddress SpecializedClone()
        {
            return SpecializedClone<LogicalAddress>();
        }

        protected override MemoryAddress SpecializedMerge(MemoryAddress xeno, OperationType opType, uint rxBufferSize, uint txBufferSize)
        {
            return SpecializedMerge<LogicalAddress>(xeno, opType, rxBufferSize, txBufferSize);
        }

        protected override uint ComputeReadingBiggestAddressGroup(uint rxbufferSize, uint txbufferSize)
        {
            uint result = 0;

            // Both buffers must cover their overhead, otherwise the result stays 0. Example: rx 64
            // and tx 64 give 56 from the request side and (64 - 8) / 3 = 18 from the reply side,
            // so 18 is returned.
            if (rxbufferSize >= PAYLOAD_LOSS_OF_READ_REQUEST && txbufferSize >= PAYLOAD_LOSS_OF_READ_REPLY)
            {
                result = rxbufferSize - PAYLOAD_LOSS_OF_READ_REQUEST;

                // RX per instance for reading : size of data record (no additional 2 bytes of address!)
                uint maxReplySize = (txbufferSize - PAYLOAD_LOSS_OF_READ_REPLY) / SIZE_OF_DATA_RECORD;
                if (maxReplySize < result)
                {
                    return maxReplySize;
                }
            }

            return result;
        }

        protected override uint ComputeWritingBiggestAddressGroup(uint rxbufferSize, uint txbufferSize)
        {
            uint result = 0;

            if (rxbufferSize >= PAYLOAD_LOSS_OF_WRITE_REQUEST && txbufferSize >= SIZE_OF_WRITE_REPLY)
            {
                // Only the request buffer limits writing: rx 64 gives (64 - 8) / 3 = 18 records,
                // and the reply size is only checked to fit.
                result = (rxbufferSize - PAYLOAD_LOSS_OF_WRITE_REQUEST) / SIZE_OF_DATA_RECORD;
            }

            return result;
        }

        #endregion
    }
}
