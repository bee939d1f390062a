/*
 * Stores a data point as a raw byte array together with a status flag set and a time stamp, and
 * lets each subclass decide how those bytes read as a value: StringDataValue reads them as ASCII
 * text and BooleanDataValue reads any nonzero byte as true. Assigning RawBytes raises the Good
 * flag and refreshes the time stamp. GetValue<T> reads through the subclass only while Good is
 * set. The operators clone the left or the longer operand and work on its byte array in place.
 * Comparisons and binary operations accept only two values of the same concrete type.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.BusinessObjects;
using Ixvoto.Common;

namespace Ixvoto.DataAcquisition.Engine.DataModels
{
    #region DataValueSubClasses
    /// <summary>
    /// Abstract base whose whole value lives in RawBytes; subclasses supply interpretation, cloning
    /// and the per-type halves of the operators.
    /// </summary>
    [Serializable]
    //A DataValue can be StringDataValue, BooleanDataValue, NumericDataValue or TimeDataValue
    [XmlInclude(typeof(BooleanDataValue))]
    [XmlInclude(typeof(StringDataValue))]
    [XmlInclude(typeof(TimeDataValue))]
    [XmlInclude(typeof(NumericDataValue))]
    [ArchiveType(9000)]
    public abstract class DataValue : IEquatable<IReadableDataValue>, IEquatable<DataValue>, IDataValue, IDataValueCore, IReadableDataValue, IWritableDataValue
    {
        #region Constants
        /// <summary>
        /// Archive property id under which RawBytes is stored.
        /// </summary>
        private const uint RAW_BYTES_PID = 1;
        #endregion

        #region PrivateMembers
        /// <summary>
        /// Can be null, for example after the StringDataValue parameterless constructor or after
        /// assigning an empty string.
        /// </summary>
        private byte[] _rawBytes;
        /// <summary>
        /// Set at construction and on every RawBytes assignment; exposed as TimeStamp.
        /// </summary>
        private DateTime _lastActionTime;
        /// <summary>
        /// Flag set; RawBytes assignment ORs in Good, and only the public ValueStatus setter can
        /// clear it.
        /// </summary>
        private ValueStatus _valueStatus;
        #endregion

        #region AbstractMethods
        public abstract object GetValue();
        public abstract void SetValue<T>(T newValue);
        public abstract void SetValue(object newValue);
        [XmlIgnore]
        public abstract Constants.DataValueType DataValueType { get; }
        internal abstract bool TryAssignAsString(string newStringValue);
        internal abstract int BinaryRepresentationLength { get; }
        internal abstract bool? AsBoolean { get; }
        internal abstract byte? AsByte { get; }
        protected abstract byte[] SpecializedNot(byte[] rawBytes);
        protected abstract byte[] SpecializedNegate(byte[] rawBytes);
        protected abstract bool SpecializedEqualsValue(DataValue item);
        protected abstract bool SpecializedGreaterThan(DataValue item);
        protected abstract bool SpecializedLessThan(DataValue item);
        protected abstract DataValue SpecializedEmptyClone();
        protected abstract object SpecializedGetValue<T>();
        #endregion

        /// <summary>
        /// Gives a new instance a time stamp even before any bytes are assigned.
        /// </summary>
        protected DataValue()
        {
            UpdateLastActionTime();
        }

        /// <summary>
        /// Returns default(T) in two cases: when the Good flag is absent, and when the subclass
        /// yields null. For example, a BooleanDataValue with Good set but null RawBytes yields a
        /// null AsBoolean, so GetValue&lt;bool&gt; returns false.
        /// </summary>
        public T GetValue<T>()
        {
            //Get
            object retVal = null;

            // Masks Good so that other status flags set alongside it do not block the read.
            if ((ValueStatus & ValueStatus.Good) == ValueStatus.Good)
            {
                retVal = SpecializedGetValue<T>();
            }

            //Return 
            if (retVal == null)
            {
                return default(T);
            }
            else
            {
                return (T)retVal;
            }
        }

        /// <summary>
        /// Goes through IsEqualTo, so values of different concrete types compare unequal and the
        /// mismatch is logged.
        /// </summary>
        public bool Equals(DataValue other)
        {
            return IsEqualTo(other);
        }

        public bool Equals(IReadableDataValue other)
        {
            return Equals(this, other);
        }

        /// <summary>
        /// Both sides are unwrapped first, so a ResourceDataValue compares by its inner DataValue.
        /// A null or unrecognised side gives false, so two nulls are not equal here.
        /// </summary>
        public static bool Equals(IReadableDataValue first, IReadableDataValue second)
        {
            var f = ConvertToDataValue(first) as DataValue;
            var s = ConvertToDataValue(second) as DataValue;

            if (f == null || s == null)
            {
                return false;
            }
            else
            {
                return f.Equals(s);
            }
        }

        /// <summary>
        /// Puts the type in the bits above the low byte and adds the first raw byte. For example, a
        /// type value of 2 and a first byte of 0x41 give (2 &lt;&lt; 8) + 65 = 577.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = (int)DataValueType;

            hashCode <<= 8;

            if ((RawBytes != null) && (RawBytes.Length > 0))
            {
                hashCode = hashCode + RawBytes[0];
            }

            return hashCode;
        }

        public override string ToString()
        {
            return Convert.ToString(GetValue());
        }

        [XmlIgnore]
        public DateTime TimeStamp
        {
            get
            {
                return _lastActionTime;
            }
            internal set
            {
                _lastActionTime = value;
            }
        }
        /// <summary>
        /// Clearing Good through this setter makes GetValue&lt;T&gt; return default(T) while
        /// RawBytes stays in place.
        /// </summary>
        [XmlIgnore]
        public ValueStatus ValueStatus
        {
            get
            {
                return _valueStatus;
            }
            set
            {
                _valueStatus = value;
            }
        }
        /// <summary>
        /// The array itself is stored, not a copy, and the binary operators rely on this by writing
        /// into result.RawBytes directly. Assigning even null raises Good and refreshes the time
        /// stamp.
        /// </summary>
        [ArchiveProperty(RAW_BYTES_PID)]
        public byte[] RawBytes
        {
            get
            {
                return _rawBytes;
            }
            set
            {
                _rawBytes = value;
                _valueStatus = _valueStatus | (ValueStatus.Good); //We have a value, we are good.
                UpdateLastActionTime();
            }
        }

        //Some operators.
        //Return a new value of the same class, cloning the current 'this' value and performing an operation on it.
        internal DataValue BitwiseNot()
        {
            // The clone's bytes are handed to the subclass, and its answer replaces them; a null
            // answer leaves the clone with null bytes.
            DataValue clone = this.CloneValue();
            clone.RawBytes = SpecializedNot(clone.RawBytes);
            return clone;
        }

        /// <summary>
        /// Every byte is complemented here before the subclass finishes the job. StringDataValue
        /// keeps the complement as is, so "A" (0x41) becomes 0xBE. BooleanDataValue maps the
        /// complement back to a logical not.
        /// </summary>
        internal DataValue Negate()
        {
            DataValue clone = this.CloneValue();
            byte[] notValue = (byte[])RawBytes.Clone();
            for(int i = 0; i < notValue.Length; i++)
            {
                notValue[i] = (byte) ~notValue[i];
            }

            clone.RawBytes = SpecializedNegate(notValue);
            return clone;
        }

        /// <summary>
        /// The helper makes both arrays the same length and returns a clone of the longer operand.
        /// The loop writes into that clone's array in place, so the result keeps the clone's time
        /// stamp. For example, {0x01,0x00} OR {0xF0} pads the second operand to {0xF0,0xFF} and
        /// gives {0xF1,0xFF}.
        /// </summary>
        internal DataValue BitwiseOr(DataValue item)
        {
            DataValue result;
            byte[] thisRaw;
            byte[] itemRaw;
            GetCloneAndBytesForBinaryOperation(item, out result, out thisRaw, out itemRaw);

            for(int i = 0; i < result.RawBytes.Length; i++)
            {
                result.RawBytes[i] = (byte)(thisRaw[i] | itemRaw[i]);
            }

            return result;
        }

        /// <summary>
        /// Same padding and in-place write as BitwiseOr; {0x0F} XOR {0xFF} gives {0xF0}.
        /// </summary>
        internal DataValue BitwiseXor(DataValue item)
        {
            DataValue result;
            byte[] thisRaw;
            byte[] itemRaw;
            GetCloneAndBytesForBinaryOperation(item, out result, out thisRaw, out itemRaw);
            
            for(int i = 0; i < result.RawBytes.Length; i++)
            {
                result.RawBytes[i] = (byte)(thisRaw[i] ^ itemRaw[i]);
            }

            return result;
        }

        /// <summary>
        /// Same padding and in-place write as BitwiseOr; a shorter operand whose last byte is below
        /// 0x80 is padded with 0x00, which clears the longer operand's upper bytes.
        /// </summary>
        internal DataValue BitwiseAnd(DataValue item)
        {
            DataValue result;
            byte[] thisRaw;
            byte[] itemRaw;
            GetCloneAndBytesForBinaryOperation(item, out result, out thisRaw, out itemRaw);
            
            for(int i = 0; i < result.RawBytes.Length; i++)
            {
                result.RawBytes[i] = (byte)(thisRaw[i] & itemRaw[i]);
            }

            return result;
        }

        /// <summary>
        /// A missing result counts as not equal.
        /// </summary>
        internal bool IsEqualTo(DataValue item)
        {
            bool? result = GenericNullableValueComparisonOperator(item, SpecializedEqualsValue);

            if(result.HasValue)
            {
                return result.Value;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// On a type mismatch the comparator logs and yields false, not null.
        /// </summary>
        internal bool? IsGreaterThan(DataValue item)
        {
            return GenericNullableValueComparisonOperator(item, SpecializedGreaterThan);
        }

        internal bool? IsLessThan(DataValue item)
        {
            return GenericNullableValueComparisonOperator(item, SpecializedLessThan);
        }


        /// <summary>
        /// The bytes are copied with Array.Clone so the clone never shares an array with the
        /// source, which means RawBytes must not be null here. The time stamp is copied after the
        /// bytes are set, so it overrides the new time that the RawBytes setter wrote. Good is
        /// raised on the clone by that same setter.
        /// </summary>
        internal DataValue CloneValue()
        {
            DataValue clone = SpecializedEmptyClone();
            clone.RawBytes = (byte[])RawBytes.Clone();
            clone.TimeStamp = this.TimeStamp;
            return clone;
        }


        protected void UpdateLastActionTime()
        {
            _lastActionTime = DateTime.Now;
        }
        /// <summary>
        /// Logs the concrete type and returns default(T): null for arrays and nullables, and false
        /// for bool.
        /// </summary>
        protected T OperationDoesNotApplyToThisType<T>()
        {
            EngineLog.AddMessage(EngineLogClass.API, new[] { "You requested us to run an operation not applying to this specific type : ", this.GetType().ToString() });
            return default(T);
        }

        /// <summary>
        /// Throws when the concrete types differ. When the lengths are equal, this is cloned and
        /// both arrays are returned unchanged. Otherwise the longer operand is cloned whichever
        /// side it is on, and its bytes become thisRawBytes. The shorter operand is copied into a
        /// new array of the longer length and extended as if signed, with its last byte as the most
        /// significant. The result is always true.
        /// </summary>
        private bool GetCloneAndBytesForBinaryOperation(DataValue item, out DataValue clone, out byte[] thisRawBytes, out byte[] itemRawBytes)
        {
            if (this.GetType() != item.GetType())
            {
                throw new Exception("Providing null for a binary operation or two different data values, or not the same type, is not permitted");
            }
            if (this.RawBytes.Length == item.RawBytes.Length)
            {
                clone = this.CloneValue();
                thisRawBytes = this.RawBytes;
                itemRawBytes = item.RawBytes;
                return true;
            }
            int longestLegth = this.RawBytes.Length;
            int shortestRawBytesLength = item.RawBytes.Length;
            DataValue lw;
            DataValue sw;
            // Equal lengths returned earlier, so the two lengths differ strictly here.
            if (longestLegth > shortestRawBytesLength)
            {
                lw = this;
                sw = item;
            }
            else
            {
                lw = item;
                sw = this;
                longestLegth = shortestRawBytesLength;
            }
            clone = lw.CloneValue();
            thisRawBytes = lw.RawBytes;
            itemRawBytes = new byte[longestLegth];
            int swLength = sw.RawBytes.Length;
            bool keepGoing = false;
            // The fill byte follows the top bit of the last copied byte. For example, {0x80}
            // extended to three bytes becomes {0x80,0xFF,0xFF}, and {0x7F} becomes
            // {0x7F,0x00,0x00}.
            for (int i = 0; i < longestLegth; i++)
            {
                if (i < swLength)
                {
                    itemRawBytes[i] = sw.RawBytes[i];
                    if ((itemRawBytes[i] & 0x80) != 0)
                    {
                        keepGoing = true;
                    }
                    else
                    {
                        keepGoing = false;
                    }
                }
                else
                {
                    if (keepGoing)
                    {
                        itemRawBytes[i] = 0xFF;
                    }
                    else
                    {
                        itemRawBytes[i] = 0x00;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// The comparison function runs only when both concrete types match; a mismatch is logged
        /// and gives false.
        /// </summary>
        private bool GenericNullableValueComparisonOperator(DataValue item, DataValueComparisonFunction function)
        {

            Type thisType = this.GetType();
            Type itemType = item.GetType();
            if (thisType != itemType)
            {
                EngineLog.AddMessage(EngineLogClass.API, EngineLogStrings.ItemOfTheWrongType(thisType, itemType, thisType.ToString()));
                return false;
            }
            else
            {
                return function(item);
            }
        }

        #region PrivateMethods
        /// <summary>
        /// Accepts a DataValue directly and unwraps a ResourceDataValue to its DataValue. Null
        /// gives null; any other implementation is logged as a warning and also gives null.
        /// </summary>
        private static DataValue ConvertToDataValue(IReadableDataValue item)
        {
            if(item == null)
            {
                return null;
            }

            var dv = item as DataValue;
            if (dv != null)
            {
                return dv;
            }

            var rdv = item as ResourceDataValue;
            if (rdv != null)
            {
                return rdv.DataValue;
            }
           
            EngineLog.AddMessage(EngineLogClass.Warning, EngineLogStrings.MissingTypeHandling(typeof(IReadableDataValue), typeof(DataValue).ToString()));  
            return null;
        }
        #endregion
    }
    /// <summary>
    /// Holds text as a byte array built by StringHelper. StringLength is a declared size kept
    /// separately from the actual byte count and is not changed when text is assigned.
    /// </summary>
    [Serializable]
    [ArchiveType(9003)]
    public class StringDataValue : DataValue
    {
        #region Constants
        /// <summary>
        /// Archive property id for StringLength.
        /// </summary>
        private const uint STRING_LENGTH_PID = 101;
        #endregion

        #region PrivateMembers
        private int  _stringLength;
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves RawBytes null and StringLength 0; Good is not set, so GetValue returns null until
        /// bytes are assigned.
        /// </summary>
        public StringDataValue() {}

        /// <summary>
        /// Allocates a zero-filled array of the declared length, which already sets Good.
        /// </summary>
        public StringDataValue(int stringLength)
        {
            _stringLength = stringLength;
            RawBytes = new byte[stringLength];
        }
        #endregion

        #region AbstractImplementations
        public override object GetValue()
        {
            return GetValue<String>();
        }
        /// <summary>
        /// A non-string T is only logged and the value stays as it was. A null string clears
        /// RawBytes through the AsString setter.
        /// </summary>
        public override void SetValue<T>(T newValue)
        {
            // check whether the Generic Type is string or not.
            if (typeof(T) != typeof(string))
            {
                
                EngineLog.AddMessage(EngineLogClass.API, EngineLogStrings.ItemOfTheWrongType(typeof(string), typeof(T), typeof(StringDataValue).ToString()));
            }
            else
            {
                object castObject = newValue;
                string temp = (string)castObject;
                this.AsString = temp;
            }
        }

        /// <summary>
        /// A string argument resolves to SetValue&lt;T&gt; with T as string; any other type is
        /// logged and ignored.
        /// </summary>
        public override void SetValue(object newValue)
        {
            string newString = newValue as string;
            if(newString != null)
            {
                this.SetValue(newString);
            }
            else
            {
                EngineLog.AddMessage(EngineLogClass.API, EngineLogStrings.ItemOfTheWrongType(typeof(string), newValue.GetType(), typeof(StringDataValue).ToString()));  
            }
        }

        [ArchiveProperty(STRING_LENGTH_PID)]
        public int StringLength
        {
            get
            {
                return _stringLength;
            }
            set
            {
                _stringLength = value;
            }
        }
        [XmlIgnore]
        public override Constants.DataValueType DataValueType
        {
            get { return Ixvoto.Constants.DataValueType.String; }
        }
        /// <summary>
        /// Rejects the whole string if any character is above 0xFF; 'é' (0xE9) passes and '€'
        /// (0x20AC) fails. Nothing is assigned on rejection.
        /// </summary>
        internal override bool TryAssignAsString(string newStringValue)
        {
            char[] chars = newStringValue.ToCharArray();
            foreach (char candidate in chars)
            {
                if ((candidate & 0xFF00) != 0)
                {
                    return false;
                }
            }
            this.AsString = newStringValue;
            return true;
        }

        /// <summary>
        /// Logs and returns null; a string has no boolean reading.
        /// </summary>
        internal override bool? AsBoolean
        {
            get { return OperationDoesNotApplyToThisType<bool?>();}
        }

        /// <summary>
        /// Logs and returns null; a string has no byte reading.
        /// </summary>
        internal override byte? AsByte
        {
            get
            {
                return OperationDoesNotApplyToThisType<byte?>();
            }
        }

        internal string AsString
        {
            get
            {
                // Null bytes read as the empty string, so a cleared value and one set to "" look
                // alike.
                byte[] rawData = RawBytes;
                if (rawData == null)
                {
                    return "";
                }

                //Copy byte[] data
                byte[] asciiData = new byte[rawData.Length];
                // The helper receives a copy, not the stored array.
                Array.Copy(rawData, asciiData, rawData.Length);
                return StringHelper.FillStringFromASCII(asciiData, asciiData.Length);
            }
            private set
            {
                // Null or empty text stores null bytes, yet the RawBytes setter still raises Good.
                if (String.IsNullOrEmpty(value))
                {
                    RawBytes = null; // Special case - clear this string!
                }
                else
                {
                    byte[] asciiData = StringHelper.CutStringToASCII(value);
                    RawBytes = asciiData;
                }
            }
        }

        /// <summary>
        /// Reports the declared StringLength, not the current byte count.
        /// </summary>
        internal override int BinaryRepresentationLength
        {
            get { return StringLength; }
        }

        /// <summary>
        /// A non-string T is logged and yields null, which GetValue&lt;T&gt; turns into default(T).
        /// </summary>
        protected override object SpecializedGetValue<T>()
        {
            if (typeof(T) != typeof(string))
            {
                EngineLog.AddMessage(EngineLogClass.API, EngineLogStrings.ItemOfTheWrongType(typeof(string), typeof(T), typeof(StringDataValue).ToString()));
                return null;
            }
            return AsString;
        }

        protected override byte[] SpecializedNot(byte[] rawBytes)
        {
            // Returns null, so BitwiseNot on a string gives a clone with null bytes.
            return OperationDoesNotApplyToThisType<byte[]>();
        }

        protected override byte[] SpecializedNegate(byte[] rawBytes)
        {
            // Keeps the bytewise complement produced by Negate unchanged.
            return (byte[])rawBytes.Clone();
        }

        protected override bool SpecializedEqualsValue(DataValue item)
        {
            // Compares the decoded text, so null bytes and an empty string are equal.
            return this.AsString == ((item as StringDataValue).AsString);
        }

        protected override bool SpecializedGreaterThan(DataValue item)
        {
            // Logs and returns false; ordering is not defined for strings.
            return OperationDoesNotApplyToThisType<bool>();
        }

        protected override bool SpecializedLessThan(DataValue item)
        {
            // Logs and returns false; ordering is not defined for strings.
            return OperationDoesNotApplyToThisType<bool>();
        }

        protected override DataValue SpecializedEmptyClone()
        {
            // Keeps the declared StringLength; CloneValue then copies the bytes over the
            // zero-filled array.
            return new StringDataValue(this.StringLength);
        }
        #endregion

        
    }
    /// <summary>
    /// Maps resource coordinates to their values; the sized constructor only sets the dictionary's
    /// initial capacity.
    /// </summary>
    public class ResourceDataValueCollection : Dictionary<ResourceCoordinates, ResourceDataValue>
    {
        public ResourceDataValueCollection() {}
        public ResourceDataValueCollection(int size):base(size) {}
    }
    /// <summary>
    /// Stores one byte, 0x01 or 0x00, when set through its own setters, but reads any nonzero byte
    /// in the array as true.
    /// </summary>
    [Serializable]
    [ArchiveType(9001)]
    public class BooleanDataValue : DataValue
    {
        public const byte True = 0x01;
        public const byte False = 0x00;
     
        public BooleanDataValue() {}

        public override object GetValue()
        {
            return GetValue<Boolean>();
        }
        /// <summary>
        /// A non-bool T is logged and ignored; otherwise true writes {0x01} and false writes
        /// {0x00}.
        /// </summary>
        public override void SetValue<T>(T newValue)
        {
            // check whether the Generic Type is Boolean or not.
            if (typeof(T) != typeof(Boolean))
            {
                EngineLog.AddMessage(EngineLogClass.API, EngineLogStrings.ItemOfTheWrongType(typeof(Boolean), typeof(T), typeof(BooleanDataValue).ToString()));
            }
            else
            {
                object castObject = newValue;
                bool temp = (bool)castObject;
                if (temp)
                {
                    this.SetTrueBytes();
                }
                else
                {
                    this.SetFalseBytes();
                }
            }
        }

        /// <summary>
        /// Unlike StringDataValue, a wrong type throws here instead of being logged.
        /// </summary>
        public override void SetValue(object newValue)
        {
            if (newValue is bool)
            {
                this.SetValue((bool)newValue);
            }
            else
            {
                throw new Exception("You are specifying a non boolean value to a boolean DataValue");
            }
        }
        [XmlIgnore]
        public override Constants.DataValueType DataValueType
        {
            get { return Ixvoto.Constants.DataValueType.Boolean; }
        }
        internal override bool TryAssignAsString(string newStringValue)
        {
            throw new Exception("AAAA");
        }

        /// <summary>
        /// Null bytes give null, and an empty array gives false. Any nonzero byte at any position
        /// gives true, so {0x00,0x04} reads as true.
        /// </summary>
        internal override bool? AsBoolean
        {
            get
            {
                if (RawBytes == null)
                {
                    return null;
                }

                for(int i = 0; i < RawBytes.Length; i++)
                {
                    if (RawBytes[i] != False)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Normalises any true reading to 0x01 and any false reading to 0x00; null stays null.
        /// </summary>
        internal override byte? AsByte
        {
            get 
            {
                var t = AsBoolean;
                if(!t.HasValue)
                {
                    return null;
                }
                else
                {
                    if (t.Value)
                    {
                        return True;
                    }
                    else
                    {
                        return False;
                    }
                }
            }
        }
        internal void SetTrueBytes()
        {
            RawBytes = new byte[]{BooleanDataValue.True};
        }

        internal void SetFalseBytes()
        {
            byte[] boolValue = new byte[1];
            RawBytes = boolValue;
        }

        internal override int BinaryRepresentationLength
        {
            get { return 1; }
        }

        /// <summary>
        /// A non-bool T throws. A null AsBoolean boxes to null, so GetValue&lt;bool&gt; then
        /// returns false.
        /// </summary>
        protected override object SpecializedGetValue<T>()
        {
            if (typeof(T) != typeof(Boolean))
            {
                throw new Exception("You are specifying a non boolean value to a boolean DataValue");
            }
            return AsBoolean;
        }

        /// <summary>
        /// The first byte decides the result, as AsBoolean reads it, and only the first byte is
        /// rewritten. For example, 0x02 reads as true and so becomes 0x00. Throws on an empty array.
        /// </summary>
        protected override byte[] SpecializedNot(byte[] rawBytes)
        {
            byte[] t = (byte[])rawBytes.Clone();
            if (t[0] == False)  // not false = true or 1.
            {
                t[0] = 0x01;
            }
            else
            {
                t[0] = 0x00;
            }
            return t;
        }

        /// <summary>
        /// Receives the already inverted bytes from Negate: the first byte becomes true only where it
        /// was false (inverted to 0xFF). For example, true 0x02 inverts to 0xFD, which gives 0x00, so
        /// negation ends as logical not.
        /// </summary>
        protected override byte[] SpecializedNegate(byte[] rawBytes)
        {
            byte[] t = (byte[])rawBytes.Clone();
            t[0] = (byte)(t[0] == 0xFF ? True : False);
            return t;
        }

        /// <summary>
        /// Compares logical readings, so {0x01} and {0x02} are equal, and two null-byte values are
        /// also equal.
        /// </summary>
        protected override bool SpecializedEqualsValue(DataValue item)
        {
            var first = this.AsBoolean;
            var second = item.AsBoolean;
            return  first == second;
        }

        /// <summary>
        /// Compares the first byte numerically, so 0x02 counts as greater than 0x01 even though
        /// both read as true.
        /// </summary>
        protected override bool SpecializedGreaterThan(DataValue item)
        {
            if (RawBytes[0] > item.RawBytes[0])
                return true;
            return false;
        }

        /// <summary>
        /// Like SpecializedGreaterThan, only the first byte's numeric value is compared.
        /// </summary>
        protected override bool SpecializedLessThan(DataValue item)
        {
            if (RawBytes[0] < item.RawBytes[0])
                return true;
            return false;

        }

        protected override DataValue SpecializedEmptyClone()
        {
            return new BooleanDataValue();
        }

    }
   
    #endregion
}
