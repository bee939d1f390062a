namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Patterns used to pick the items of a map group out of the parameter-manager sheet.
    /// </summary>
    public static class ResourceManager
    {
        public const string REGEX_MATCH_EVERYTHING = "(.*)";
    }
}
