namespace Ixvoto.DataAcquisition.DriverGenerator.Common
{
    /// <summary>
    /// Utility class containing constants for column names in the documents included with the drivers themselves.
    /// </summary>
    public static partial class DIZIONARIO2ColumnNames
    {
        /// <summary>
        /// Sheet name for the web adapter. This sheet also has a 
        /// special required structure, unlike the others.
        /// </summary>
        public const string WEB_ADAPTER_SHEET = "WEBADAPTER";
    }
}
