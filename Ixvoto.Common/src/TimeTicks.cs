using System;

namespace Ixvoto.Common
{
    /// <summary>
    /// A moment read from the machine's tick counter; the difference of two moments is in milliseconds.
    /// </summary>
    public sealed class TimeTicks
    {
        private readonly long _milliseconds;

        private TimeTicks(long milliseconds)
        {
            _milliseconds = milliseconds;
        }

        /// <summary>
        /// The current moment.
        /// </summary>
        public static TimeTicks Now
        {
            get { return new TimeTicks(DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond); }
        }

        /// <summary>
        /// Milliseconds elapsed from <paramref name="earlier"/> to <paramref name="later"/>.
        /// </summary>
        public static uint operator -(TimeTicks later, TimeTicks earlier)
        {
            return (uint)(later._milliseconds - earlier._milliseconds);
        }
    }
}
