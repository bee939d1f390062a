/*
 * Groups constant sheet and column names, keywords of the error-condition syntax and message
 * texts. Messages with {0} take one format argument; the others are used as they stand.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Sheet and column names, condition keywords and messages of the resource processors.
    /// </summary>
    public static class P0435TranslatorResources
    {
        #region Workbook names
        public const string MODBUS_COMMAND = "MODBUS_COMMAND";
        public const string COLUMN_4_LOOKUP = "LOOKUP";
        #endregion

        #region Error condition keywords
        /// <summary>
        /// The opening keyword ends in a parenthesis that the END constant closes, so changing one
        /// without the other breaks their pairing. ISTRUE and FROM are further words of the same
        /// condition syntax.
        /// </summary>
        public const string P0435_P0435_ERROR_CONDITION_BEGIN = "LABEL(";
        public const string P0435_ERROR_CONDITION_END = ")";
        public const string P0435_ERROR_CONDITION_ISTRUE = "ISTRUE";
        public const string P0435_ERROR_CONDITION_FROM = "FROM";
        #endregion

        #region Messages
        public const string DEFINIITION_ERROR = "Definition error";
        /// <summary>
        /// The slot takes what the resource was to be defined in terms of, for example "X" gives
        /// "Not possible to create a resource in terms of X".
        /// </summary>
        public const string ERROR_NOT_POSSIBLE_TO_CREATE_A_RESOURCE_IN_TERMS_OF = "Not possible to create a resource in terms of {0}";
        public const string ERROR_RESOURCE_CATEGORY_CHAR_NOT_ACCEPTED = "Resource category character not accepted: {0}";
        public const string ERROR_RESOURCE_ERROR_CONDITION_COLUMN = "Invalid text in the error condition column: {0}";
        public const string ERROR_RESOURCE_ID_NOT_FOUND = "Resource id not found";
        public const string ERROR_RESOURCE_MEASUREMENT_UNIT_CONDITION_COLUMN_TEXT = "Invalid text in the measurement unit condition column: {0}";
        public const string RESOURCE_DUPLICATE_KEY_ERROR = "Duplicate resource key: {0}";
        public const string UNKNOWN_PROTOCOL_VERSION = "Unknown protocol version: {0}";
        public const string UNSUPPORTED_DATAVALUE_TYPE = "Unsupported data value type";
        public const string WARNING_RESOURCE_V_LOOKUP_COLUMN_TEXT_EMPTY = "The lookup column is empty";
        #endregion
    }
}
