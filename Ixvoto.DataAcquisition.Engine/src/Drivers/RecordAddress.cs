/*
 * Describes a span of rows in one Micronet record and fits it into the MemoryAddress machinery. It
 * builds the Micronet record read and write commands and maps each row to a real memory map key
 * that packs the record index above bit 16. It also orders and compares spans. It merges
 * overlapping or touching spans of the same record while the merged row count fits both the
 * buffer-derived group limit and a byte.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Rows of a Micronet record: the record index, the first row and the number of rows. Each
    /// row is one memory map location of one Micronet word (two bytes).
    /// </summary>
    [Serializable]
    [ArchiveType(11012)]
    public class RecordAddress : MemoryAddress
    {
        private const uint RECORD_INDEX_PID = 1;
        private const uint STARTING_ROW_PID = 2;
        private const uint NUMBER_OF_RECORDS_PID = 3;

        private const int SIZE_OF_ROW = 2;
        private const uint PAYLOAD_LOSS_OF_READ_REPLY = 7;
        private const uint PAYLOAD_LOSS_OF_WRITE_REQUEST = 10;

        public RecordAddress()
        {
        }

        /// <summary>
        /// One record of the given index, from the given row.
        /// </summary>
        public RecordAddress(byte recordIndex, byte startingRow)
            : this(recordIndex, startingRow, 1)
        {
        }

        public RecordAddress(byte recordIndex, byte startingRow, byte numberOfRecords)
        {
            RecordIndex = recordIndex;
            StartingRow = startingRow;
            NumberOfRecords = numberOfRecords;
        }

        #region Properties
        [ArchiveProperty(RECORD_INDEX_PID)]
        public byte RecordIndex { get; set; }

        [ArchiveProperty(STARTING_ROW_PID)]
        public byte StartingRow { get; set; }

        [ArchiveProperty(NUMBER_OF_RECORDS_PID)]
        public byte NumberOfRecords { get; set; }

        [XmlIgnore]
        public override int AddressWeight
        {
            get { return RECORD_ADDRESS_WEIGHT; }
        }

        [XmlIgnore]
        public override int DataSize
        {
            // Two bytes per row, computed in int: 5 rows give 10 bytes, and 255 rows give 510.
            get { return NumberOfRecords * SIZE_OF_ROW; }
        }

        private int EndRow
        {
            // One past the last row, computed in int and not wrapped to a byte; start 250 with 10
            // rows gives 260.
            get { return StartingRow + NumberOfRecords; }
        }
        #endregion

        #region MemoryAddress overrides
        public override CommandCodec GetReadingCommand(NetworkCoordinates networkCoordinates)
        {
            return new MicronetRecordReadCommand(networkCoordinates, this);
        }

        public override CommandCodec GetWritingCommand(NetworkCoordinates networkCoordinates)
        {
            return new MicronetRecordWriteCommand(networkCoordinates, this);
        }

        public override MemoryMapLocationKey[] GetMemoryMapLocationKeys()
        {
            MemoryMapLocationKey[] result = new MemoryMapLocationKey[NumberOfRecords];
            for (int index = 0; index < NumberOfRecords; index++)
            {
                // The key address is RecordIndex × 65536 + row. For example, record 3 from row 10
                // gives 196618, 196619 and so on. Rows stay below 510, so keys of different
                // records never collide. The concrete class is part of each key.
                result[index] = new RealMemoryMapLocationKey(GetType(), (RecordIndex << 16) + StartingRow + index);
            }
            return result;
        }

        public override int[] GetMemoryMapLocationSizes()
        {
            int[] result = new int[NumberOfRecords];
            for (int index = 0; index < NumberOfRecords; index++)
            {
                result[index] = SIZE_OF_ROW;
            }
            return result;
        }

        protected override int SpecializedCompareTo(MemoryAddress xeno)
        {
            RecordAddress other = (RecordAddress)xeno;
            // Orders by record index first, then by starting row, then by row count.
            int result = RecordIndex.CompareTo(other.RecordIndex);
            if (result == 0)
            {
                result = StartingRow.CompareTo(other.StartingRow);
            }
            return result != 0 ? result : NumberOfRecords.CompareTo(other.NumberOfRecords);
        }

        protected override MemoryAddress SpecializedClone()
        {
            return new RecordAddress(RecordIndex, StartingRow, NumberOfRecords);
        }

        protected override bool SpecializedContains(MemoryAddress xeno)
        {
            RecordAddress other = (RecordAddress)xeno;
            // Contained only when the other span is in the same record and lies within StartingRow
            // up to, but not including, EndRow.
            return other.RecordIndex == RecordIndex && other.StartingRow >= StartingRow && other.EndRow <= EndRow;
        }

        protected override bool SpecializedIsContigous(MemoryAddress xeno)
        {
            RecordAddress other = (RecordAddress)xeno;
            // Touching spans count as contiguous: rows 0–4 (EndRow 5) and a span starting at row 5
            // pass the <= EndRow test. Spans in different records never do.
            return other.RecordIndex == RecordIndex && other.StartingRow <= EndRow && other.EndRow >= StartingRow;
        }

        protected override MemoryAddress SpecializedMerge(MemoryAddress xeno, OperationType opType, uint rxBufferSize, uint txBufferSize)
        {
            RecordAddress other = (RecordAddress)xeno;
            if (other.RecordIndex != RecordIndex)
            {
                // Returning the other address signals that no merge happened; returning null
                // signals that this span absorbed it.
                return other;
            }
            int start = Math.Min(StartingRow, other.StartingRow);
            int end = Math.Max(EndRow, other.EndRow);
            // Rows 2–5 (start 2, end 6) and rows 6–9 (end 10) give a span of 8 rows, which merges
            // only if the common limit is at least 8. The byte check keeps the row count from
            // wrapping when it is cast.
            if (end - start > ComputeCommonBiggestAddressGroup(other, opType, rxBufferSize, txBufferSize) || end - start > byte.MaxValue)
            {
                return other;
            }
            // This instance changes only when the merge is accepted; both rejections leave it as
            // it was.
            StartingRow = (byte)start;
            NumberOfRecords = (byte)(end - start);
            return null;
        }

        protected override uint ComputeReadingBiggestAddressGroup(uint rxBufferSize, uint txBufferSize)
        {
            // Read limit from the tx buffer: 32 bytes give (32 − 7) / 2 = 12 rows with integer
            // division, and 7 bytes or fewer give 0.
            return txBufferSize > PAYLOAD_LOSS_OF_READ_REPLY ? (txBufferSize - PAYLOAD_LOSS_OF_READ_REPLY) / SIZE_OF_ROW : 0;
        }

        protected override uint ComputeWritingBiggestAddressGroup(uint rxBufferSize, uint txBufferSize)
        {
            // Write limit from the rx buffer: 30 bytes give (30 − 10) / 2 = 10 rows, and 10 bytes
            // or fewer give 0.
            return rxBufferSize > PAYLOAD_LOSS_OF_WRITE_REQUEST ? (rxBufferSize - PAYLOAD_LOSS_OF_WRITE_REQUEST) / SIZE_OF_ROW : 0;
        }

        protected override string SpecializedToString()
        {
            // Record index, starting row and row count, joined by DESCRIPTION_SEPARATOR in that
            // order.
            return RecordIndex + DESCRIPTION_SEPARATOR + StartingRow + DESCRIPTION_SEPARATOR + NumberOfRecords;
        }
        #endregion
    }
}
