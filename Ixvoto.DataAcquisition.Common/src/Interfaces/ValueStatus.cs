using System;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// NotInitialized is zero, so test it by equality; HasFlag with zero is always true.
    /// </summary>
    [Flags]
    public enum ValueStatus
    {
        NotInitialized = 0x00000000,

        Initialized = 0x00000001,

        ErrorConditionOn = 0x00000002,

        ErrorConditionMissing = 0x00000004,

        /// <summary>
        /// The value was read again since it was last taken.
        /// </summary>
        HasBeenRefreshed = 0x00000008,

        // Name the engine's callers use for a value that was set.
        Good = Initialized
    }
}
