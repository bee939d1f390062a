namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Fixed condition texts the processors parse with the RPN condition builder.
    /// </summary>
    public static class ConstantsParser
    {
        /// <summary>
        /// True while the RTC functionality is enabled on the device.
        /// </summary>
        public const string FUNCTIONALITY_ENABLEMENT_VARIABLE = "EXISTS(FUNCTIONALITY_ENABLEMENT)";
    }
}
