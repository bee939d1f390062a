/*
 * Holds report texts for data value checks. Only the two not-found texts carry a {0} slot, which
 * takes the identifier or variable that was looked up.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Messages of <see cref="DataValueBasedDataModelProcessor{T}"/>.
    /// </summary>
    public static class TranslationMetadata
    {
        public const string VALUE_BOOLEAN_LOW_HIGH_NOT_ALLOWED = "Low and high limits are not allowed on a boolean value";
        public const string VALUE_DECIMAL_POSITION_NOT_VALID_DATA = "The decimal position is not valid";
        /// <summary>
        /// Formatted with one argument, so an identifier ABC gives "Identifier not found: ABC".
        /// </summary>
        public const string VALUE_IDENTIFIER_NOT_FOUND_IN_INI = "Identifier not found: {0}";
        public const string VALUE_MEMORY_SUPERCLASS_NOT_SUPPORTED = "Memory superclass not supported";
        public const string VALUE_NO_MEMORY_COORDINATES = "No memory coordinates";
        public const string VALUE_P0435_ERROR_INVALID_FILTER_POSITION_LIMIT = "Invalid filter position limit";
        public const string VALUE_P0435_ERROR_INVALID_STRING_LIMIT = "Invalid string limit";
        public const string VALUE_P0435_VERSION_NOT_SUPPORTED = "P0435 version not supported";
        public const string VALUE_VARIABLE_NOT_FOUND_IN_INI = "Variable not found: {0}";
    }
}
