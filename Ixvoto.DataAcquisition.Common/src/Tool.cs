using System;

namespace Ixvoto.DataAcquisition.Common
{
    /// <summary>
    /// Enum for Tools
    /// </summary>
    [FlagsAttribute]
    public enum Tool : int
    {
        /// <summary>
        /// No tools are supported
        /// </summary>
        None = 0,

        /// <summary>
        /// Renvora is supported
        /// </summary>
        Renvora = 1,

        /// <summary>
        /// NewRenvora is supported
        /// </summary>
        NewRenvoraCompact = 2,

        /// <summary>
        /// Mgracq integration
        /// </summary>
        DeviceManager = 4,

        /// <summary>
        /// Web adapter integration
        /// </summary>
        WebAdapter = 8,

        /// <summary>
        /// Future tools
        /// </summary>
        FutureTools = ~(0 | 1 | 2 | 4 | 8),


        // ---------------------------------- Combination of the tools

        /// <summary>
        /// Renvora and New Renvora only
        /// </summary>
        RenvoraFamily = 1 | 2,

        /// <summary>
        /// All supported tools
        /// </summary>
        AllExisting = 1 | 2 | 4 | 8,

        /// <summary>
        /// All possible tools (even unknown ones)
        /// </summary>
        All = ~None,

        // The drivers library serves every tool.
        Librarian = All,

        // Names the driver generator uses: the acquisition server is the Renvora service; the three
        // tools a workbook row can be excluded from take bits of the future tools.
        DataAcquisitionServer = Renvora,
        FactoryTalkResourceMonitor = 16,
        DataSurveyor = 32,
        AlarmPreviewer = 64
    }
}
