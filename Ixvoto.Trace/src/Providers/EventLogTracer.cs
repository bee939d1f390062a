using System;
using System.Diagnostics;

namespace Ixvoto.Trace.Providers
{
    /// <summary>
    /// Writes trace messages as entries of an event log, under the given log and source names.
    /// </summary>
    public class EventLogTracer
    {
        #region Class Fields

        private readonly string _logName;
        private readonly string _source;

        #endregion
        #region Constructor

        public EventLogTracer(string logName, string source)
        {
            _logName = logName;
            _source = source;
        }

        #endregion
        #region Functions

        /// <summary>
        /// Writes one entry: errors as Error, warnings as Warning, the rest as Information. A log
        /// that cannot be written does not stop the caller.
        /// </summary>
        public void Trace(TraceLevel level, string message)
        {
            EventLogEntryType type = level == TraceLevel.Error ? EventLogEntryType.Error
                : level == TraceLevel.Warning ? EventLogEntryType.Warning : EventLogEntryType.Information;
            try
            {
                if (!EventLog.SourceExists(_source))
                {
                    EventLog.CreateEventSource(_source, _logName);
                }
                EventLog.WriteEntry(_source, message, type);
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
