/*
 * Forms the shared base of logical addresses: one area byte plus parallel lists of subareas and
 * their byte sizes, where index i of each list describes the same location. Sorting orders by
 * merge flag, area and first subarea, while containment and contiguity require equal areas.
 * Merging folds another address's new subareas into this one up to a common capacity derived from
 * buffer sizes, and moves the rest into a new address. Each subarea maps to one memory map key and
 * one size.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    [Serializable]
    [ArchiveType(11002)]
    [XmlInclude(typeof(LogicalAddress))]
    [XmlInclude(typeof(DRVOSAddress))]
    public abstract class LogicalAddressCore : MemoryAddress
    {
        #region Archive Constants
        /// <summary>
        /// Archive ids of this level, separate from the 101 used by LogicalAddress and the 201 to
        /// 203 used by MemoryAddress.
        /// </summary>
        private const uint AREA_PID                 = 1;
        private const uint SINGLE_SIZE_PID          = 2;
        private const uint SUBAREAS_PID             = 3;
        private const uint AREA_SIZES_PID           = 4;
        #endregion

        #region Fields
        private byte _area;
        private List<ushort> _subAreas;
        private List<byte>   _areaSizes;
        #endregion

        #region Constructors
        /// <summary>
        /// Starts with empty lists so that Add calls in merging find them after construction.
        /// </summary>
        protected LogicalAddressCore()
        {
            SubAreas = new List<ushort>();
            AreaSizes = new List<byte>();
        }

        /// <summary>
        /// The subarea and its size are added together to keep the two lists aligned.
        /// </summary>
        protected LogicalAddressCore(byte area, ushort subArea, byte areaSize)
        {
            Area = area;
            SubAreas = new List<ushort>();
            AreaSizes = new List<byte>();
            SubAreas.Add(subArea);
            AreaSizes.Add(areaSize);
        }
        #endregion

        #region Properties

        [ArchiveProperty(AREA_PID)]
        public byte Area
        {
            get
            {
                return _area;
            }

            set
            {
                _area = value;
            }
        }

        [ArchiveProperty(SINGLE_SIZE_PID)]
        public byte SingleSize
        {
            get
            {
                // Returns only the first size, so an empty AreaSizes list makes this throw; the
                // setter discards all other sizes.
                return this.AreaSizes[0];
            }

            set
            {
                List<byte> AreaSizesTemp = new List<byte>();
                AreaSizesTemp.Add(value);
                this.AreaSizes = AreaSizesTemp;
            }
        }

        [XmlIgnore]
        public List<ushort> SubAreas
        {
            get
            {
                return _subAreas;
            }

            set
            {
                _subAreas = value;
            }
        }

        [XmlIgnore]
        public List<byte> AreaSizes
        {
            get
            {
                return _areaSizes;
            }

            set
            {
                _areaSizes = value;
            }
        }

        [XmlIgnore]
        public override int DataSize
        {
            get 
            {
                int result = 0;
                // Sums every subarea size, so a merged address with sizes 2, 2 and 1 reports 5
                // bytes.
                foreach (byte size in AreaSizes) 
                {
                    result += size;
                }

                return result;
            }
        }

        #endregion

        #region Local MemoryMap

        public override MemoryMapLocationKey[] GetMemoryMapLocationKeys()
        {
            MemoryMapLocationKey[] result = new MemoryMapLocationKey[this.SubAreas.Count];

            for (int subAreaIndex = 0; subAreaIndex < SubAreas.Count; subAreaIndex++)
            {
                // Packs area and subarea into one int with the area in the high 16 bits: area 3
                // with subarea 5 gives 3 << 16 = 196608, plus 5, so 196613; the runtime type goes
                // with it.
                int key = this.Area;
                key <<= 16;
                key += this.SubAreas[subAreaIndex];
                result[subAreaIndex] = new RealMemoryMapLocationKey(this.GetType(), key);
            }

            return result;
        }

        public override int[] GetMemoryMapLocationSizes()
        {
            // Sizes come out in the same order as the keys from GetMemoryMapLocationKeys, one per
            // subarea.
            int[] result = new int[this.AreaSizes.Count];

            for (int subAreaIndex = 0; subAreaIndex < AreaSizes.Count; subAreaIndex++)
            {
                result[subAreaIndex] = this.AreaSizes[subAreaIndex];
            }

            return result;
        }

        #endregion

        #region Methods

        public int? GetSubAreaIndex(ushort subArea) 
        {
            // A linear search returns the index of the first matching subarea, or null when none
            // matches.
            for (int i = 0; i < SubAreas.Count; i++)
            {
                if (subArea == SubAreas[i])
                {
                    return i;
                }
            }

            return null;
        }

        #endregion

        #region Operations

        protected override int SpecializedCompareTo(MemoryAddress other)
        {
            // The cast succeeds here because MemoryAddress.CompareTo calls this only when both
            // addresses have the same runtime type.
            LogicalAddressCore xeno = other as LogicalAddressCore;


            // Separate addresses being merged if their settings for merging differ
            if (this.AllowAddressMerging != other.AllowAddressMerging)
            {
                // True sorts before false, so -1 is returned when only this address allows
                // merging.
                return (this.AllowAddressMerging ? -1 : 1);
            }

            // Next sorting will be done by the area and the subArea (offset)
            if (this.Area > xeno.Area)
            {
                return 1;
            }

            if (this.Area < xeno.Area)
            {
                return -1;
            }

            // Only the first subarea is compared, so two addresses sharing area and first offset
            // compare equal even when their later subareas differ.
            if (this.SubAreas[0] > xeno.SubAreas[0])
            {
                return 1;
            }

            if (this.SubAreas[0] < xeno.SubAreas[0])
            {
                return -1;
            }

            return 0;
        }

        protected override bool SpecializedContains(MemoryAddress xeno)
        {
            LogicalAddressCore other = xeno as LogicalAddressCore;

            // With equal areas, this contains other only when every subarea of other is already
            // listed here, which also holds when other has no subareas.
            if (this.Area != other.Area)
            {
                return false;
            }

            List<ushort> notContainedSubAreas = null;
            List<byte> notContainedAreaSizes = null;

            return (!GetNotContainedSubAreas(other, out notContainedSubAreas, out notContainedAreaSizes));
        }

        /// <summary>
        /// Assumes ordering to work properly for all except the first, which should have been
        /// compared using the CompareTo method.
        /// </summary>
        /// <param name="xeno"></param>
        /// <returns></returns>
        protected override bool SpecializedIsContigous(MemoryAddress xeno)
        {
            LogicalAddressCore other = xeno as LogicalAddressCore;

            // A shared area is enough; the subarea values themselves are not compared.
            return (this.Area == other.Area);
        }

        protected MemoryAddress SpecializedClone<T>() where T : LogicalAddressCore, new()
        {
            // Generic over the concrete type so the clone has the caller's class;
            // MemoryAddress.Clone copies the two flags afterwards.
            LogicalAddressCore clone = new T();

            // Clone (copy) all data
            clone.Area = this.Area;

            List<ushort> newSubAreaList = new List<ushort>();
            List<byte> newAreaSizeList = new List<byte>();
            // Copies into fresh lists so later merges into the original leave the clone unchanged;
            // AreaSizes is indexed by the SubAreas count, so both lists must have the same length.
            for (int index = 0; index < SubAreas.Count; index++)
            {
                newSubAreaList.Add(this.SubAreas[index]);
                newAreaSizeList.Add(this.AreaSizes[index]);
            }

            clone.SubAreas = newSubAreaList;
            clone.AreaSizes = newAreaSizeList;

            return clone;
        }

        /// <summary>
        /// This assumes that you have already done the ordering and confirmed
        /// that you should be merging.  
        /// </summary>
        /// <param name="xeno"></param>
        /// <returns></returns>
        protected MemoryAddress SpecializedMerge<T>(MemoryAddress xeno, OperationType opType, uint rxBufferSize, uint txBufferSize) where T : LogicalAddressCore, new()
        {
            LogicalAddressCore merged = new T();
            LogicalAddressCore other = xeno as LogicalAddressCore;

            // Differing areas return other itself, not a copy.
            if (this.Area != other.Area) // Merging was checked against the type but not the area
            {
                return other; // We don't allow you to merge this.
            }

            // Look for any subareas that are not contained in this address
            List<ushort> notContainedSubAreas = null;
            List<byte> notContainedAreaSizes = null;

            // If an address already contains the other address we don't need to create a new ccompound address.
            if (!GetNotContainedSubAreas(other, out notContainedSubAreas, out notContainedAreaSizes))
            {
                return null; // no need to combine more, it is contained in the first address
            }

            // Capacity is the smaller of the two addresses' group limits for this operation and
            // buffer pair.
            uint commonBiggestAddressGroup = this.ComputeCommonBiggestAddressGroup(other, opType, rxBufferSize, txBufferSize);

            // The overflow address takes its area and flags from other.
            merged.Area = other.Area;
            merged.AllowAddressMerging = other.AllowAddressMerging;
            merged.AllowShorterPacket = other.AllowShorterPacket;

            for (int index = 0; index < notContainedSubAreas.Count; index++)
            {
                // While this address has room, new subareas are appended to it in place, and the
                // rest go to merged. Example: with capacity 18, this holding 17 subareas and three
                // new ones arriving, the first joins this and the other two end up in merged.
                if (this.SubAreas.Count < commonBiggestAddressGroup)
                {
                    this.SubAreas.Add(notContainedSubAreas[index]);
                    this.AreaSizes.Add(notContainedAreaSizes[index]);
                }
                else
                {
                    merged.SubAreas.Add(notContainedSubAreas[index]);
                    merged.AreaSizes.Add(notContainedAreaSizes[index]);
                }
            }

            // Null means everything fitted into this now-enlarged address; a non-null result holds
            // only the overflow.
            if (merged.SubAreas.Count == 0)
            {
                return null;
            }

            return merged;
        }

        #endregion

        #region ToString

        protected override String SpecializedToString()
        {
            String result = String.Empty;

            // Produces the area, the separator, then each subarea followed by "; ", so area 3 with
            // subareas 5 and 6 gives "3,5; 6; ".
            result = result + _area.ToString() + DESCRIPTION_SEPARATOR;

            foreach (ushort areaOffset in _subAreas)
            {
                result = result + areaOffset.ToString() + "; ";
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Collects each subarea of other that is absent from this, in other's order and with its
        /// size, and returns true if at least one was found; repeats within other are each
        /// collected.
        /// </summary>
        protected bool GetNotContainedSubAreas(LogicalAddressCore other, out List<ushort> notContainedSubAreas, out List<byte> notContainedAreaSizes)
        {
            bool result = false;
            notContainedSubAreas = new List<ushort>();
            notContainedAreaSizes = new List<byte>();

            for (int index = 0; index < other.SubAreas.Count; index++)
            {
                if (!this.SubAreas.Contains(other.SubAreas[index]))
                {
                    notContainedSubAreas.Add(other.SubAreas[index]);
                    notContainedAreaSizes.Add(other.AreaSizes[index]);
                    result = true;
                }
            }

            return result;
        }
    }
}
