namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Column names and markers of the parameter-manager sheet read by <see cref="MapStructureProcessor"/>.
    /// </summary>
    public static class ExcelResources
    {
        public const string START_REGEX_INDEXES = "INDEX";
        public const string MAP_COLUMN = "MAP";
        public const string MAP_ITEM_PREFIX = "M";
        public const string NAME_COLUMN = "NAME";
        public const string VISIBILITY_OF_COLUMN = "VISIBILITY_OF";
        public const string RPN_FAKE_PARAMETER = "RPN";
    }
}
