/*
 * Base for operators that push the value stored at their access coordinates. Solve reads bytes
 * from the workspace's memory map and wraps them in a numeric value, taking sign, encoding and bit
 * count from the coordinates. AddAddresses reports the addresses the operator reads. Derived
 * operators set the protected coordinates field while configuring from text, using
 * ExtractCoordsFromString to parse the numbers and AddMask to apply the mask.
 */
using System;
using System.Collections.Generic;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Pushes the value found at its access coordinates in the workspace's memory map.
    /// </summary>
    [Serializable]
    [ArchiveType(15201u)]
    public abstract class RpnOperatorAccessCoordinates : RpnOperator, IAddressAdder
    {
        /// <summary>
        /// Identifiers passed to the ArchiveProperty attributes on the two properties below.
        /// </summary>
        private const uint ACCESS_COORDINATES_PID = 1;
        private const uint IS_WRITE_OPERATION_PID = 2;

        protected AccessCoordinates _accessCoordinates;
        private bool _isWriteOperation;

        protected RpnOperatorAccessCoordinates()
        {
        }

        [ArchiveProperty(ACCESS_COORDINATES_PID)]
        public AccessCoordinates AccessCoordinates
        {
            get { return _accessCoordinates; }
            set { _accessCoordinates = value; }
        }

        /// <summary>
        /// True when the coordinates are written rather than read.
        /// </summary>
        [ArchiveProperty(IS_WRITE_OPERATION_PID)]
        public bool IsWriteOperation
        {
            get { return _isWriteOperation; }
            set { _isWriteOperation = value; }
        }

        /// <summary>
        /// Without coordinates or a workspace, or when the bytes can't be read, this returns false
        /// and leaves the stack untouched.
        /// </summary>
        public override bool Solve(RpnItemStack stack, EWorkspace workspace)
        {
            if (_accessCoordinates == null || workspace == null)
            {
                return false;
            }
            byte[] bytes = _accessCoordinates.ExtractValue(workspace.MemoryMap);
            if (bytes == null)
            {
                return false;
            }
            // A bit count of zero means every bit that was read is used: two bytes, for example,
            // give 16 bits.
            int bitCount = _accessCoordinates.BitCount == 0 ? bytes.Length * 8 : _accessCoordinates.BitCount;
            NumericDataValue value = new NumericDataValue(_accessCoordinates.IsSigned, _accessCoordinates.NumericEncoding, 0, bitCount);
            value.RawBytes = bytes;
            stack.Push(new RpnValue(value));
            return true;
        }

        public void AddAddresses(MemoryAddressCollection addresses)
        {
            if (_accessCoordinates != null)
            {
                _accessCoordinates.AddAddresses(addresses);
            }
        }

        /// <summary>
        /// Reads the three numbers of "(address,size,mask)"; each may be decimal or hexadecimal.
        /// Null when the text doesn't hold exactly three numbers.
        /// </summary>
        protected static uint[] ExtractCoordsFromString(string test)
        {
            if (test == null)
            {
                return null;
            }
            // Only the text between the first '(' and the last ')' is kept; without such a pair
            // the whole text is split. For example, "(1,2,3)" becomes "1,2,3".
            int open = test.IndexOf('(');
            int close = test.LastIndexOf(')');
            if (open >= 0 && close > open)
            {
                test = test.Substring(open + 1, close - open - 1);
            }
            // Commas and semicolons both separate numbers, so "1;2,3" also gives three parts. Two
            // or four parts fail.
            string[] parts = test.Split(new char[] { ',', ';' });
            if (parts.Length != 3)
            {
                return null;
            }
            uint[] result = new uint[3];
            for (int index = 0; index < parts.Length; index++)
            {
                string part = parts[index].Trim();
                // Hexadecimal is tried first and decimal only when that gives no value, so text
                // that both readers accept is taken as hexadecimal.
                uint? number = StringConversions.FromHexToUInt32(part);
                if (!number.HasValue)
                {
                    number = StringConversions.FromUnsignedDecimalToUInt32(part);
                }
                if (!number.HasValue)
                {
                    return null;
                }
                result[index] = number.Value;
            }
            return result;
        }

        /// <summary>
        /// Sets the start bit and bit count from a mask of contiguous ones; false for any other mask.
        /// </summary>
        protected static bool AddMask(uint mask, AccessCoordinates accessCoordinates)
        {
            // A null split means the mask isn't usable.
            uint[] split = BitConversions.SplitMask(mask);
            if (split == null)
            {
                return false;
            }
            // The coordinates are changed only after the split succeeds, so a rejected mask leaves
            // them as they were. Both numbers are narrowed to ushort.
            accessCoordinates.StartBit = (ushort)split[0];
            accessCoordinates.BitCount = (ushort)split[1];
            return true;
        }
    }
}
