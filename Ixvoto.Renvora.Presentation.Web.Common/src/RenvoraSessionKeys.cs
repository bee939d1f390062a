namespace Ixvoto.Renvora.Presentation.Web.Common
{
    /// <summary>
    /// Session keys the Renvora pages and their controls share.
    /// </summary>
    public static class RenvoraSessionKeys
    {
        /// <summary>
        /// The HistoricalDataSource of the chart shown (UC_PlantView reads its profile).
        /// </summary>
        public const string HistoricalData = "HistoricalData";

        /// <summary>
        /// The plant's devices and resources (UC_PlantView lists them).
        /// </summary>
        public const string PlantConfigurationResources = "PlantConfigurationResources";
    }
}
