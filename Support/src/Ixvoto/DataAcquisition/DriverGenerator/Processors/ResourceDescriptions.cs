namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Sheet names of the legacy resource processors.
    /// </summary>
    public static class ResourceDescriptions
    {
        public const string LegacyResAssignSheetName = "RESOURCES";
    }
}
