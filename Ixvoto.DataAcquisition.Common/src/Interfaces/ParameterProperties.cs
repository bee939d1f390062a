using System;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Describes parameter capabilities.
    /// </summary>
    [FlagsAttribute]
    public enum ParameterProperties
    {
        /// <summary>
        /// Determines whether [is readable].
        /// </summary>
        IsReadable = 0x01,

        /// <summary>
        /// Determines whether [is writeable].
        /// </summary>
        IsWriteable = 0x02,

        /// <summary>
        /// Determines whether [is an address].
        /// </summary>
        IsAddress = 0x04,

        /// <summary>
        /// Determines whether [is a password].
        /// </summary>
        IsPassword = 0x08,

        /// <summary>
        /// Determines whether [all the properties are set].
        /// </summary>
        All = 0x0F,

        // Names the engine's callers use for the flags above.
        Readable = IsReadable,
        Writable = IsWriteable
    }
}
