using System;

namespace Ixvoto.DataAcquisition.Engine.DataModels
{
    /// <summary>
    /// Converts values of type T to and from the IEEE 754 bytes of one binary size.
    /// </summary>
    internal abstract class IEEE754ConversionItemBase<T>
    {
        protected IEEE754ConversionItemBase(NumericDataValueBinarySize size)
        {
            Size = size;
        }

        public NumericDataValueBinarySize Size { get; private set; }

        public abstract T FromIEEE754(byte[] rawBytes);

        public abstract byte[] ToIEEE754(T value);
    }
}
