using System;

namespace Ixvoto
{
    /// <summary>
    /// Time-of-day value, from midnight up to <see cref="LastMillisecond"/>; the date part of what
    /// it is built from is dropped. The default value is midnight.
    /// </summary>
    public struct Time
    {
        private readonly TimeSpan _sinceMidnight;

        /// <summary>
        /// 23:59:59.999, the latest time of day.
        /// </summary>
        public static readonly Time LastMillisecond = new Time(TimeSpan.FromDays(1) - TimeSpan.FromMilliseconds(1));

        public Time(DateTime dateTime)
        {
            _sinceMidnight = dateTime.TimeOfDay;
        }

        /// <summary>
        /// Throws when the span is negative or reaches a whole day.
        /// </summary>
        public Time(TimeSpan sinceMidnight)
        {
            if (sinceMidnight < TimeSpan.Zero || sinceMidnight >= TimeSpan.FromDays(1))
                throw new ArgumentOutOfRangeException("sinceMidnight", sinceMidnight, "A time of day lies between 00:00 and 24:00.");
            _sinceMidnight = sinceMidnight;
        }

        /// <summary>
        /// The time elapsed since midnight.
        /// </summary>
        public TimeSpan AsTimeSpan
        {
            get { return _sinceMidnight; }
        }

        public override string ToString()
        {
            return _sinceMidnight.ToString();
        }
    }
}
