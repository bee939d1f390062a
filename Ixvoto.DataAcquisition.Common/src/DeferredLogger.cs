using Ixvoto.Common;

namespace Ixvoto.DataAcquisition.Common
{
    /// <summary>
    /// Messages arriving inside the cap after a report are dropped, not queued. One timer per
    /// instance is shared by every log class passed in.
    /// </summary>
    public class DeferredLogger
    {
        private const uint DEFAULT_REPORT_TIME_CAP = 600000; // 10 minutes in milliseconds
        private TimeTicks _LastReport = null;
        private uint _ReportTimeCap = 0;

        // ---------- CTORS

        public DeferredLogger()
            : this(DEFAULT_REPORT_TIME_CAP)
        {
        }

        public DeferredLogger(uint milliseconds)
        {
            ReportTimeCap = milliseconds;
        }

        // ---------- METHODS

        /// <summary>
        /// Adds a message reporting it as an Engine Log Entry only if enough time has passed since the last log of the same type.
        /// </summary>
        /// <param name="logClass">The EngineLogClass of the message.</param>
        /// <param name="messages">The messages of the message.</param>
        public void AddMessage(EngineLogClass logClass, params string[] messages)
        {
            TimeTicks now = TimeTicks.Now;
            uint elapsed = 0;
            // With no earlier report, elapsed is set one past the cap so the first message gets
            // through.
            if (LastReport == null)
                elapsed = ReportTimeCap + 1;
            else
                elapsed = now - LastReport;
            if (elapsed > ReportTimeCap)
            {
                // Each logged message is followed by a warning naming the deferral time, so the
                // log shows that later repeats were held back.
                EngineLog.AddMessage(logClass, messages);
                // log the throttling of the message
                EngineLog.AddMessage
                (
                    logClass | EngineLogClass.WARNING,
                    "Next one will be deferred by " + ReportTimeCap.ToString() + " ms"
                );
                // The timer restarts only when a message is actually logged, so suppressed calls
                // do not extend the quiet period.
                LastReport = now;
            }
        }

        // ---------- PROPERTIES

        private TimeTicks LastReport { get { return _LastReport; } set { _LastReport = value; } }
        private uint ReportTimeCap { get { return _ReportTimeCap; } set { _ReportTimeCap = value; } }
    }
}
