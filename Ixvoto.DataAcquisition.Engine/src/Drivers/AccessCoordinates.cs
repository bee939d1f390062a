using System;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Where a value lies on the device: a memory address, and the bits of its data that hold the
    /// value. Device data is big endian unless IsLittleEndian is set; values are handed out little
    /// endian, the way DataValue.RawBytes holds them.
    /// </summary>
    [Serializable]
    [ArchiveType(10000u)]
    public class AccessCoordinates
    {
        #region PIDs
        private const uint IS_SIGNED_PID = 1;
        private const uint LEGACY_IS_FLOAT_PID = 2;
        private const uint START_BIT_PID = 3;
        private const uint BIT_COUNT_PID = 4;
        private const uint MEMORY_ADDRESS_PID = 5;
        private const uint CAN_SKIP_READBACK_PID = 6;
        private const uint READBACK_EMULATION_FILLING_DATA_PID = 7;
        private const uint IS_LITTLE_ENDIAN_PID = 8;
        private const uint NUMERIC_ENCODING_PID = 9;
        private const uint IS_SPECIAL_LITTLE_ENDIAN_PID = 10;
        #endregion

        public AccessCoordinates()
        {
            NumericEncoding = NumericEncoding.TwosComplement;
        }

        #region Properties
        [ArchiveProperty(IS_SIGNED_PID)]
        public bool IsSigned { get; set; }

        /// <summary>
        /// Read from old archives only: true there meant an IEEE 754 value.
        /// </summary>
        [ArchiveProperty(LEGACY_IS_FLOAT_PID, true)]
        public bool LegacyIsFloat
        {
            set
            {
                if (value)
                {
                    NumericEncoding = NumericEncoding.IEEE754;
                }
            }
        }

        [ArchiveProperty(NUMERIC_ENCODING_PID)]
        public NumericEncoding NumericEncoding { get; set; }

        /// <summary>
        /// First bit of the value, counted from the least significant bit of the data.
        /// </summary>
        [ArchiveProperty(START_BIT_PID)]
        public ushort StartBit { get; set; }

        /// <summary>
        /// Number of bits of the value; zero means every bit of the data.
        /// </summary>
        [ArchiveProperty(BIT_COUNT_PID)]
        public ushort BitCount { get; set; }

        [ArchiveProperty(MEMORY_ADDRESS_PID)]
        public MemoryAddress MemoryAddress { get; set; }

        /// <summary>
        /// True when a write needs no read of the current data first.
        /// </summary>
        [ArchiveProperty(CAN_SKIP_READBACK_PID)]
        public bool CanISkipReadback { get; set; }

        /// <summary>
        /// Data taken as the current content when the readback is skipped; null means zeros.
        /// </summary>
        [ArchiveProperty(READBACK_EMULATION_FILLING_DATA_PID)]
        public byte[] ReadbackEmulationFillingData { get; set; }

        [ArchiveProperty(IS_LITTLE_ENDIAN_PID)]
        public bool IsLittleEndian { get; set; }

        /// <summary>
        /// Little endian words in big endian order: the bytes of each word are swapped.
        /// </summary>
        [ArchiveProperty(IS_SPECIAL_LITTLE_ENDIAN_PID)]
        public bool IsSpecialLittleEndian { get; set; }
        #endregion

        #region Methods
        public void AddAddresses(MemoryAddressCollection addresses)
        {
            if (MemoryAddress != null)
            {
                addresses.Add(MemoryAddress);
            }
        }

        /// <summary>
        /// The value's bits read from the memory map, little endian; null when the map lacks the data.
        /// </summary>
        public byte[] ExtractValue(MemoryMap memoryMap)
        {
            if (memoryMap == null || MemoryAddress == null)
            {
                return null;
            }
            byte[] deviceData = memoryMap.GetMemory(MemoryAddress);
            if (deviceData == null)
            {
                return null;
            }
            byte[] data = ToLittleEndian(deviceData);
            int bitCount = BitCount == 0 ? data.Length * 8 - StartBit : BitCount;
            if (bitCount <= 0 || StartBit + bitCount > data.Length * 8)
            {
                return null;
            }
            BitField field = new BitField(data, StartBit, bitCount).ShiftToBase();
            byte[] result = new byte[(bitCount + 7) / 8];
            Array.Copy(field.Data, result, Math.Min(result.Length, field.Data.Length));
            return result;
        }

        /// <summary>
        /// Writes the value's bits (little endian) into the memory map, keeping the other bits of
        /// the data; false when the value can't be placed.
        /// </summary>
        public bool BurnValue(MemoryMap memoryMap, byte[] value)
        {
            if (memoryMap == null || MemoryAddress == null || value == null)
            {
                return false;
            }
            int size = MemoryAddress.DataSize;
            int bitCount = BitCount == 0 ? size * 8 - StartBit : BitCount;
            if (bitCount <= 0 || StartBit + bitCount > size * 8)
            {
                return false;
            }
            byte[] data = new byte[size];
            byte[] mask = new byte[size];
            for (int bit = 0; bit < bitCount; bit++)
            {
                int target = StartBit + bit;
                mask[target / 8] |= (byte)(1 << (target % 8));
                bool set = (bit / 8) < value.Length && (value[bit / 8] & (1 << (bit % 8))) != 0;
                if (set)
                {
                    data[target / 8] |= (byte)(1 << (target % 8));
                }
            }
            byte[] deviceData = FromLittleEndian(data);
            byte[] deviceMask = FromLittleEndian(mask);
            if (memoryMap.GetMemory(MemoryAddress) == null)
            {
                byte[] filling = new byte[size];
                if (ReadbackEmulationFillingData != null)
                {
                    Array.Copy(ReadbackEmulationFillingData, filling, Math.Min(size, ReadbackEmulationFillingData.Length));
                }
                memoryMap.SetMemory(MemoryAddress, filling);
            }
            memoryMap.OverwriteMemory(MemoryAddress, deviceData, deviceMask);
            return true;
        }

        private byte[] ToLittleEndian(byte[] deviceData)
        {
            byte[] data = (byte[])deviceData.Clone();
            if (IsSpecialLittleEndian)
            {
                for (int index = 0; index + 1 < data.Length; index += 2)
                {
                    byte low = data[index];
                    data[index] = data[index + 1];
                    data[index + 1] = low;
                }
                Array.Reverse(data);
            }
            else if (!IsLittleEndian)
            {
                Array.Reverse(data);
            }
            return data;
        }

        private byte[] FromLittleEndian(byte[] data)
        {
            byte[] deviceData = (byte[])data.Clone();
            if (IsSpecialLittleEndian)
            {
                Array.Reverse(deviceData);
                for (int index = 0; index + 1 < deviceData.Length; index += 2)
                {
                    byte low = deviceData[index];
                    deviceData[index] = deviceData[index + 1];
                    deviceData[index + 1] = low;
                }
            }
            else if (!IsLittleEndian)
            {
                Array.Reverse(deviceData);
            }
            return deviceData;
        }
        #endregion
    }
}
