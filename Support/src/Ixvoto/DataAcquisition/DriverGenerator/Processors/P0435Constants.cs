namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Cell values of the default-value sheet.
    /// </summary>
    public static class P0435Constants
    {
        public const string TRUE_VALUE = "1";
        public const string UNKNOWN_DATA_VALUE = "?";
    }
}
