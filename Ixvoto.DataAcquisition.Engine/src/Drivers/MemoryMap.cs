/*
 * Stores device memory as byte blocks keyed by MemoryMapLocationKey. A MemoryAddress names the
 * ordered keys, and the size of each block, that make up one value. GetMemory concatenates the
 * blocks for an address, SetMemory splits a byte array into new blocks in key order, and
 * OverwriteMemory merges bytes into existing blocks under a bit mask. Both writers walk one
 * running position through the input and stop at the first inconsistency with an error log entry,
 * keeping any blocks already written.
 */
using System;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Summary description for MemoryMap.
    /// </summary>
    [Serializable]
    [ArchiveType(10001u)]
    [ArchiveType(10100u, typeof(SerializableDictionary<MemoryMapLocationKey, MemoryMapLocation>))]
    public class MemoryMap
    {
        public MemoryMap()
        {
            _memoryLocations = new SerializableDictionary<MemoryMapLocationKey, MemoryMapLocation>();
        }

        private const uint MEMORY_LOCATIONS_PID = 1;

        private SerializableDictionary<MemoryMapLocationKey, MemoryMapLocation> _memoryLocations;
        /// <summary>
        /// 1
        /// </summary>
        [ArchiveProperty(MEMORY_LOCATIONS_PID)]
        public SerializableDictionary<MemoryMapLocationKey, MemoryMapLocation> MemoryLocations
        {
            get { return _memoryLocations; }
            set { _memoryLocations = value; } 
        }

        public byte[] GetMemory(MemoryAddress address)
        {
            MemoryMapLocationKey[] memoryMapLocationKeys = address.GetMemoryMapLocationKeys();
            if (memoryMapLocationKeys == null)
            {
                throw new Exception(ErrorMessages.MemoryMapBadLink);
            }

            // Sized from the address, not from the blocks: if the blocks total fewer bytes the
            // tail stays zero, and if they total more the copy fails.
            byte[] result = new byte[address.MemoryMapLocationSize];

            int resPos = 0;
            // Example: keys A and B holding 2 and 1 bytes, with a size of 3, give [A0, A1, B0].
            for (int i = 0; i < memoryMapLocationKeys.Length; i++)
            {
                if (!_memoryLocations.ContainsKey(memoryMapLocationKeys[i]))
                {
                    // One missing or null block makes the whole read return null rather than a
                    // partial result.
                    return null;
                }

                MemoryMapLocation location = _memoryLocations[memoryMapLocationKeys[i]];
                if (location == null)
                    return null;
                    
                for (int j = 0; j < location.SizeOfStoredData; j++)
                {
                    byte[] data = location.StoredData;
                    try
                    {
                        // An index out of range on either array, from a block shorter than its
                        // declared size or a result too small, surfaces as the inconsistent-length
                        // exception.
                        result[resPos++] = data[j];
                    }
                    catch (Exception)
                    {
                        throw new Exception(ErrorMessages.MemoryMapInconsistentLenght);
                    }
                }
            }

            return result;
        }

        public void OverwriteMemory(MemoryAddress address, byte[] data, byte[] mask)
        {
            MemoryMapLocationKey[] memoryMapLocationKeys = address.GetMemoryMapLocationKeys();
            int[] memoryMapLocationSizes = address.GetMemoryMapLocationSizes();
            if (memoryMapLocationKeys == null || memoryMapLocationSizes == null || memoryMapLocationSizes.Length != memoryMapLocationKeys.Length)
            {
                throw new Exception(ErrorMessages.MemoryMapBadLinkSize);
            }

            int position = 0;
            for (int i = 0; i < memoryMapLocationKeys.Length; i++)
            {
                // Unlike SetMemory, this path only changes blocks already present under each key.
                MemoryMapLocation currentMap = _memoryLocations[memoryMapLocationKeys[i]];

                int size = memoryMapLocationSizes[i];
                // A size mismatch stops the overwrite, leaving earlier blocks already merged.
                if (size != currentMap.SizeOfStoredData)
                {
                    EngineLog.AddMessage(EngineLogClass.Error, ErrorMessages.MemoryMapCorruptedData);
                    return;
                }

                byte[] currentData = currentMap.StoredData;
                // Example: stored 0xAC, mask 0x0F, new 0x05 gives 0xAC & 0xF0 = 0xA0, then + 0x05
                // = 0xA5; the cleared bits and the added bits never overlap, so the addition
                // cannot carry.
                for (int k = 0; k < currentData.Length; k++)
                {
                    // mask is indexed with the same position as data, so it must be at least as
                    // long as the bytes consumed.
                    if (position >= data.Length)
                    {
                        EngineLog.AddMessage(EngineLogClass.Error, ErrorMessages.MemoryMapInconsistenteMemoryAddress);
                        return;
                    }
                    // Only support for byte level
                    //Aand a mask, that is the inverse of the value, reseting the actual bits for that mask
                    currentData[k] &= (byte)~mask[position];
                    //Now add it with the bits that are set by the mask directly from the new value
                    currentData[k] += (byte)(data[position] & mask[position]);
                    position++;
                }
            }
        }

        public void SetMemory(MemoryAddress address, byte[] data)
        {
            MemoryMapLocationKey[] memoryMapLocationKeys = address.GetMemoryMapLocationKeys();
            int[] memoryMapLocationSizes = address.GetMemoryMapLocationSizes();
            if (memoryMapLocationKeys == null || memoryMapLocationSizes == null || memoryMapLocationSizes.Length != memoryMapLocationKeys.Length)
            {
                throw new Exception(ErrorMessages.MemoryMapBadLinkSize);
            }

            int position = 0;
            for (int i = 0; i < memoryMapLocationKeys.Length; i++)
            {
                // Each block gets exactly its declared size. Example: sizes [2, 1] and data [x, y,
                // z] store [x, y] under the first key and [z] under the second, and any bytes past
                // the total are ignored.
                byte[] newData = new byte[memoryMapLocationSizes[i]];
                for (int k = 0; k < memoryMapLocationSizes[i]; k++)
                {
                    // Running out of data logs an error and returns, leaving earlier keys replaced
                    // and the current one untouched.
                    if (position >= data.Length)
                    {
                        EngineLog.AddMessage(EngineLogClass.Error, ErrorMessages.MemoryMapInconsistenteMemoryAddress);
                        return;
                    }
                    newData[k] = data[position++];
                }

                MemoryMapLocation newMap = new MemoryMapLocation(newData);
                // A fresh block object is assigned under the key rather than changing the old one.
                _memoryLocations[memoryMapLocationKeys[i]] = newMap;
            }
        }
    }
}
