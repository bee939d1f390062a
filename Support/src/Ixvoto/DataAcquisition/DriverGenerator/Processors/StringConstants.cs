namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Separators and fixed texts <see cref="CommonProcessors"/> composes its outputs with.
    /// </summary>
    public static class StringConstants
    {
        public const string AMPERSAND = "&";
        public const string HYPHEN = "-";
        public const string PIPE = "|";
        public const string ENABLED = "ENABLED";
        // Prefixes of the generated labels of ambiguous menu parameters.
        public const string NLS_AMBIGOUS_ALREADY_ASSIGN = "NLS_";
        public const string BLOCK_AMBIGOUS_ALREADY_ASSIGN = "BLOCK_";
        public const string DISABLED_BY_USER_OR_CONSIDER_BY_TWIDO = "DISABLED({0})";
        public const string DISABLED_AMBIGOUS_TECHNICAL_NLS_ALREADY_CONSIDERED = "DISABLED";
    }
}
