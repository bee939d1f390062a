/*
 * Represents a calendar day as a DateTime truncated to midnight, so comparisons, equality and the
 * hash ignore the time of day. Day arithmetic and the ++/-- operators build new values from
 * Midnight. The Year, Month and Day setters and NextMonth instead change the wrapped value in
 * place. Because Date is a struct, those changes affect only the copy being modified.
 */
using System;
using System.Linq;

namespace Ixvoto.Scheduler {
    public struct Date : IEquatable<Date>, IComparable<Date> {
        DateTime _baseDateTime;

        /// <summary>
        /// The conversion drops the time part, so 2021-01-05 18:30 becomes 2021-01-05.
        /// </summary>
        public static implicit operator Date(DateTime from) {
            return new Date(from);
        }

        #region Operators for Date +/- number

        public static Date operator ++(Date x) {
            return x + 1;
        }

        public static Date operator --(Date x) {
            return x - 1;
        }

        public static Date operator +(Date x, int days) {
            return new Date(x.Midnight.AddDays(days));
        }

        public static Date operator -(Date x, int days) {
            return new Date(x.Midnight.AddDays(-days));
        }

        #endregion

        #region Operators for Date comparison
        public static bool operator ==(Date a, Date b) {
            return a.CompareTo(b) == 0;
        }

        public static bool operator !=(Date a, Date b) {
            return a.CompareTo(b) != 0;
        }

        public static bool operator >(Date a, Date b) {
            return a.CompareTo(b) > 0;
        }

        public static bool operator >=(Date a, Date b) {
            return a.CompareTo(b) >= 0;
        }


        public static bool operator <(Date a, Date b) {
            return a.CompareTo(b) < 0;
        }

        public static bool operator <=(Date a, Date b) {
            return a.CompareTo(b) <= 0;
        }
        #endregion

        /// <summary>
        /// Taking date.Date keeps _baseDateTime at a zero time of day, which Equals and CompareTo
        /// rely on.
        /// </summary>
        public Date(DateTime date) {
            this._baseDateTime = date.Date;
        }

        public Date(int year, int month, int day) : this(new DateTime(year, month, day)) { }

        public int Year {
            get {
                return this._baseDateTime.Year;
            }
            // Each setter rebuilds the DateTime from the other two parts. A change that gives an
            // impossible date, such as Month = 2 while Day is 31, throws
            // ArgumentOutOfRangeException and leaves the value unchanged.
            set {
                this._baseDateTime = new DateTime(value, this.Month, this.Day);
            }
        }

        public int Month {
            get {
                return this._baseDateTime.Month;
            }
            set {
                this._baseDateTime = new DateTime(this.Year, value, this.Day);
            }
        }

        public int Day {
            get {
                return this._baseDateTime.Day;
            }
            set {
                this._baseDateTime = new DateTime(this.Year, this.Month, value);
            }
        }

        public DateTime Midnight {
            get { return this._baseDateTime; }
        }

        /// <summary>
        /// AddMonths clamps to the last valid day, so 31 January moves to 28 or 29 February, and
        /// later calls keep the clamped day.
        /// </summary>
        public void NextMonth() {
            this._baseDateTime = this._baseDateTime.AddMonths(1);
        }

        public override bool Equals(object obj) {
            return obj is Date && this.Equals((Date)obj);
        }

        public override int GetHashCode() {
            // Day and Month both stay below 255, so distinct dates give distinct hashes. For
            // example, 2021-03-05 gives 5 + 765 + 2021 * 65025 = 131416295.
            return (this.Day) + (this.Month * 255) + (this.Year * 255 * 255);
        }

        public override string ToString() {
            return this._baseDateTime.ToString();
        }

        public int CompareTo(Date other) {
            return this.Midnight.CompareTo(other.Midnight);
        }

        public bool Equals(Date other) {
            return this.Midnight.Equals(other.Midnight);
        }

    }
}
