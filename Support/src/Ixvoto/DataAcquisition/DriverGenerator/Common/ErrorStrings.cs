namespace Ixvoto.DataAcquisition.DriverGenerator.Common
{
    /// <summary>
    /// User-facing error messages. The prefix F0, F1 or F2 gives the number of format placeholders
    /// ({0}, {1}) the string expects, so it must be passed that many arguments.
    /// </summary>
    public static class ErrorStrings
    {
        /// <summary>
        /// Item must be a signed int
        /// </summary>
        public const string ITEM_MUST_BE_A_SIGNED_INT = "Item must be a signed int";

        /// <summary>
        /// This is not an unsigned number
        /// </summary>
        public const string UNSIGNED_NUMBER_FORMAT_ERROR = "This is not an unsigned number";

        /// <summary>
        /// Format Error in [{0}]
        /// </summary>
        public const string SPECIALIZED_FORMAT_ERROR = "Format Error in [{0}]";

        /// <summary>
        /// Mask format error. (Reminder: only mask of contigous bits are allowed)
        /// </summary>
        public const string MASK_FORMAT_ERROR = "Mask format error. (Reminder: only mask of contigous bits are allowed)";

        /// <summary>
        /// Missing key [{0}] in dictionary file
        /// </summary>
        public const string MISSING_DICTIONARY_KEY = "Missing key [{0}] in dictionary file";

        /// <summary>
        /// Use of semicolon ';' is forbidden. Use comma ',' instead
        /// </summary>
        public const string USE_OF_SEMICOLON_FORBIDDEN = "Use of semicolon ';' is forbidden. Use comma ',' instead";
        /// <summary>
        /// A signed value was used where an unsigned was expected
        /// </summary>
        public const string SIGNED_INSTEAD_THAN_UNSIGNED = "A signed value was used where an unsigned was expected";

        /// <summary>
        /// Missing referenced parameter
        /// </summary>
        public const string MISSING_REFERENCED_PARAMETER = "Missing referenced parameter";

        /// <summary>
        /// P0435 version is missing (check "INFO" sheet, cell E1)
        /// </summary>
        public const string F0_P0435_VERSION_IS_MISSING = "P0435 version is missing (check \"INFO\" sheet, cell E1";

        /// <summary>
        /// Unsupported P0435 version
        /// </summary>
        public const string F0_UNSUPPORTED_P0435_VERSION = "Unsupported P0435 version";

        /// <summary>
        /// Strings must be accessed through value coordinates.
        /// </summary>
        public const string F0_STRING_MUST_BE_ACCESSED_THROUGH_VALUE_COORDINATES = "Strings must be accessed through value coordinates.";
        /// <summary>
        /// Strings are allowed for DRVOS memory access only
        /// </summary>
        public const string F0_STRING_COORDS_LIMITATION = "Strings are allowed for DRVOS memory access only";

        /// <summary>
        /// Field can't be blank
        /// </summary>
        public const string F0_FIELD_CANT_BE_BLANK = "Field can't be blank";
        /// <summary>
        /// Missing argumnets
        /// </summary>
        public const string F0_MISSING_ARGUMENTS = "Missing argumnets";
        /// <summary>
        /// Unmatched open bracket
        /// </summary>
        public const string F0_UNMATCHED_OPEN_BRACKET = "Unmatched open bracket";
        /// <summary>
        /// Format Error
        /// </summary>
        public const string F0_GENERIC_FORMAT_ERROR = "Format Error";

                /// <summary>
        /// For a Boolean, low limit must be 0, high limit must be 1
        /// </summary>
        public const string F0_BOOLEAN_LIMITS_ERROR = "For a Boolean, low limit must be 0, high limit must be 1";
        /// <summary>
        /// Empty model name not allowed
        /// </summary>
        public const string F0_EMPTY_MODEL_NAME_NOT_ALLOWED = "Empty model name not allowed";
        /// <summary>
        /// Param manager name can't contain spaces
        /// </summary>
        public const string F0_PARAM_MANAGER_NAME_CANT_CONTAIN_SPACES = "Param manager name can't contain spaces";
        /// <summary>
        /// Funcion not supported for this type of data
        /// </summary>
        public const string F0_FUNCTION_NOT_SUPPORTED_FOR_THIS_TYPE_OF_DATA = "Funcion not supported for this type of data";
        /// <summary>
        /// Expression uses operators not allowed in this sheet
        /// </summary>
        public const string F0_EXPRESSION_USES_OPERATORS_NOT_ALLOWED_IN_THIS_SHEET = "Expression uses operators not allowed in this sheet";

        /// <summary>
        /// Invalid field for string. Must be in the form S[x]
        /// </summary>
        public const string F0_INVALID_FILTER_FIELD_FOR_STRING = "Invalid field for string. Must be in the form S[x]";

        /// <summary>
        /// Identification procedure doesn't end with lookup operation
        /// </summary>
        public const string F0_IDENTIFICATION_PROCEDURE_DOESNT_END_WITH_LOOKUP = "Identification procedure doesn't end with lookup operation";

        /// <summary>
        /// Only one memory address per condition is allowed in identification
        /// </summary>
        public const string F0_ONLY_ONE_MEMORY_ADDRESS_PER_CONDITION_IS_ALLOWED_IN_IDENTIFICATION = "Only one memory address per condition is allowed in identification";

        /// <summary>
        /// Error in measurement unit
        /// </summary>
        public const string F0_ERROR_IN_MEASUREMENT_UNIT = "Error in measurement unit";

        /// <summary>
        /// Missing column
        /// </summary>
        public const string F0_MISSING_COLUMN = "Missing column";

        /// <summary>
        /// Missing item
        /// </summary>
        public const string F0_MISSING_ITEM = "Missing item";

        /// <summary>
        /// Inconsistent write condition, expression must contain only the Write(...) or SEND(...) operator
        /// </summary>
        public const string F0_INCONSISTENT_WRITE_CONDITION = "Inconsistent write condition, expression must contain only the Write(...) or SEND(...) operator";

        /// <summary>
        /// Pure numbers are not allowed in conditions.
        /// </summary>
        public const string F0_USE_OF_NUMBERS_NOT_ALLOWED_IN_CONDITIONS = "Pure numbers are not allowed in conditions.";

        /// <summary>
        /// Error in network naming creation due to a previous error
        /// </summary>
        public const string F0_ERROR_IN_NETWORKNAMING_CREATION_DUE_TO_A_PREVIOUS_ERROR = "Error in network naming creation due to a previous error";

        /// <summary>
        /// Error in network naming creation due to no resources in the driver
        /// </summary>
        public const string F0_ERROR_IN_NETWORKNAMING_CREATION_DUE_TO_NO_RESOURCES = "Error in network naming creation due to no resources in the driver";

        /// <summary>
        /// Error in network naming creation due to no parameters in the driver
        /// </summary>
        public const string F0_ERROR_IN_NETWORKNAMING_CREATION_DUE_TO_NO_PARAMETERS = "Error in network naming creation due to no parameters in the driver";

        /// <summary>
        /// Driver is inconsitent due to a previous error
        /// </summary>
        public const string F0_DRIVER_IS_INCONSISTENT_DUE_TO_A_PREVIOUS_ERROR = "Driver is inconsitent due to a previous error";

        /// <summary>
        /// Error Condition contains an error
        /// </summary>
        public const string F0_ERROR_CONDITION_CONTAINS_AN_ERROR = "Error Condition contains an error";

        /// <summary>
        /// Raised when more than 64 parameter groups are defined.
        /// </summary>
        public const string F0_MORE_THAN_64_PARAMETER_GROUPS = "More than 64 parameters groups have been defined";

        /// <summary>
        /// Raised when a resource has neither a description nor a type code to build its id from.
        /// </summary>
        public const string F0_CANT_COMPUTE_RESOURCE_ID = "Can't compute resource id. Description and Type Code are both null";

        /// <summary>
        /// Raised when a description of 40000 or more has no progressive number.
        /// </summary>
        public const string F0_MISSING_PROGRESSIVE = "Missing progressive where a description >= 40000 was used";

        /// <summary>
        /// Raised when some client groups are missing.
        /// </summary>
        public const string F0_MISSING_CLIENT_GROUPS = "Some groups are missing.";

        /// <summary>
        /// Raised when no parameter belongs to the address category.
        /// </summary>
        public const string F0_MISSING_ADDRESS_PARAMETER = "No parameters has the address category";

        /// <summary>
        /// Raised when data is too wide for its memory address.
        /// </summary>
        public const string F0_DATA_DOES_NOT_FIT_INTO_MEMORY_ADDRESS = "Data does not fit into memory address";

        /// <summary>
        /// An RTC item must take exactly 8 bits of memory.
        /// </summary>
        public const string F0_MEMORY_SIZE_OF_AN_RTC_ITEM_MUST_BE_8BITS = "The memory size of an RTC item must be 8 bits";

        /// <summary>
        /// REV and SPECIALREV cannot appear in the same expression.
        /// </summary>
        public const string F0_DONT_MIX_REV_AND_SPECIALREV = "REV and SPECIALREV operators can't be used in the same expression";

        /// <summary>
        /// Duplicate entry [{0}] not allowed
        /// </summary>
        public const string F1_DUPLICATE_ENTRY_NOT_ALLOWED = "Duplicate entry [{0}] not allowed";

        /// <summary>
        /// Auto-generated variable [{0}] was already defined
        /// </summary>
        public const string F1_AUTO_GENERATED_VARIABLE_WAS_ALREADY_DEFINED = "Auto-generated variable [{0}] was already defined";

        /// <summary>
        /// Item [{0}] must be an unsigned int
        /// </summary>
        public const string F1_ITEM_MUST_BE_AN_UNSIGNED_INT = "Item [{0}] must be an unsigned int";
        /// <summary>
        /// Bad parameter group [{0}]. If this is a P04353 Model use only numbers divided by semicolons, otherwise use a dictionary key
        /// </summary>
        public const string F1_BAD_PARAMETER_GROUP = "Bad parameter group [{0}]. If this is a P04353 Model use only numbers divided by semicolons, otherwise use a dictionary key";
        /// <summary>
        /// Unrecognized item [{0}].
        /// </summary>
        public const string F1_UNRECOGNIZED_ITEM = "Unrecognized item [{0}].";
        /// <summary>
        /// Reference to non existing item [{0}]
        /// </summary>
        public const string F1_REFERENCE_TO_NON_EXISTING_ITEM = "Reference to non existing item [{0}]";

        /// <summary>
        /// Cant find a condition column among {0}
        /// </summary>
        public const string F1_CANT_FIND_CONDITION_COLUM_AMONG = "Cant find a condition column among {0}";

        /// <summary>
        /// Unexpected value type [{0}]
        /// </summary>
        public const string F1_UNEXPECTED_VALUE_TYPE = "Unexpected value type [{0}]";
        /// <summary>
        /// Not a valid Type Code [{0}]
        /// </summary>
        public const string F1_NOT_A_VALID_TYPECODE = "Not a valid Type Code [{0}]";
        /// <summary>
        /// Parameter [{0}] is referenced by more than one visibility param.
        /// </summary>
        public const string F1_DUPLICATE_PROTECTION_PARAM = "Parameter [{0}] is referenced by more than one visibility param.";

        /// <summary>
        /// Takes the failing Dam Category text as {0}.
        /// </summary>
        public const string F1_UNRECOGNIZED_ITEM_OR_BAD_REFERENCE_IN_DAM_CATEGORY = "Unrecognized item or bad reference in Dam Category [{0}]";

        /// <summary>
        /// Error in map line [{0}]
        /// </summary>
        public const string F1_ERROR_IN_MAP_LINE = "Error in map line [{0}]";

        /// <summary>
        /// Takes the model as {0}. Raised when default values are missing.
        /// </summary>
        public const string F1_CANT_GENERATE_ACCESS_CLASSES_DUE_TO_A_LACK_OF_DEFAULT_VALUES = "I can't create access classes for model [{0}] due to a lack of default values";

        /// <summary>
        /// Vector [{0}] is incomplete. Alias for [{1}] is missing
        /// </summary>
        public const string F2_INCOMPLETE_VECTOR = "Vector [{0}] is incomplete. Alias for [{1}] is missing";
        /// <summary>
        /// Vector [{0}] has too many parameters
        /// </summary>
        public const string F1_VECTOR_OVERFLOW = "Vector [{0}] has too many parameters";

        /// <summary>
        /// Multiple visibility link between [{0}] and [{1}]
        /// </summary>
        public const string F2_MULTIPLE_VISIBILITY_LINK = "Multiple visibility link between [{0}] and [{1}]";

        /// <summary>
        /// Detection condition must contain at least a field access
        /// </summary>
        public const string F0_DETECTION_CONDITION_MUST_COUNTAIN_AT_LEAST_A_FIELD_ACCESS = "Detection condition must contain at least a field access";

        /// <summary>
        /// A syntax error was detected within this condition/program [{0}]
        /// </summary>
        public const string F1_SYNTAX_ERROR_IN_CONDITION_OR_PROGRAM = "A syntax error was detected within this condition/program [{0}]";


        /// <summary>
        /// At least one XD variable should be provided
        /// </summary>
        public const string F0_AT_LEAST_ONE_XD_VARIABLE_SHOULD_BE_PROVIDED = "At least one XD variable should be provided";

        /// <summary>
        /// You can't use XD as single and as bytes variable
        /// </summary>
        public const string F0_CANT_USE_XD_BOTH_AS_SINGLE_AND_AS_BYTES_VARIABLE = "You can't use XD as single and as bytes variable";
        /// <summary>
        /// Can't mix output and input conditions in write variables
        /// </summary>
        public const string F0_CANT_MIX_OUTPUT_AND_INPUT_CONDITIONS_IN_WRITE_VARIABLES = "Can't mix output and input conditions in write variables";

        /// <summary>
        /// Duplicate output variable not allowed [{0}]
        /// </summary>
        public const string F1_DUPLICATE_OUTPUT_VARIABLE_NOT_ALLOWED = "Duplicate output variable not allowed [{0}]";
        /// <summary>
        /// When XD as bytes is used every index must be defined. One index [{0}] is missing
        /// </summary>
        public const string F1_WHEN_XD_AS_BYTES_IS_USED_EVERY_INDEX_MUST_BE_DEFINED_ONE_IS_MISSING = "When XD as bytes is used every index must be defined. One index [{0}] is missing";

        /// <summary>
        /// Duplicate Dictionary key [{0}]
        /// </summary>
        public const string F1_DUPLICATE_DICTIONARY_KEY = "Duplicate Dictionary key [{0}]";

        /// <summary>
        /// Bad Dictionary Key [{0}].
        /// </summary>
        public const string F1_BAD_DICTIONARY_KEY = "Bad Dictionary Key [{0}].";

        /// <summary>
        /// Visibility Index [{0}] reference an unexixting parameter [{1}].
        /// </summary>
        public const string F1_REFERENCED_PARAMETER_NOTEXISTS = "Visibility Index [{0}] reference an unexixting parameter [{1}].";

        /// <summary>
        /// Missing Sheet [{0}]
        /// </summary>
        public const string MISSING_SHEET = "Missing Sheet [{0}]";

        /// <summary>
        /// Error while saving binary driver file
        /// </summary>
        public const string F0_ERROR_WHILE_SAVING_BINARY_DRIVER_FILE = "Error while saving binary driver file";
        /// <summary>
        /// Error while re-reading driver anagraphics
        /// </summary>
        public const string F0_ERROR_WHILE_RE_READING_DRIVER_ANAGRAPHICS = "Error while re-reading driver anagraphics";
        /// <summary>
        /// Error while re-reaading driver body
        /// </summary>
        public const string F0_ERROR_WHILE_RE_READING_DRIVER_BODY = "Error while re-reaading driver body";
        /// <summary>
        /// Error while saving xml driver file
        /// </summary>
        public const string F0_ERROR_WHILE_SAVING_XML_DRIVER_FILE = "Error while saving xml driver file";

        /// <summary>
        /// Error while reading xml driver file
        /// </summary>
        public const string F0_ERROR_WHILE_READING_XML_DRIVER_FILE = "Error while reading xml driver file";

        /// <summary>
        /// Can't copy driver file
        /// </summary>
        public const string F0_CANT_COPY_DRIVER_FILE = "Can't copy driver file";
        /// <summary>
        /// This [{0}] is not a valid file
        /// </summary>
        public const string F1_NOT_A_VALID_FILE = "This [{0}] is not a valid file";
        /// <summary>
        /// This [{0}] is not a valid filename
        /// </summary>
        public const string F1_NOT_A_VALID_FILENAME = "This [{0}] is not a valid filename";

        /// <summary>
        /// An RVD Image [{0}] is missing
        /// </summary>
        public const string F1_AN_RVD_IMAGE_IS_MISSING = "An RVD Image [{0}] is missing";

        /// <summary>
        /// Not a valid value [{0}] was used as {1}. Must be an unsigned int
        /// </summary>
        public const string INVALID_VALUE_IN_STANDARD_DETECTION_RULE = "Not a valid value [{0}] was used as {1}. Must be an unsigned int";
        
        /// <summary>
        /// This model [{0}] is not present in the mapmaker file
        /// </summary>
        public const string MISSING_REFERENCED_MODEL_IN_MAPMAKER = "This model [{0}] is not present in the mapmaker file";

        /// <summary>
        /// Access class values must be between 0 an 255
        /// </summary>
        public const string ACCESS_CLASS_OUT_OF_BOUNDS = "Access class values must be between 0 an 255";

        /// <summary>
        /// Access class is not computable for model {0} and parameter {1}
        /// </summary>
        public const string F2_ACCESS_CLASS_IS_NOT_COMPUTABLE_FOR_MODEL_CODE_X_AND_PARAMETER_Y = "Access class is not computable for model {0} and parameter {1}";
        /// <summary>
        /// Duplicate Poli[{0}]/Model[{1}] couple not allowed
        /// </summary>
        public const string F2_DUPLICATE_POLI_MODEL_COUPLE = "Duplicate Poli[{0}]/Model[{1}] couple not allowed";

        /// <summary>
        /// Missing implementation in {0}
        /// </summary>
        public const string F1_MISSING_IMPLEMENTATION = "Missing implementation in {0}";

        /// <summary>
        /// Duplicate [{0}] DTM key.
        /// </summary>
        public const string F1_DUPLICATE_DTM_KEY = "Duplicate [{0}] DTM key.";

        /// <summary>
        /// Well know Rosetta Stone clash [{0} vs {1}] detected in DTM generation.
        /// </summary>
        public const string F2_WELL_KNOWN_CLASH_DETECTED = "Well know Rosetta Stone clash [{0} vs {1}] detected in DTM generation.";

    }
}
