
namespace Ixvoto.DataAcquisition.Common
{
    /// <summary>
    /// Encapsulates the all <seealso cref="CustomDictionary" />codes required by  the Data Acquisition
    /// </summary>
    public static class DictionaryKeys
    {

        #region Public member
        /// <summary>
        /// The default parameter group id.
        /// </summary>
        public const string DEFAULT_PARAMETER_GROUP = PARAMETER_GROUP_ALPHA_PART + "00000";

        /// <summary>
        /// The key length
        /// </summary>
        public const int KEY_LENGTH = ALPHA_PART_LENGTH + DECIMAL_PART_LENGTH;

        /// <summary>
        /// The decimal part length
        /// </summary>
        public const int DECIMAL_PART_LENGTH = 5;

        /// <summary>
        /// The alpha part length
        /// </summary>
        public const int ALPHA_PART_LENGTH = 3;

        /// <summary>
        /// The parameter group alpha part
        /// </summary>
        public const string PARAMETER_GROUP_ALPHA_PART = "PGR";

        #endregion Public member
    }
}
