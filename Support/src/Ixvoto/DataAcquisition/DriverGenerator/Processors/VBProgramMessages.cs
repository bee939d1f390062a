namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Messages of the value-building program checks of <see cref="WriteProcessor"/>.
    /// </summary>
    public static class VBProgramMessages
    {
        public const string VBP_SYNTAX_ERROR = "Syntax error in the value building program: {0}";
        public const string VBP_RESOURCE_ALREADY_REFERENCED = "Resource already referenced by the value building program: {0}";
        public const string VBP_OUTPUT_VARIABLE_INTEGRITY_ERROR = "Value building program output variable missing: V{0}";
    }
}
