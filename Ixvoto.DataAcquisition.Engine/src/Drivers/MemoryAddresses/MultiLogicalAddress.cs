/*
 * Represents a logical address made of one area and a list of byte offsets, and merges it with
 * another logical address. The first offset becomes the base offset and each further offset
 * becomes a sub-area of size 2. A merge only happens within the same area. It either appends the
 * other address's not-yet-contained sub-areas to this instance's lists or, once a combined limit
 * is reached, builds a separate address from those sub-areas alone.
 */
#region Using directives

using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

#endregion

namespace Ixvoto.DataAcquisition.Engine.Drivers.MemoryAddresses {
    [Serializable]
    [ArchiveType(11020)]
    public class MultiLogicalAddress : LogicalAddress {
        public MultiLogicalAddress() {
        }
        
        /// <summary>
        /// offSets must hold at least one element because the first is read unconditionally; for
        /// example {4, 7, 9} gives base offset 4 and sub-areas 7 and 9, each of size 2.
        /// </summary>
        public MultiLogicalAddress(Byte area, List<byte> offSets) : base(area, offSets[0]) {

            for(int index = 1; index < offSets.Count; index++) {
                SubAreas.Add(offSets[index]);
                AreaSizes.Add((byte)2);
            }
        }

        public override int AddressWeight {
            get {
                return 16;
            }
        }

        protected override MemoryAddress SpecializedClone() {
            return SpecializedClone<MultiLogicalAddress>();
        }

        protected override MemoryAddress SpecializedMerge(MemoryAddress xeno,
            OperationType opType, UInt32 rxBufferSize, UInt32 txBufferSize) {
            MultiLogicalAddress clone = new MultiLogicalAddress();
            LogicalAddressCore self = xeno as LogicalAddressCore;

            // Addresses in different areas are not combined, and the other address comes back as
            // it was passed.
            if(Area != self.Area)
                return self;

            List<UInt16> subAreas;
            List<Byte> areaSizes;
            if(!GetNotContainedSubAreas(self, out subAreas, out areaSizes))
                return null;

            // Verify if the largest transmission packet which mixes this instance
            // and the xeno might have is less than the maximum allowed
            UInt32 biggestValue = ComputeCommonBiggestAddressGroup(
                xeno, opType, rxBufferSize, txBufferSize);

            LogicalAddressCore result = clone;
            result.Area = self.Area;
            result.AllowAddressMerging = self.AllowAddressMerging;
            result.AllowShorterPacket = self.AllowShorterPacket;

            // Example: with 3 sub-areas here, 2 new ones and a limit of 5, 3 + 2 >= 5, so the new
            // sub-areas are narrowed to bytes and form their own address, the first of them
            // becoming its base offset.
            if(subAreas.Count + SubAreas.Count >= biggestValue) {
                List<Byte> outcomeSubAreas = new List<Byte>();
                foreach(UInt16 sa in subAreas)
                    outcomeSubAreas.Add((Byte)sa);
                return new MultiLogicalAddress(Area, outcomeSubAreas);
            }

            for(int index = 0; index < subAreas.Count; index++) {
                SubAreas.Add(subAreas[index]);
                AreaSizes.Add(areaSizes[index]);
            }

            if(result.SubAreas.Count == 0)
                return null;

            return result;
        }
    }
}
