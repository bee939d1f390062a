namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Sheet and columns read by <see cref="RTCProcessor"/>.
    /// </summary>
    public static class DataModelConstants
    {
        public const string SHEET_WRITE = "WRITE";
        public const string COLUMN_WIRE_DSP_ID = "ID";
        public const string FUNCTION_GROUP = "FUNCTION_GROUP";
    }
}
