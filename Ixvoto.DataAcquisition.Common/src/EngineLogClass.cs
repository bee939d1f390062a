using System;

namespace Ixvoto.DataAcquisition.Common
{
    /// <summary>
    /// Enum describing all classes of logs
    /// </summary>
    [Flags]
    public enum EngineLogClass
    {
        /// <summary>
        /// No messages are logged
        /// </summary>
        None = 0x00000000,

        /// <summary>
        /// Error messages from the Engine
        /// </summary>
        Error = 0x00000001,

        /// <summary>
        /// Warning messages from the Engine
        /// </summary>
        Warning = 0x00000002,

        WARNING = Warning,

        /// <summary>
        /// Communication logs - i.e. request and responses sent over the network
        /// </summary>
        Communication = 0x00000020,

        /// <summary>
        /// Exceptions thrown / caught in the DAM
        /// </summary>
        Exception = 0x00000040,

        /// <summary>
        /// Logs messages about possible missing coding
        /// </summary>
        MissingCoding = 0x00000080,

        /// <summary>
        /// Log traces on driver operations
        /// </summary>
        Driver = 0x00000100,

        /// <summary>
        /// File logs in the DAM
        /// </summary>
        File = 0x00000200,

        /// <summary>
        /// Multi-threading logs
        /// </summary>
        MultiThreading = 0x00000400,


        /// <summary>
        /// Timings. Set to true to receive every 10 received packets, useful to debug  timing issue
        /// </summary>
        Timings = 0x00008000,

        /// <summary>
        /// Messages that cannot be completed due to missing fields
        /// </summary>
        TODO = 0x00010000,

        /// <summary>
        /// Messages to be traced for Tech Support only. They remain here due to customer experience
        /// </summary>
        SensibleInfo = 0x00020000,

        /// <summary>
        /// The all.
        /// </summary>
        // Names the engine's callers use for the classes above.
        Info = SensibleInfo,
        Information = SensibleInfo,
        _X_SUCCESS = SensibleInfo,
        Success = SensibleInfo,
        Failure = Error,
        KnowledgeBase = Driver,
        Debug = None,
        Formatted = None,
        MajorError = Error,
        ProgrammingError = Error,
        ConfigurationError = Error,
        ERROR_BINARIZATION = Error,
        _X_CRITICAL_ERROR = Error,
        Exceptions = Exception,
        _X_QUESTION = Warning,
        _X_REJECTED_DATAGRAM = Warning,
        CustomPatternUnsupported = Warning,
        API = Communication,
        NetworkEvent = Communication,
        RemoteOpCode = Communication,
        MessageAndValues = Communication,
        _X_CAN_FRAMES = Communication,
        _X_W_XPORT = Communication,
        _X_UDP_STATISTICS_ONLY = Communication,
        Device = Driver,
        RVDImages = Driver,
        BinarizationStep = Driver,
        STRUCTURE = Driver,

        All = Error | Warning | Communication | Exception | MissingCoding | Driver | File | MultiThreading | Timings | TODO | SensibleInfo
    }
}
