namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// The form column of the write sheet and the value that marks an enhanced write.
    /// </summary>
    public static class P0435FieldsWrite
    {
        public const string Form = "FORM";
        public const string FormEnhanced = "ENHANCED";
    }
}
