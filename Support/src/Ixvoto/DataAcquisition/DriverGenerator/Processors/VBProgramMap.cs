namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Names of the value-building program outputs read by <see cref="WriteProcessor"/>.
    /// </summary>
    public static class VBProgramMap
    {
        public const string V0 = "V0";
        public const string VBO_STRING = "VBO";
    }
}
