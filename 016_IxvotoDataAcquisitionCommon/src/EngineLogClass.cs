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
        All = Error | Warning | Communication | Exception | MissingCoding | Driver | File | MultiThreading | Timings | TODO | SensibleInfo
    }
}
