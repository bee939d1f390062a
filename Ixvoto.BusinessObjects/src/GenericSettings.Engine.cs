using Ixvoto.BusinessObjects.Settings.GenericSettings;
using Ixvoto.Common;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Settings of the data-acquisition engine.
    /// </summary>
    public static partial class GenericSettings
    {
        #region data-acquisition engine
        /// <summary>
        /// Extension of the compiled driver files the engine loads from its drivers folder.
        /// </summary>
        public static readonly GenericSetting<string> DriverFileNameExtension = new GenericSetting<string>("DriverFileNameExtension", ".drv", FromString.String);

        /// <summary>
        /// Text in the file name of the drivers that serve the algorithms interface only.
        /// </summary>
        public static readonly GenericSetting<string> AlgorithmsDriversIdentifier = new GenericSetting<string>("AlgorithmsDriversIdentifier", "Algorithms", FromString.String);

        /// <summary>
        /// Id of the network interface the algorithm drivers serve; -1 for none.
        /// </summary>
        public static readonly GenericSetting<int> AlgorithmsInterfaceIdentifier = new GenericSetting<int>("AlgorithmsInterfaceIdentifier", -1, FromString.Int32);

        /// <summary>
        /// True to have the engine reload the algorithm drivers from its folder on the next use.
        /// </summary>
        public static readonly GenericSetting<bool> AlgorithmsDriversReloading = new GenericSetting<bool>("AlgorithmsDriversReloading", false, FromString.Boolean);

        /// <summary>
        /// Largest buffer, in bytes, the engine uses towards a device; 0 or less for no limit.
        /// </summary>
        public static readonly GenericSetting<int> DeviceBufferUpperBound = new GenericSetting<int>("DeviceBufferUpperBound", 0, FromString.Int32);
        #endregion
    }
}
