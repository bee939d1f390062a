using System;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Describes DataAcquisitionDevice detection list.
    /// </summary>
    [FlagsAttribute]
    public enum DetectionInfo
    {
        /// <summary>
        /// Detection is not available
        /// </summary>
        NotAvailable = 0,

        /// <summary>
        /// detection errors
        /// </summary>
        DetectionErrors = 0x01,

        /// <summary>
        /// detection is okay
        /// </summary>
        DetectionOK = 0x02,

        // Names the engine's callers use for the values above.
        NotTried = NotAvailable,
        Failed = DetectionErrors,
        Ok = DetectionOK
    }
}
