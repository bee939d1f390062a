namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Columns of the write sheet read by <see cref="WriteProcessor"/>.
    /// </summary>
    public static class ColumnIndexMap
    {
        public const string Id = "ID";
        public const string Tag = "TAG";
        public const string ValueBuildingProgram = "VALUE_BUILDING_PROGRAM";
    }
}
