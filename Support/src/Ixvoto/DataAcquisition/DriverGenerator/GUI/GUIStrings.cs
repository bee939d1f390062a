namespace Ixvoto.DataAcquisition.DriverGenerator.GUI
{
    /// <summary>
    /// Short status texts shown in the GUI for the mask number.
    /// </summary>
    public static class GUIStrings
    {
        /// <summary>
        /// No mask number detected
        /// </summary>
        public const string F0_NO_MASK_NUMBER_DETECTED = "No mask number detected";

        /// <summary>
        /// MSK:{0}
        /// </summary>
        public const string F1_MASK_NUMBER_DETECTED = "MSK:{0}";
    }
}
