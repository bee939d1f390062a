using System.Collections.Generic;
using Ixvoto.DataAcquisition.Common.Interfaces;

namespace Ixvoto.DataAcquisition.Common
{
    /// <summary>Helper static class about bit conversions between numeric representations.
    /// </summary>
    public static class BitConversions
    {
        /// <summary>Splits a mask in a starting point and a number of contiguous active bits.</summary>
        /// <param name="mask">A mask to split up into a string of active bits.</param>
        /// <returns>An array of 2 integers containing respectively the starting point of the string of active bits and the length of the continuous string of active bits. Null in case the mask is not a continguous string of '1's</returns>
        public static uint[] SplitMask(uint mask)
        {
            // Bits are walked from least significant upward; the loop ends when the probe bit
            // shifts out to zero after 32 steps.
            uint currentMask = 0x00000001;
            uint bitNo = 0;
            uint start = 0;
            uint length = 0;
            bool contiguousOneDetected = false;
            bool oneWasEncountered = false;
            while (currentMask != 0)
            {
                if ((mask & currentMask) != 0)
                {
                    // this bit is active
                    if (oneWasEncountered)
                        return null;
                    // The first set bit fixes the start; later set bits in the same run only add
                    // to the length.
                    if (!contiguousOneDetected)
                    {
                        start = bitNo;
                        contiguousOneDetected = true;
                    }
                    length++;
                }
                else
                {
                    if (contiguousOneDetected)
                    {
                        // A zero seen after the run has begun means any further set bit breaks
                        // contiguity and returns null.
                        oneWasEncountered = true;
                    }
                }
                currentMask = currentMask << 1;
                bitNo++;
            }
            // For example, 0x000000F0 gives {4, 4} and 0x00000005 gives null. A zero mask gives
            // {0, 0}, not null.
            return new uint[2] { start, length };
        }

        /// <summary>Concatenates several <see cref="BitField"/>.</summary>
        /// <param name="bitfields">The <see cref="BitField"/> instances to append to. The instances are appended in the order they belong in this list.</param>
        /// <returns>The newly built bit vector instance.</returns>
        /// <exception cref="System.OverflowException">Thrown if the overall bitvector length would exceed thirty-two bits.</exception>
        public static BitField MergeBitFields(List<BitField> bitfields)
        {
            // An empty list returns null. A single element is returned as the same instance, and
            // longer lists are appended in list order.
            BitField fieldAccumulator = null;
            foreach (BitField fld in bitfields)
            {
                if (fieldAccumulator == null)
                    fieldAccumulator = fld;
                else
                    fieldAccumulator = fieldAccumulator.Append(fld);
            }
            return fieldAccumulator;
        }
    }
}
