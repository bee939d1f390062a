/*
 * Holds a time of day as the count of milliseconds since midnight, stored in RawBytes as four
 * bytes with the least significant byte first. It can be set from a DateTime (its time of day),
 * from a TimeSpan, or from "hh:mm:ss:ddd" text. All comparisons use the millisecond counts. It
 * reads back only as a DateTime, counted from DateTime.MinValue. Bitwise not and negation do not
 * apply to it.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.DataModels
{
    /// <summary>
    /// A time of day (hours, minutes, seconds, milliseconds), held as the milliseconds since
    /// midnight in four bytes, least significant first. Read as a DateTime on day one.
    /// </summary>
    [Serializable]
    [ArchiveType(9011)]
    public class TimeDataValue : DataValue
    {
        private const int SIZE = 4;

        public TimeDataValue()
        {
        }

        /// <summary>
        /// Null unless RawBytes holds exactly four bytes. The setter needs a value.
        /// </summary>
        private uint? Milliseconds
        {
            get
            {
                if (RawBytes == null || RawBytes.Length != SIZE)
                {
                    return null;
                }
                // Reduced modulo one day (86,400,000 ms), so a stored 90,000,000 reads as
                // 3,600,000, which is 01:00:00.
                return BitConverter.ToUInt32(RawBytes, 0) % (uint)TimeSpan.FromDays(1).TotalMilliseconds;
            }
            set
            {
                byte[] bytes = BitConverter.GetBytes(value.Value);
                // The bytes are reversed on big-endian hosts so that RawBytes stays least
                // significant first.
                if (!BitConverter.IsLittleEndian)
                {
                    Array.Reverse(bytes);
                }
                RawBytes = bytes;
            }
        }

        public override object GetValue()
        {
            return GetValue<DateTime>();
        }

        public override void SetValue<T>(T newValue)
        {
            object value = newValue;
            // Tested on the boxed runtime type, so a DateTime or TimeSpan passed as object still
            // matches. Any other type is logged and leaves the value unchanged.
            if (value is DateTime)
            {
                Milliseconds = (uint)((DateTime)value).TimeOfDay.TotalMilliseconds;
            }
            else if (value is TimeSpan)
            {
                // A TimeSpan longer than a day is stored as it is; the getter's modulo folds it
                // back. For example, 25 hours reads as 01:00.
                Milliseconds = (uint)((TimeSpan)value).TotalMilliseconds;
            }
            else
            {
                EngineLog.AddMessage(EngineLogClass.API, EngineLogStrings.ItemOfTheWrongType(typeof(DateTime), typeof(T), typeof(TimeDataValue).ToString()));
            }
        }

        public override void SetValue(object newValue)
        {
            // T becomes object here, so only the runtime checks above pick the branch.
            SetValue<object>(newValue);
        }

        [XmlIgnore]
        public override Constants.DataValueType DataValueType
        {
            get { return Ixvoto.Constants.DataValueType.Time; }
        }

        /// <summary>
        /// Reads "hh:mm:ss:ddd".
        /// </summary>
        internal override bool TryAssignAsString(string newStringValue)
        {
            // A null string gives zero parts and so fails the count check. For example,
            // "1:02:03:004" gives 3,723,004 ms.
            string[] parts = newStringValue == null ? new string[0] : newStringValue.Split(':');
            int hours, minutes, seconds, milliseconds;
            if (parts.Length != 4 || !int.TryParse(parts[0], out hours) || !int.TryParse(parts[1], out minutes)
                || !int.TryParse(parts[2], out seconds) || !int.TryParse(parts[3], out milliseconds))
            {
                return false;
            }
            Milliseconds = (uint)new TimeSpan(0, hours, minutes, seconds, milliseconds).TotalMilliseconds;
            return true;
        }

        internal override int BinaryRepresentationLength
        {
            get { return SIZE; }
        }

        internal override bool? AsBoolean
        {
            // Midnight (zero milliseconds) reads as false.
            get { return Milliseconds.HasValue ? Milliseconds.Value != 0 : (bool?)null; }
        }

        internal override byte? AsByte
        {
            get { return null; }
        }

        protected override byte[] SpecializedNot(byte[] rawBytes)
        {
            return OperationDoesNotApplyToThisType<byte[]>();
        }

        protected override byte[] SpecializedNegate(byte[] rawBytes)
        {
            return OperationDoesNotApplyToThisType<byte[]>();
        }

        protected override bool SpecializedEqualsValue(DataValue item)
        {
            TimeDataValue other = item as TimeDataValue;
            // Comparing nullable values treats two empty values as equal.
            return other != null && other.Milliseconds == Milliseconds;
        }

        protected override bool SpecializedGreaterThan(DataValue item)
        {
            TimeDataValue other = item as TimeDataValue;
            // If either side is empty, the lifted comparison gives false.
            return other != null && Milliseconds > other.Milliseconds;
        }

        protected override bool SpecializedLessThan(DataValue item)
        {
            TimeDataValue other = item as TimeDataValue;
            return other != null && Milliseconds < other.Milliseconds;
        }

        protected override DataValue SpecializedEmptyClone()
        {
            return new TimeDataValue();
        }

        protected override object SpecializedGetValue<T>()
        {
            // Any requested type other than DateTime gives null.
            if (typeof(T) != typeof(DateTime) || !Milliseconds.HasValue)
            {
                return null;
            }
            // For example, 3,723,004 ms gives 01:02:03.004 on DateTime.MinValue's day.
            return DateTime.MinValue.AddMilliseconds(Milliseconds.Value);
        }
    }
}
