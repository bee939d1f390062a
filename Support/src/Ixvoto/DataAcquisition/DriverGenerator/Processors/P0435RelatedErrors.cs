namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Messages about the workbook as a whole.
    /// </summary>
    public static class P0435RelatedErrors
    {
        public const string InvalidP0435File = "Not a valid P0435 workbook: {0}";
    }
}
