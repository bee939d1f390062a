namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Column names and separators of the parameter sheets read by <see cref="CommonProcessors"/>.
    /// </summary>
    public static class ExcelSheetConstants
    {
        public const string COLUMN_MENU_PARAMETER = "MENU_PARAMETER";
        public const string COLUMN_HMI_EXPORT_VALUTRANSLATE = "HMI_EXPORT_VALUETRANSLATE";
        public const string COLON = ":";
        public const string PIPE = "|";
    }
}
