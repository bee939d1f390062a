/*
 * Builds new instances from a dimensions array, one factory per target type. Every factory first
 * checks the array's length: scalar objects, lists and dictionaries need an empty array,
 * one-dimensional arrays need exactly one entry, and two-dimensional arrays need exactly two. A
 * null array or the wrong number of entries returns null instead of throwing, so callers must
 * check for null. Each call returns a fresh instance.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Ixvoto.DataAcquisition.Engine.Binarization
{
    public static partial class BinarizationOfflineReflection
    {

        /// <summary>
        /// Like every scalar factory here, this accepts only an empty dimensions array; passing a
        /// length, such as {3}, or null returns null rather than an instance.
        /// </summary>
        private static object CreateModbusCoilAddressH0FH01(int[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            return new Ixvoto.DataAcquisition.Engine.Drivers.ModbusCoilAddress_H0FH01();
        }

        private static object CreateModbusCoilAddressH05H01(int[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            return new Ixvoto.DataAcquisition.Engine.Drivers.ModbusCoilAddress_H05H01();
        }

        private static object CreateRpnVariableRemove(int[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            return new Ixvoto.DataAcquisition.Engine.Drivers.RpnVariableRemove();
        }

        private static object CreateFlowReturn(int[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            return new Ixvoto.DataAcquisition.Engine.Drivers.FlowReturn();
        }

        private static object CreateBooleanWriteArgumentSpecification(int[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            return new Ixvoto.DataAcquisition.Engine.Drivers.BooleanWriteArgumentSpecification();
        }

        /// <summary>
        /// The list starts empty with default capacity; the dimensions array is only checked and
        /// never used as an initial size.
        /// </summary>
        private static object CreateTimeEncodeList(int[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            return new System.Collections.Generic.List<Ixvoto.DataAcquisition.Engine.DataModels.TimeEncode>();
        }

        /// <summary>
        /// A plain object is created, under the same rule: only an empty dimensions array is
        /// accepted.
        /// </summary>
        private static object CreateObject(int[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            return new object();
        }

        /// <summary>
        /// One-dimensional factories need exactly one entry, which is used as the length: {5} gives
        /// five zeros, {0} gives an empty array, and a negative entry makes the array creation
        /// throw OverflowException instead of returning null.
        /// </summary>
        private static object CreateIntArray(int[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 1) return null;
            return new System.Int32[dimensions[0]];
        }

        private static object CreateUIntArray(int[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 1) return null;
            return new System.UInt32[dimensions[0]];
        }
        private static object CreateCharArray(int[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 1) return null;
            return new System.Char[dimensions[0]];
        }

        private static object CreateByteArray(int[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 1) return null;
            return new System.Byte[dimensions[0]];
        }
        private static object CreateObjectArray(int[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 1) return null;
            return new System.Object[dimensions[0]];
        }
        /// <summary>
        /// Elements start as null references, not empty strings.
        /// </summary>
        private static object CreateStringArray(int[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 1) return null;
            return new System.String[dimensions[0]];
        }

        /// <summary>
        /// Two entries give the row and column counts: {2, 3} gives a 2-by-3 byte array of six
        /// zeros, while one or three entries return null.
        /// </summary>
        private static object CreateByteArray2D(int[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 2) return null;
            return new System.Byte[dimensions[0], dimensions[1]];
        }

        private static object CreateObjectArray2D(int[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 2) return null;
            return new System.Object[dimensions[0], dimensions[1]];
        }
        /// <summary>
        /// List factories take no dimensions because a list grows as items are added; any entry
        /// returns null.
        /// </summary>
        private static object CreateIntList(int[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            return new System.Collections.Generic.List<System.Int32>();
        }
        private static object CreateStringList(int[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            return new System.Collections.Generic.List<System.String>();
        }
        private static object CreateCharList(int[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            return new System.Collections.Generic.List<System.Char>();
        }
        private static object CreateByteList(int[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            return new System.Collections.Generic.List<System.Byte>();
        }
        private static object CreateUShortList(int[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            return new System.Collections.Generic.List<System.UInt16>();
        }
        /// <summary>
        /// The dictionary starts empty with int keys and char values, and it follows the same
        /// zero-entry rule as the lists.
        /// </summary>
        private static object CreateIntCharDictionary(int[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            return new System.Collections.Generic.Dictionary<System.Int32, System.Char>();
        }

    }
}
