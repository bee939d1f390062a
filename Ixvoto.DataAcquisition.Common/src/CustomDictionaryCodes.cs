
namespace Ixvoto.DataAcquisition.Common
{
    /// <summary>
    /// Encapsulates the all <seealso cref="CustomDictionary" />codes required by  the Data Acquisition
    /// </summary>
    public static class CustomDictionaryCodes
    {
        #region Public members
        /// <summary>
        /// The boolean resource measurement unit verbosity code
        /// </summary>
        public const string BOOLEAN_RESOURCE_MEASUREMENT_UNIT = "VMU00021";

        /// <summary>
        /// The update clock command verbosity code.
        /// </summary>
        public const string UPDATE_CLOCK_COMMAND = "FNC00016";
        #endregion Public members
    }
}
