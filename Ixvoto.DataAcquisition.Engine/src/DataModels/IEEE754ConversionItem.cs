/*
 * Each instance holds the byte conversions and bounds of one pairing, all given to the
 * constructor. FromIEEE754 reads a TFloat from the start of the bytes and clamps it to T's bounds
 * before converting; ToIEEE754 clamps a T to TFloat's bounds before encoding.
 */
using System;

namespace Ixvoto.DataAcquisition.Engine.DataModels
{
    /// <summary>
    /// Converts values of type T through the floating point type TFloat: a float beyond the range
    /// of T is read as T's bound, a value of T beyond the range of TFloat is written as TFloat's
    /// bound.
    /// </summary>
    internal class IEEE754ConversionItem<TFloat, T> : IEEE754ConversionItemBase<T>
        where TFloat : struct, IComparable<TFloat>
        where T : struct, IComparable<T>
    {
        private readonly Func<byte[], int, TFloat> _fromBytes;
        private readonly Func<TFloat, byte[]> _toBytes;
        private readonly Func<T, TFloat> _toFloat;
        private readonly Func<TFloat, T> _fromFloat;
        private readonly TFloat _floatMax;
        private readonly TFloat _floatMin;
        private readonly T _max;
        private readonly T _min;

        public IEEE754ConversionItem(
            NumericDataValueBinarySize size,
            Func<byte[], int, TFloat> fromBytes,
            Func<TFloat, byte[]> toBytes,
            Func<T, TFloat> toFloat,
            Func<TFloat, T> fromFloat,
            TFloat floatMax,
            TFloat floatMin,
            T max,
            T min)
            : base(size)
        {
            _fromBytes = fromBytes;
            _toBytes = toBytes;
            _toFloat = toFloat;
            _fromFloat = fromFloat;
            _floatMax = floatMax;
            _floatMin = floatMin;
            _max = max;
            _min = min;
        }

        public override T FromIEEE754(byte[] rawBytes)
        {
            TFloat value = _fromBytes(rawBytes, 0);
            // Bounds are inclusive: with T short and _floatMax 32767, reading 40000 gives _max.
            if (value.CompareTo(_floatMax) >= 0)
            {
                return _max;
            }
            // A NaN compares below every float, so it reaches this test and reads as _min.
            if (value.CompareTo(_floatMin) <= 0)
            {
                return _min;
            }
            return _fromFloat(value);
        }

        public override byte[] ToIEEE754(T value)
        {
            // A value at either bound writes the float bound itself, not its converted value.
            if (value.CompareTo(_max) >= 0)
            {
                return _toBytes(_floatMax);
            }
            if (value.CompareTo(_min) <= 0)
            {
                return _toBytes(_floatMin);
            }
            return _toBytes(_toFloat(value));
        }
    }
}
