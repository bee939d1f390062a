namespace Ixvoto.Constants
{
    /// <summary>
    /// resource constants
    /// </summary>
    /// <remarks>
    /// For a missing resource value we have NO_LINK value (-99999),
    /// for a probe error value we should have an interval: sometimes we have -3333 or -4666
    /// etc.
    /// For an unexpected value the value is -77777.
    /// </remarks>
    public static class ResourceConstants
    {
        /// <summary>
        /// Means no value could be read from the link.
        /// </summary>
        public const int RESOURCE_NOLINK_VALUE = -99999;
        /// <summary>
        /// Probe errors are any value from -4666 to -3000 inclusive, so -3333 counts as a probe
        /// error; test the range, not a single value.
        /// </summary>
        public const int RESOURCE_PROBE_ERROR_VALUE_MIN = -4666;
        public const int RESOURCE_PROBE_ERROR_VALUE_MAX = -3000;
        /// <summary>
        /// Far outside the probe error range, so the three cases never overlap.
        /// </summary>
        public const int RESOURCE_UNEXPECTED_VALUE = -77777;
    }
}
