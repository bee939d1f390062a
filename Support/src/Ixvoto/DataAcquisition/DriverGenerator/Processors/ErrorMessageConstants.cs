/*
 * Holds fixed message texts as compile-time constants, ordered alphabetically by name. The texts
 * that contain {0} are composite format strings and need one argument; the rest are used as they
 * stand. Because they are const, each value is copied into every assembly that reads it at build
 * time, so a changed text reaches those assemblies only after they are rebuilt.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Messages of the errors and warnings raised by <see cref="CommonProcessors"/>.
    /// </summary>
    public static class ErrorMessageConstants
    {
        public const string CANT_CONVERT_UNSIGNED_VALUE = "The value can't be converted to an unsigned number";
        /// <summary>
        /// The slot takes the type whose value failed to convert; formatting this text with
        /// string.Format and no argument throws FormatException.
        /// </summary>
        public const string CANT_CONVERT_VALUE_CONTACT_DEVELOPMENT = "The value can't be converted (type {0}): contact development";
        public const string CANT_SPLIT_EACH_VALID_PAIR_BY_SEMILCOLON = "Each value pair must be separated by a semicolon";
        public const string CONVERT_CORRECT_FORMAT_VALUE = "The value is not in the correct format";
        public const string ERROR_ENABLE_DISABLE_SYNTAX_NOT_CORRECT = "Enable/disable syntax not correct: {0}";
        public const string ERROR_EXCEL_COULDNT_BUILD_UNAMBIGOS_MP_LABEL = "Couldn't build an unambiguous menu parameter label: {0}";
        public const string ERROR_KEY_OF_DICTIONARY_INCORRECT = "The dictionary key is not correct: {0}";
        public const string ERROR_TYPECODE_IS_AMBIGOUS = "The type code is ambiguous: {0}";
        public const string ERROR_TYPECODE_SYNTAX_NOT_CORRECT = "Type code syntax not correct: {0}";
        public const string INCOMPATIBLE_NUMERIC_VALUE = "Incompatible numeric value";
        /// <summary>
        /// If it is shown without formatting, the text keeps its literal {0}.
        /// </summary>
        public const string INTERNAL_ERROR = "Internal error {0}";
        public const string KEY_IS_NOT_IN_TRANSLATION = "The key is not in the translation dictionary: {0}";
        public const string MAKE_SURE_CHARACTER_SEPARATOR_IS_VALID = "Make sure the separator character is valid: {0}";
        public const string MASK_IS_ONLY_CONSTITUED_BY_ONE_VALUE = "A mask is made of one value only";
        public const string MENU_PARAMETER_LABEL_NOT_FOUND = "Menu parameter label not found";
        public const string RAW_VALUE_TRANSLATION_CANT_WORK_WITH_THIS_TP = "Raw value translation can't work with this type";
        public const string REVERSE_AND_SPECIALREVERSE_NOT_SIMULTANEOUS = "REV and SPECIALREV can't be used together";
        public const string SPECIFICATION_DESCRIPTION_CANT_BE_NULL = "The specification description can't be empty";
        /// <summary>
        /// Takes the repeated value, for example 7 gives "Duplicate value: 7".
        /// </summary>
        public const string THERE_IS_DUPLICATE_VALUE = "Duplicate value: {0}";
        public const string THIS_INSTANCE_DIDNOT_PROCESS = "this instance was not processed";
        public const string VALUE_RANGES_SYNTAX_NOT_CORRECT = "Value ranges syntax not correct";
        public const string WARNING_YOUR_COLUMN_DONT_EXIST = "The column doesn't exist";
    }
}
