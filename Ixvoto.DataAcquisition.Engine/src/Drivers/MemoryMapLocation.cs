/*
 * Holds the raw bytes stored at one memory map location, archived under property id 1, with a size
 * taken from the array's length.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// The data stored at one location of a memory map.
    /// </summary>
    [Serializable]
    [ArchiveType(10020u)]
    public class MemoryMapLocation
    {
        private const uint STORED_DATA_PID = 1;

        public MemoryMapLocation()
        {
            StoredData = new byte[0];
        }

        public MemoryMapLocation(byte[] storedData)
        {
            StoredData = storedData;
        }

        [ArchiveProperty(STORED_DATA_PID)]
        public byte[] StoredData { get; set; }

        public int SizeOfStoredData
        {
            // A null array, which the setter or the second constructor allows, gives a size of 0
            // instead of throwing.
            get { return StoredData == null ? 0 : StoredData.Length; }
        }
    }
}
