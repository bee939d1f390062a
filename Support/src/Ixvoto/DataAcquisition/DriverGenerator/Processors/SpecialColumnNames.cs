namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Columns of the permission sheet read by <see cref="ParamPermissionProcessor"/>.
    /// </summary>
    public static class SpecialColumnNames
    {
        public const string PARAMETER_LABEL = "PARAMETER_LABEL";
    }
}
