using System;
using System.Collections.Generic;
using System.Text;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.Common;
using Ixvoto.Constants;
using BinaryConversion;

namespace Ixvoto.DataAcquisition.Engine.DataModels
{
    /// <summary>
    /// Stores a number as raw little-endian bytes plus sign flag, power of ten, byte size and
    /// encoding; the stored value is the integer read from the bytes times ten to the power
    /// PowerOfTen.
    /// </summary>
    [Serializable]
    [ArchiveType(9002)]
    public class NumericDataValue : DataValue, IEquatable<NumericDataValue>
    {
        public const int POWER_OF_TEN_HIGH_BOUND = 31;
        public const int POWER_OF_TEN_LOW_BOUND = -32;

        private const NumericEncoding DEFAULT_ENCODING = NumericEncoding.TwosComplement;
        private const int DEFAULT_BINARY_SIZE = 4;
        private const byte ONE_BYTE_CODE = 0;
        private const byte TWO_BYTE_CODE =  1;
        private const byte FOUR_BYTE_CODE = 2;
        private const byte EIGHT_BYTE_CODE = 3;
        private const uint HAS_SIGN_PID = 101;
        private const uint POWER_OF_TEN_PID = 102;
        private const uint BINARY_DATA_SIZE_PID = 103;
        private const uint IS_FLOAT_PID = 104;
        private const uint NUMERIC_ENCODING_PID = 105;
        private bool _hasSign;
        private sbyte _powerOfTen;
        private NumericDataValueBinarySize _binaryDataSize;
        private NumericEncoding _numericEncoding = NumericEncoding.TwosComplement;
        /// <summary>
        /// Searched in order by CalculateBinaryDataSize, so a requested bit count maps to the first
        /// entry whose length covers it: 12 bits gives Two, 40 bits gives Eight.
        /// </summary>
        private static readonly DataValueBinaryInfo[] BINARY_DATA_SIZE_MAP =
            new DataValueBinaryInfo[]
            {
                new DataValueBinaryInfo(NumericDataValueBinarySize.One, 8, ONE_BYTE_CODE),
                new DataValueBinaryInfo(NumericDataValueBinarySize.Two, 16, TWO_BYTE_CODE),
                new DataValueBinaryInfo(NumericDataValueBinarySize.Default, 32, FOUR_BYTE_CODE),
                new DataValueBinaryInfo(NumericDataValueBinarySize.Default, 32, FOUR_BYTE_CODE),
                new DataValueBinaryInfo(NumericDataValueBinarySize.Eight, 64, EIGHT_BYTE_CODE)
            };

        /*
         *  WARNING.
         *  important note, when the float type was implemented 
         *  we choosed the NumericDtataValue (ND) as the right type
         *  providing the fewest changes:
         *  
         *  - before this facility, the ND data value internal represnetation was a serie of unsiged byte 
         *    (the interpretation (sign, mantissa) -> value was left to the end user)
         *  - after this facility, the ND data value internal represnetation is always a serie of unsiged byte 
         *    (the interpretation (national float rep -> value) was defined inside this class).
         *    
         *  Since we have to add more values in this switch-like table we have to take care of two things:
         *  - be sure that no values coincide
         *  - be sure that no old archive (created before the advent of floats) has the new code
         * 
         * Observation -> ND Values could be WORDs or more simply UInt16 type
         */
        private static readonly IEEE754ConversionItemBase<decimal>[] IEEE754_TABLE =
            new IEEE754ConversionItemBase<decimal>[]
            {
                new IEEE754ConversionItem<float,decimal> (
                    NumericDataValueBinarySize.Default,
                    BitConverter.ToSingle,
                    BitConverter.GetBytes,
                    Convert.ToSingle,
                    Convert.ToDecimal,
                    Convert.ToSingle(decimal.MaxValue),
                    Convert.ToSingle(decimal.MinValue),
                    decimal.MaxValue,
                    decimal.MinValue
                ),
                new IEEE754ConversionItem<float,decimal> (
                    NumericDataValueBinarySize.Default,
                    BitConverter.ToSingle,
                    BitConverter.GetBytes,
                    Convert.ToSingle,
                    Convert.ToDecimal,
                    Convert.ToSingle(decimal.MaxValue),
                    Convert.ToSingle(decimal.MinValue),
                    decimal.MaxValue,
                    decimal.MinValue
                ),
                new IEEE754ConversionItem<double,decimal> (
                    NumericDataValueBinarySize.Eight,
                    BitConverter.ToDouble,
                    BitConverter.GetBytes,
                    Convert.ToDouble,
                    Convert.ToDecimal,
                    Convert.ToDouble(decimal.MaxValue),
                    Convert.ToDouble(decimal.MinValue),
                    decimal.MaxValue,
                    decimal.MinValue
                )              
            };

        /// <summary>
        /// Default value is signed, two's complement, power of ten zero, four bytes.
        /// </summary>
        public NumericDataValue() : this(true, DEFAULT_ENCODING, 0, NumericDataValueBinarySize.Default) 
        {
        }
        public NumericDataValue(bool hasSign, sbyte powerOfTen, NumericDataValueBinarySize binaryValueSize)
            : this(hasSign, DEFAULT_ENCODING, powerOfTen, binaryValueSize) 
        {
        }
        public NumericDataValue(bool hasSign, NumericEncoding encoding ,sbyte powerOfTen, NumericDataValueBinarySize binaryValueSize)
        {
            _hasSign = hasSign;
            _numericEncoding = encoding;
            _powerOfTen = powerOfTen;
            _binaryDataSize = binaryValueSize;
        }
        public NumericDataValue(bool hasSign, sbyte powerOfTen, int minimumSizeInBits)
            : this(hasSign, DEFAULT_ENCODING, powerOfTen, CalculateBinaryDataSize(minimumSizeInBits))
            { }

        public NumericDataValue(bool hasSign, NumericEncoding encoding, sbyte powerOfTen, int minimumSizeInBits)
            : this(hasSign, encoding, powerOfTen, CalculateBinaryDataSize(minimumSizeInBits))
        { }

        #region DataValue implementation
        /**
         *  IMPLEMENTATION NOTE: 
         *  normally the user wants to use decimal values. For this reason internally either the
         * overloaded operators and methods convert their input to decimal. In this class 
         * the conversions are explicit while in the other specializations of DataValue
         * implicit casts to the underlying primitive types are used.
         * 
         * - all the user interface clients expect to use doubles so they all use  NumericDataValue.GetValue()
         * - all the drivers use their protocols of implementation of their native operations between the underlying types
         *   with a such conversion done explictly.
         */
        public override object GetValue()
        {
            return GetValue<decimal>();
        }
        /// <summary>
        /// Only decimal is accepted; any other type, or a negative value on an unsigned instance,
        /// is logged and leaves the bytes unchanged.
        /// </summary>
        public override void SetValue<T>(T newValue)
        {
            if (typeof(T) != typeof(decimal))
                EngineLog.AddMessage(EngineLogClass.Error, EngineLogStrings.ItemOfTheWrongType(typeof(decimal), typeof(T), typeof(NumericDataValue).ToString()));
            else
            {
                object generic = newValue;
                decimal toDecimal = (decimal)generic;
                if (toDecimal < 0 && !HasSign)
                    EngineLog.AddMessage(EngineLogClass.Error, "NumericDataValue cannot be initialized with a negative number while the instance was created for not having a sign. The method returns without performing any action.");
                else
                    AsDecimal = toDecimal;
            }
        }
        /// <summary>
        /// A non-decimal argument is logged, and a null one throws when its type is taken for the
        /// log message.
        /// </summary>
        public override void SetValue(object newValue)
        {
            if (newValue is decimal)
                 this.SetValue<decimal>((decimal)newValue);
            else
                EngineLog.AddMessage(EngineLogClass.Error, EngineLogStrings.ItemOfTheWrongType(typeof(decimal), newValue.GetType(), typeof(NumericDataValue).ToString()));
        }
        #endregion


        /// <summary>
        /// Reads the bytes as a plain integer with the power of ten ignored, working on a binary
        /// clone so this instance keeps its own PowerOfTen.
        /// </summary>
        public decimal GetDamLegacyValue()
        {
            NumericDataValue clone = Binarization.BinarizationHelpers.BinaryClone(this) as NumericDataValue;
            clone.PowerOfTen = 0;
            return clone.GetValue<decimal>();
        }
        #region IEquatable<NumericDataValue> Members
        public bool Equals(NumericDataValue other)
        {
            return base.Equals((DataValue)other);
        }

        #endregion

        #region archived properties

        [ArchiveProperty(HAS_SIGN_PID)]
        public bool  HasSign
        {
            get { return _hasSign; }
            set { _hasSign = value; }
        }
        [ArchiveProperty(POWER_OF_TEN_PID)]
        public sbyte PowerOfTen
        {
            get { return _powerOfTen; }
            set { _powerOfTen = value; }
        }



        [ArchiveProperty(BINARY_DATA_SIZE_PID)]
        public NumericDataValueBinarySize BinaryDataSize
        {
            get { return _binaryDataSize; }
            set { _binaryDataSize = value; }
        }

        /// <summary>
        /// Write-only property read from archives: a true flag switches the encoding to IEEE754,
        /// while false leaves the current encoding as it is.
        /// </summary>
        [ArchiveProperty(IS_FLOAT_PID, true)]
        public bool LegacyIsFloat { set
        {
            if (value)
                NumericEncoding = NumericEncoding.IEEE754;
        }}
        [ArchiveProperty(NUMERIC_ENCODING_PID)]
        public NumericEncoding NumericEncoding
        {
            get {return _numericEncoding;}
            set {_numericEncoding = value;}
        }
        #endregion
        #region specialsiezed functionalities
        // DataValue specialized abstract methods

        [System.Xml.Serialization.XmlIgnore]
        public override DataValueType DataValueType
        {
            get { return DataValueType.NUMERIC; }
        }
        internal override int BinaryRepresentationLength
        {
            get { return BinaryDataEffectiveSize; }
        }
        /// <summary>
        /// Hex input is tried first and forces the value unsigned with power of ten zero; otherwise
        /// plain decimal text sets sign and power of ten from the text before the value is stored
        /// through AsDecimal.
        /// </summary>
        internal override bool TryAssignAsString(string rawString)
        {
            uint? asHex = StringConversions.FromHexToUInt32(rawString);
            if (asHex.HasValue)
            {
                _hasSign = false;
                _powerOfTen = 0;
                decimal temp = 0;
                temp = Convert.ToDecimal(asHex.Value);
                this.AsDecimal = temp;
                return true;
            }
            bool rc1 = IsAnumeric(rawString);
            if (rc1)
            {
                decimal temp = 0;
                if (!decimal.TryParse(rawString, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out temp))
                    return false;
                bool res = LoadBinaryDataFromString(rawString);
                this.AsDecimal = temp;
                return true;
            }
             return false;
        }
        /// <summary>
        /// Any non-zero byte counts as true, whatever the encoding or sign.
        /// </summary>
        internal override bool? AsBoolean
        {
            get 
            {
                if (RawBytes == null)
                    return null;
                for (int i = 0; i < RawBytes.Length; i++)
                    if (RawBytes[i] != 0)
                        return true;
                return false;
            }
        }
        /// <summary>
        /// Floors the value and returns null outside 0 to 255, so 12.7 gives 12 and -0.5 gives
        /// null.
        /// </summary>
        internal override byte? AsByte
        {
            get 
            {
                if (RawBytes == null)
                    return null;
                decimal value = decimal.Floor(AsDecimal);
                if (value < 0 || value > 255) return null;
                return Convert.ToByte(value);
            }
        }
        // DataValue specialized protected methods
        protected override object SpecializedGetValue<T>()
        {
            if (typeof(T) != typeof(decimal))
            {
                EngineLog.AddMessage(EngineLogClass.Error, EngineLogStrings.ItemOfTheWrongType(typeof(decimal), typeof(T), typeof(NumericDataValue).ToString()));
                return null;
            }
            else
                return AsDecimal;
        }
        /// <summary>
        /// Logical not: an all-zero value becomes 1 in the lowest byte and any non-zero value
        /// becomes all zeros, keeping the same byte length; an empty array throws when the lowest
        /// byte is set.
        /// </summary>
        protected override byte[] SpecializedNot(byte[] rawBytes)
        {
            bool zero = true;
            byte[] notRawBytes = new byte[rawBytes.Length];
            for (int i = 0; i < rawBytes.Length; i++)
            {
                notRawBytes[i] = 0;
                if (rawBytes[i] != 0)
                {
                    zero = false;
                }
            }
            if (zero)
            {
                notRawBytes[0] = 1;
            }
            return notRawBytes;
        }
        protected override byte[] SpecializedNegate(byte[] rawBytes)
        {
            return (byte[])rawBytes.Clone();
        }
        /// <summary>
        /// Comparisons go through the decimal value, so instances with different sizes, encodings
        /// or powers of ten compare by the number they stand for.
        /// </summary>
        protected override bool SpecializedEqualsValue(DataValue item)
        {
            NumericDataValue num = (NumericDataValue)item;
            decimal thisValue = this.AsDecimal;
            decimal itemValue = num.AsDecimal;
            return thisValue == itemValue;
        }
        protected override bool SpecializedGreaterThan(DataValue item)
        {
            NumericDataValue num = (NumericDataValue)item;
            decimal thisValue = this.AsDecimal;
            decimal itemValue = num.AsDecimal;
            return thisValue > itemValue;
        }
        protected override bool SpecializedLessThan(DataValue item)
        {
            NumericDataValue num = (NumericDataValue)item;
            decimal thisValue = this.AsDecimal;
            decimal itemValue = num.AsDecimal;
            return thisValue < itemValue;
        }
        protected override DataValue SpecializedEmptyClone()
        {
            return new NumericDataValue(this.HasSign,this.NumericEncoding,this.PowerOfTen, this.BinaryDataSize);
        }
        #endregion
        #region private methods

        /// <summary>
        /// Sets the sign flag on a leading minus and lowers the power of ten once per digit after
        /// the point, so "-12.345" gives a signed value with power of ten -3.
        /// </summary>
        private bool LoadBinaryDataFromString(String rawString)
        {
            bool afterPoint = false;
            int pos = 0;
            char[] chars = rawString.ToCharArray();
            if (!IsAnumeric(rawString))
                return false;
            chars = rawString.ToCharArray();
            if (chars[pos] == '-')
            {
                _hasSign = true;
                pos++;
            }
            _powerOfTen = 0;
            for (; pos < chars.Length; pos++)
            {
                if (afterPoint)
                {
                    _powerOfTen--;
                }
                else
                {
                    if (chars[pos] == '.')
                    {
                        afterPoint = true;
                    }
                 
                }
            }    
          
            return true;
        }
        /// <summary>
        /// Widens the minimal bytes to the full representation length, filling in a way that keeps
        /// the sign of the chosen encoding.
        /// </summary>
        private byte[] AdjustRawData(byte[] rawBytes, bool isNegative)
        {
          
            if (rawBytes.Length == BinaryRepresentationLength)
                return rawBytes;
            // the object is ready to represent itself in 4 byte and more
            // N4 Byte
            // N8 Byte
            // N16Byte
            // .....
            // so we have to pad the right size

            byte[] buffer = new byte[BinaryRepresentationLength];
            
            if (NumericEncoding == NumericEncoding.SignAndMantissa)
            {
                Array.Copy(rawBytes, buffer, rawBytes.Length);
                // we have also to keep into account the sign of the number which, in this representation
                // is encoded as the more significant bit in the value itself, mostly as the most significant bit 
                // of the most significant (i.e. the last) byte.
                if (isNegative)
                {
                    // The sign bit moves from the top byte of the short input to the top byte of
                    // the widened buffer.
                    buffer[rawBytes.Length - 1] = (byte)(buffer[rawBytes.Length - 1] & 0x7f);
                    buffer[buffer.Length - 1] = (byte)(buffer[buffer.Length - 1] | 0x80);
                }
            }
            // twos complement on the bytes contained into the encoding
            if (NumericEncoding == NumericEncoding.TwosComplement)
            {
                // No need to invert the representation since it was already inverted by the code adding the sign
                // we add as the most significant byte (with position >= rawBytes.Length)
                // the correct value (i.e. 0x00 for positive numbers or 0xff for negative numbers i.e. inverted numbers)
                byte filler = 0;
                // Two's-complement sign extension: negative values are padded with 0xFF, so -1 in
                // one byte (FF) becomes FF FF FF FF in four.
                if (isNegative)
                    filler = 0xff;

                for (int i = 0; i < buffer.Length; i++)
                {
                    if (i < rawBytes.Length)
                        buffer[i] = rawBytes[i];
                    else
                        buffer[i] = filler;
                }
            }     
            return buffer;
        }
        #endregion

        #region specialized methods

        #region Version utilities
        /// <summary>
        /// Default means four bytes; every other size enum value is taken as its byte count.
        /// </summary>
        private int BinaryDataEffectiveSize { get { return (BinaryDataSize == NumericDataValueBinarySize.Default) ? DEFAULT_BINARY_SIZE : (int)BinaryDataSize; } }
        #endregion
        /// <summary>
        /// Accepts an optional leading minus, then digits and at most one point; a string holding
        /// only "-" or "." still passes.
        /// </summary>
        private static bool IsAnumeric(string rawString)
        {
            bool afterPoint = false;
            int pos = 0;
            if (rawString == null || rawString.Length == 0)
                return false;
            char[] chars = rawString.ToCharArray();
            if (chars[pos] == '-')
            {
                pos++;
            }
            
            for (; pos < chars.Length; pos++)
            {
                if ((chars[pos] < '0' || chars[pos] > '9') && chars[pos] != '.')
                    return false;
                if (chars[pos] == '.')
                {
                    if (afterPoint)
                        return false;
                    else
                        afterPoint = true;
                }
            }
            return true;
        }
        /// <summary>
        /// Bit counts above 64 are logged and fall back to the four-byte size.
        /// </summary>
        private static NumericDataValueBinarySize CalculateBinaryDataSize(int minimumSizeInBits)
        {
            foreach (DataValueBinaryInfo item in BINARY_DATA_SIZE_MAP)
                if (minimumSizeInBits <= item.Length)
                    return item.BinarySize;
            EngineLog.AddMessage(EngineLogClass.Error, EngineLogStrings.DATA_VALUE_LARGE_NUMERIC);
            return NumericDataValueBinarySize.Default;
        }
        #endregion

        #region conversions
        private decimal AsDecimal
        {
            get 
            {
                if (NumericEncoding == NumericEncoding.IEEE754)
                    return IEEE754_FROM_BINARY();
                // Works on a copy so decoding a negative value never changes RawBytes.
                byte[] usableBytes = new byte[RawBytes.Length];
                Array.Copy(RawBytes, usableBytes, RawBytes.Length);
                bool hasSign = false;
                // The top bit of the last byte marks a negative value only on signed instances; on
                // unsigned ones the same bit is just part of the magnitude.
                if (HasSign && (usableBytes[usableBytes.Length - 1] & 0x80) == 0x80)
                {
                    if (NumericEncoding == NumericEncoding.SignAndMantissa)
                    {
                        hasSign = true;
                        usableBytes[usableBytes.Length - 1] = (byte)(usableBytes[usableBytes.Length - 1] & 0x7f);
                    }
                    if (NumericEncoding == NumericEncoding.TwosComplement)
                    {
                        hasSign = true;
                        // twos complement means invert all the bits and add 1
                        // that we can do by adding one from the rightest (with eventual overflow repropagate later)
                        bool add1 = true;
                        // Invert and add one with carry from the lowest byte: FE FF FF FF becomes
                        // 02 00 00 00, that is magnitude 2, so the value is -2.
                        for (int i = 0; i < usableBytes.Length; i++)
                        {
                            usableBytes[i] = (byte)~usableBytes[i];
                            if (add1)
                            {
                                usableBytes[i]++;
                                add1 = (usableBytes[i] == 0);
                            }
                        }
                    }
                }
                decimal complessiveValue = 0;
                // Builds the integer from the last (most significant) byte down, so bytes 34 12
                // give 0x1234.
                for (int i = 0; i < usableBytes.Length; i++)
                {
                    complessiveValue *= 0x100;
                    complessiveValue += Convert.ToDecimal(usableBytes[usableBytes.Length - i - 1]);
                }
                if (hasSign)
                    complessiveValue = -complessiveValue;
                // Scales by the power of ten: raw 1234 with PowerOfTen -2 reads as 12.34.
                return complessiveValue * Convert.ToDecimal(Math.Pow(10, PowerOfTen));
            }
            set
            {
                if (NumericEncoding == NumericEncoding.IEEE754)
                {
                    BINARY_FROM_IEEE754(value);
                    return;
                }
                // this method could be used even to represent simple IEE754 floating point numerebrs that can be represented in 32bits.
                // already in the PI program in low sizes we store signed integers.
                // special case, we represent always the conversion from _decimal to byte[]. This is useful for the datavalues 
                // API box. Indeed the conversion is specific of the particular implementation so the tool that requires a "valid"
                // data value for the server has to pass throw this method for a value conversion.
                decimal newData = value / Convert.ToDecimal(Math.Pow(10, PowerOfTen));
                newData = decimal.Floor(newData);
                bool hasSign = false;
                if (newData < 0)
                {
                    if (HasSign)
                    {
                        hasSign = true;
                        newData = -newData;
                    }
                    else
                    {
                        // trying to force a negative value inside an unsigned data value -> no action
                        EngineLog.AddMessage(EngineLogClass.Error, "NumericDataValue cannot be initialized with a negative number while the instance was created for not having a sign. The method returns without performing any action.");
                        return;
                    }
                }
                //
                // decimal division product pseudo-code:
                //
                // while (there is still no 0 left)
                // {
                //      convert modulo256 into a char (rightmost byte in the array representation)
                //      newNumber = division256(number) -> before removing the remainder remove the remainder
                //      increment position of insertion
                // }
                // return HEX representation we have just computed
                //
                // this code converts into a binary representation the decimal input (with the sign if needed)
                //
                byte[] rawInput = null;
                if (newData != 0)
                {
                    List<byte> a = new List<byte>();
                    // Splits the magnitude into base-256 digits, lowest byte first: 4660 gives 34
                    // 12.
                    while (newData != 0)
                    {
                        decimal remainder = newData % 0x100;
                        if (remainder < 0) remainder += 0x100;
                        a.Add(Convert.ToByte(remainder));
                        newData = (newData - remainder) / 0x100;
                    }
                    if (hasSign && NumericEncoding == NumericEncoding.SignAndMantissa && (a[a.Count - 1] & 0x80) != 0 && a.Count < BinaryRepresentationLength)
                        a.Add(0);
                    rawInput = a.ToArray();
                }
                else
                {
                    // Zero is stored as a single 0 byte before widening.
                    byte[] b = { 0 };
                    rawInput = b;

                };
                if (hasSign)
                {
                    // first case add the mst
                    if (NumericEncoding == NumericEncoding.SignAndMantissa)
                        rawInput[rawInput.Length - 1] = (byte)(rawInput[rawInput.Length - 1] | 0x80);
                    if (NumericEncoding == NumericEncoding.TwosComplement)
                    {
                        bool add1 = true;
                        for (int i = 0; i < rawInput.Length; i++)
                        {
                            rawInput[i] = (byte)~rawInput[i];
                            if (add1)
                            {
                                rawInput[i]++;
                                add1 = (rawInput[i] == 0);
                            }
                        }
                    }
                }

                // Widening runs after the sign is encoded, so the padding matches the already
                // encoded sign.
                RawBytes = AdjustRawData(rawInput,hasSign);
            }
        }
        // conversion utilities (from 444e binarization to IEE754 string)
        private decimal IEEE754_FROM_BINARY()
        {
            // Picks the float or double converter matching BinaryDataSize; other sizes log an
            // error and read as 0.
            foreach (IEEE754ConversionItemBase<decimal> item in IEEE754_TABLE)
                if (item.Size == BinaryDataSize)
                    return item.FromIEEE754(RawBytes);
            EngineLog.AddMessage(EngineLogClass.Error | EngineLogClass.Formatted,
                "Error while reading IEEE754 data",
                BinaryDataSize.ToString());
            return 0;
        }
        // conversion utilities (from IEEE754 string into 444e binarization)
        private void BINARY_FROM_IEEE754(decimal value)
        {
            foreach (IEEE754ConversionItemBase<decimal> item in IEEE754_TABLE)
                if (item.Size == BinaryDataSize)
                {
                    RawBytes = item.ToIEEE754(value);
                    return;
                }

            EngineLog.AddMessage(EngineLogClass.Error | EngineLogClass.Formatted, 
                "Error while reading IEEE754 data", 
                BinaryDataSize.ToString());
            // With no matching converter the bytes are zeroed at the enum's numeric size.
            RawBytes = new byte[(int)BinaryDataSize];
        }
        #endregion

    }
}
