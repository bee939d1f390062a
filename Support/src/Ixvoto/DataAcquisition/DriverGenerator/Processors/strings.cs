namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Numbered messages of <see cref="ParamPermissionProcessor"/>.
    /// </summary>
    public static class strings
    {
        public const string ERROR_015 = "Parameter not found: {0}";
        public const string ERROR_084 = "Unknown DAM category: {0}";
    }
}
