/*
 * Holds the literal text used to find spreadsheet sheets, column headers and marker substrings, in
 * two parallel sets: the P04353 classes and the P04354 classes give lookup keys for the same kinds
 * of item with different values. For example, the write operations separator is "/" in one set and
 * ";" in the other. Every member is a public const string, so C# copies its value into each
 * referencing assembly when that assembly is compiled, and a changed value reaches a caller only
 * after the caller is rebuilt. Each value has to equal the workbook text character for character.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator.Common
{
#pragma warning disable 1591
    /// <summary>
    /// Sheet names for the P04353 layout. DEFAULT_VALUE contains a space, so the sheet name must
    /// match that spacing exactly.
    /// </summary>
    public static class P04353Sheets
    {
        public const string COMPILER = "Compiler";
        public const string INFO = "INFO";

        public const string GENERAL = "General";
        public const string P04353_PARAM_MANAGER = "ParamManager";
        public const string PARAM_PERMISSION = "PARAM_PERMISSIONS";
        public const string P04353_LEGACY_CLIENT = "Client";
        public const string P04353_ENHANCED_CLIENT = "EnhancedClient";
        public const string DEFAULT_VALUE = "Default Value";
        public const string P04353_LEGACY_WRITE = "Write";
        public const string P04353_ENHANCED_WRITE = "EnhancedWrite"; 
        public const string P04353_RENVORA_INITIALIZATION = "RENVORA_INITIALIZATION";
        public const string P04353_WRITE_ARGS = "WriteArgs";
        public const string P04353_RTC = "RTC";
        public const string RVD_WORKAROUND = "RVDWorkaround";
    }

    /// <summary>
    /// Markers and the separator for the P04353 layout. The door, fan, compressor and defrost
    /// markers here are lower-case words, while P04354Strings uses code strings for the same roles.
    /// </summary>
    public static class P04353Strings
    {
        public const string IS_NET_ADDRESS_MARKER = "NET_ADDRESS";
        public const string IS_PASSWORD_MARKER = "PASSWORD";
        /// <summary>
        /// Differs from the ";" in P04354Strings, so text written with one layout's separator is
        /// not divided by the other layout's separator.
        /// </summary>
        public const string WRITE_OPERATIONS_SEPARATOR = "/";
        public const string IS_DOOR_MARKER = "door";
        public const string IS_FAN_MARKER = "fan";
        public const string IS_COMPRESSOR_MARKER = "compressor";
        public const string IS_DEFROST_MARKER = "defrost";
    }

    /// <summary>
    /// Column header texts for the P04353 layout. Several contain spaces, slashes, parentheses or
    /// the "°" character, and a lookup by these values needs the header in the workbook to match
    /// exactly.
    /// </summary>
    public static class P04353Columns
    {
        public const string MODEL_CODE = "MODEL CODE";
        /// <summary>
        /// Uses a space ("MODEL NAME"), while MODEL_NAME_DETECTION further down uses an underscore
        /// ("MODEL_NAME"), so the two constants name distinct headers.
        /// </summary>
        public const string MODEL_NAME_GENERAL = "MODEL NAME";

        public const string _PARAM_MANAGER_NAME = "PARAM_MANAGER_NAME";
        public const string _PARAM_MANAGER_NAME_MODBUS = "PARAM_MANAGER_NAME (MODBUS)";
        public const string INDEX = "INDEX";
        public const string LABEL = "LABEL";
        public const string DESCRIPTION = "DESCRIPTION";
        public const string _LOW_LIMIT = "LOW_LIM";
        public const string _HIGH_LIMIT = "HIGH_LIM";
        public const string SCALE = "SCALE";
        public const string FORMAT = "FORMAT";
        public const string VALUE = "VALUE";
        public const string _COMPLEMENTED = "COMPLEMENTED";
        public const string _TIPO_LETTURA = "Tipo lettura (L, F, E, D, M)";
        public const string _ADDRESS_AREA_RIGA = "Address/Area/Riga";
        /// <summary>
        /// Contains the non-ASCII character "°", so the source file's encoding must preserve it or
        /// the constant stops matching the header.
        /// </summary>
        public const string _IND_NBYTE_RECORD = "Ind./N°B/rec.";
        public const string _FILTER = "Filter";
        public const string INDICE_WORD = "Indice Word";
        public const string INDICE_STRINGA_PM = "INDICE";
        public const string PROGRESSIVO_STRINGA = "Progressivo";

        public const string _INDIRIZZO_MODBUS = "ADDR_MB";
        public const string _BIT_SIZE_MODBUS = "BIT SIZE";
        /// <summary>
        /// Same text as CLIENT_GROUPS, so both constants name one header, and changing only one of
        /// them splits them apart.
        /// </summary>
        public const string _PARAMETER_GROUPS = "GROUPS";
        /// <summary>
        /// "Measurement Unit" is also the value of _MEASUREMENT_UNIT_CL_MICRONET and
        /// _MEASUREMENT_UNIT_CL_MODBUS, so all three resolve to the same header.
        /// _MEASUREMENT_UNIT_LOOKUP is a different, longer text.
        /// </summary>
        public const string _MEASUREMENT_UNIT_PM = "Measurement Unit";
        public const string _MEASUREMENT_UNIT_LOOKUP = "Measurement Unit look-up";

        public const string VISIBILITY_REFERENCE = "Visibility Reference";
        /// <summary>
        /// Lower-case "password", whereas IS_PASSWORD_MARKER in both Strings classes is upper-case
        /// "PASSWORD", and an ordinal comparison treats the two as different.
        /// </summary>
        public const string PASSWORD_FLAG = "password";

        public const string _RENVORA_PROPERTIES = "RENVORA_PROPERTIES";
    
        public const string _READ_WRITE_PROPERTY = "R RW W";
        public const string PROTECTION_PARAM = "Protection Param";
        public const string _DAM_CATEGORY = "DAM_CATEG";
        public const string INDICE_STRINGA_CL = "base STRINGA";
        public const string RESOURCE_TYPE = "Res Type";
        public const string EXISTENCE_CONDITION_MICRONET = "NOTE/SPECIALI";
        public const string BOOL_VALUE_CONDITION_MICRONET = "Bool_Value_Cond";
        public const string EXISTENCE_CONDITION_MODBUS = "NOTE/SPECIALI (MODBUS)";
        public const string BOOL_VALUE_CONDITION_MODBUS = "Bool_Value_Cond (MODBUS)";
        public const string _TEST_CONDITION = "Test Condition";

        public const string _MEASUREMENT_UNIT_CL_MICRONET = "Measurement Unit";
        /// <summary>
        /// Identical to the line above, so the Micronet and Modbus names do not pick different
        /// columns.
        /// </summary>
        public const string _MEASUREMENT_UNIT_CL_MODBUS = "Measurement Unit";

        public const string _SEQ_WRITE = "Seq Write";
        public const string VALUE_DICTIONARY_LOOKUP = "OPTIONS";

        public const string CLIENT_GROUPS = "GROUPS";

        public const string TYPE_CODE = "Type_Code";
        public const string EXCLUDE_FROM = "EXCLUDE_FROM";

        public const string COMMAND_NAME = "NAME";
        public const string WRITE_TYPE = "WRITE_TYPE";
        public const string TIPO_SCRITTURA = "Tipo scrittura (L, F, E, D, M)";

        public const string RAW_MICRONET_WRITE = "RAW_MICRONET_WRITE";
        public const string RAW_MODBUS_WRITE = "RAW_MODBUS_WRITE";

        public const string MODEL_NAME_DETECTION = "MODEL_NAME";
        public const string MSK = "MSK";
        public const string REV = "REV";
        public const string POLY = "POLY";
        public const string PCH = "PCH";
        public const string CUSTOM_DETECTION_MICRONET = "CUSTOM_DETECTION_MICRONET";
        public const string CUSTOM_DETECTION_MODBUS = "CUSTOM_DETECTION_MODBUS";
    }

    /// <summary>
    /// Sheet names for the P04354 layout. "Client", "Write", "WriteArgs" and "RTC" repeat values
    /// from P04353Sheets, so a lookup by either constant finds the same sheet name.
    /// </summary>
    public static class P04354Sheets
    {
        public const string P04354_LEGENDA = "Legenda";
        public const string P04354_MODELS = "Models";

        /// <summary>
        /// Data acquisition initialization page to seed protocol-specific instructions in the very first packet sent by the driver.
        /// </summary>
        public const string P04354_DATA_ACQUISITION_INIT = "DataAcquisitionInit";

        /// <summary>
        /// Page where parameters access classes are specified.
        /// </summary>
        public const string P04354_PARAMS_PERMISSION = "ParamsPermissions"; 

        /// <summary>
        /// Page where parameters default values are specified.
        /// </summary>
        public const string P04354_PARAMS_DEFAULT = "ParamsDefaults"; 

        public const string P04354_PARAMS = "Params";
        public const string P04354_CLIENT = "Client";
        public const string P04354_WRITE_ARGS = "WriteArgs";
        public const string P04354_WRITE = "Write";
        public const string P04354_RTC = "RTC";
        public const string P04354_RVD = "RVD";
        public const string P04354_DATA_BLOCK_DESCRIPTION = "DataBlockDesc";
        public const string P04354_DATA_BLOCK = "DataBlock";
        
    }

    /// <summary>
    /// Markers for the P04354 layout. The door, fan, compressor and defrost roles use fixed codes
    /// of the form "PGR" plus five digits instead of words, and the password marker is the same
    /// text as in P04353Strings.
    /// </summary>
    public static class P04354Strings
    {
        /// <summary>
        /// Shorter than the "NET_ADDRESS" marker of P04353Strings, and any text containing
        /// "NET_ADDRESS" also contains "ADDRESS", so a substring test with this value matches both
        /// forms.
        /// </summary>
        public const string IS_NET_ADDRESS_MARKER = "ADDRESS";
        public const string IS_PASSWORD_MARKER = "PASSWORD";
        public const string WRITE_OPERATIONS_SEPARATOR = ";";
        public const string IS_DOOR_MARKER = "PGR00049";
        public const string IS_FAN_MARKER = "PGR00003";
        public const string IS_COMPRESSOR_MARKER = "PGR00001";
        public const string IS_DEFROST_MARKER = "PGR00002";
    }

    public static class P04354Columns
    {
        public const string POLI = "POLI";
        public const string MODEL_NAME = "MODEL_NAME";
        public const string PARAM_MANAGER_NAME = "PARAM_MANAGER_NAME";
        public const string PARAM_MANAGER_NAME_MODBUS = "PARAM_MANAGER_NAME_MODBUS";
        public const string FUNCTION = "FUNCTION";
        public const string PROTOCOL = "PROTOCOL";
        public const string MICRONET_COMMAND = "MICRONET_COMMAND";
        public const string MICRONET_ADDRESS = "MICRONET_ADDRESS";
        public const string MICRONET_SIZE_SUBADDRESS = "MICRONET_SIZE_SUBADDRESS";
        public const string MODBUS_COMMAND = "MODBUS_COMMAND";
        public const string MODBUS_ADDRESS = "MODBUS_ADDRESS";
        public const string FILTER = "FILTER";
        public const string COMPLEMENTED = "COMPLEMENTED";
        public const string INDEX = "INDEX";
        public const string LABEL = "LABEL";
        public const string DESCRIPTION_CODE = "DESCRIPTION_CODE";
        public const string PROGRESSIVE = "PROGRESSIVE";
        public const string MEASUREMENT_UNIT = "MEASUREMENT_UNIT";
        /// <summary>
        /// The field name speaks of a decimal position, but the header text is "FORMAT", the same
        /// text as P04353Columns.FORMAT. Lookups go by the text.
        /// </summary>
        public const string DECIMAL_POSITION = "FORMAT";
        public const string PARAMETER_GROUPS = "GROUPS";
        public const string VISIBILITY_LEVEL = "VISIBILITY_LEVEL";
        public const string CATEGORY = "CATEGORY";
        public const string READ_WRITE_PROPERTY = "R_W_RW";
        public const string LOW_LIMIT = "LOW_LIMIT";
        public const string HIGH_LIMIT = "HIGH_LIMIT";
        public const string RENVORA_PROPERTIES = "RENVORA_PROPERTIES";
        public const string EXISTENCE = "EXISTENCE";
        /// <summary>
        /// Header text is "TYPE", unlike the "Res Type" of P04353Columns.RESOURCE_TYPE.
        /// </summary>
        public const string RESOURCE_TYPE = "TYPE";
        public const string VALUE_CONDITION = "VALUE_CONDITION";
        public const string TYPE_CODE = "TYPE_CODE";
        /// <summary>
        /// Header text is "TEST_CONDITION", even though the field is named ERROR_CONDITION.
        /// </summary>
        public const string ERROR_CONDITION = "TEST_CONDITION";
        public const string WRITE_SEQUENCE = "WRITE_SEQUENCE";
        public const string EXCLUSION = "EXCLUSION";
        public const string ELEMENT_TYPE = "ELEMENT_TYPE";
        public const string ON_DOWN_FILENAME = "ON_DOWN_FILENAME";
        public const string OFF_UP_FILENAME = "OFF_UP_FILENAME";
        public const string X_POS = "X_POS";
        public const string Y_POS = "Y_POS";
        public const string X_DIM = "X_DIM";
        public const string Y_DIM = "Y_DIM";
        public const string ON_PUSH_ENABLE_CONDITION = "ON_PUSH_ENABLE_CONDITION";
        public const string BLINK_RELEASE_RESTORE_CONDITION = "BLINK_RELEASE_RESTORE_CONDITION";
        public const string NAME = "NAME";
    }

#pragma warning restore 1591
}
