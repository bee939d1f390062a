namespace Ixvoto.Trace
{
    /// <summary>
    /// This enumerator describes all the trace levels available for tracing information.
    /// </summary>
    public enum TraceLevel : int
    {
        /// <summary>
        /// The trace is intended to contain unusual or unexpected conditions such as resource shortages.
        /// </summary>
        Error = 0,

        /// <summary>
        /// The trace is intended to contain application progress information that is not a hot spot.
        /// </summary>
        Warning,

        /// <summary>
        /// The trace is intended to contain informational messages. 
        /// This is the default trace level applied when you do not specify a level.
        /// </summary>
        Info,

        /// <summary>
        /// The trace is intended to contain potential hot spot activity that can be very resource intensive.
        /// </summary>
        Verbose,

        // The names that callers use for the four levels above.
        ERROR = Error,
        Critical = Error,
        Fatal = Error,
        FATAL = Error,
        ON = Error,
        RELEASE = Error,
        None = Error,
        WARNING = Warning,
        WARN = Warning,
        Warn = Warning,
        Attention = Warning,
        OFF = Warning,
        Information = Info,
        INFO = Info,
        Default = Info,
        Usage = Info,
        Always = Info,
        VERBOSE = Verbose,
        DEBUG = Verbose,
        Debug = Verbose,
        DATA = Verbose,
        Procedure = Verbose
    }
}
