/*
 * Loads, converts and saves device model definitions. Each model is made of parameters, resources
 * and a block of setup values, plus per-language description dictionaries. A model enters through
 * one of three constructors: a scan of the INI-style model files in the model's folder, a P0435
 * specification-sheet object, or an XML driver document. Each constructor fills the same instance
 * fields and the parameter, resource and model-id dictionaries. SaveModel writes those fields back
 * as an INI-style .pmx file, optionally through an encryption stream, and ToXml builds the XML
 * layout that the driver-document constructor reads; Parameter and Resource each produce their own
 * INI properties and XML elements. Steps that inspect the whole parameter set, such as the
 * expert-vertical type check, the DAM category list and the technical descriptions, run only after
 * every parameter has been added, and LocalizationDictionary finds its files from the model folder
 * path plus a language extension.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.Globalization;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace Ixvoto.DeviceManager.Persistence
{

    /// <summary>
    /// Which fields hold data depends on the constructor used. The folder scan sets the model name,
    /// root, type and language list, but no generated dictionaries. The specification-sheet
    /// constructor sets the generated dictionaries and the version, but leaves name, root and
    /// language list null and the type Unknown. The XML constructor sets name and root, but leaves
    /// the language list, the dictionaries and the version null and the type Unknown. A method that
    /// relies on one of these fields therefore gives a useful result only after the matching
    /// constructor.
    /// </summary>
    public class PMX
    {
        /// <summary>
        /// Format version texts. SaveModel and the sheet constructor stamp the 7.0 constant. A
        /// Setup section without a Version value yields the 1.0 default, so ModelVersion of a
        /// scanned model is either the stored text or 1.0. IsModel1GreaterOrEqualThanModel2
        /// compares such texts after dropping the dot: 5.0 against 4.0 becomes 50 against 40, so
        /// the result is true.
        /// </summary>
        private const string MODEL_VERSION_CURRENT = "7.0";
        private const string MODEL_VERSION_7_0 = "7.0";
        public const string MODEL_VERSION_6_0 = "6.0";
        public const string MODEL_VERSION_5_0 = "5.0";
        public const string MODEL_VERSION_4_0 = "4.0";
        private const string MODEL_VERSION_3_0 = "3.0";
        private const string MODEL_VERSION_2_0 = "2.0";
        private const string MODEL_VERSION_DEFAULT = "1.0";

        /// <summary>
        /// This text is concatenated between the application root and the model name with no
        /// separator handling. A root of C:\App and model M1 give C:\App\MODELS\M1\. The same
        /// layout is rebuilt independently in the folder constructor, GetModelCollection,
        /// SaveModel, SaveDictionary and the localization helpers, so all of them must change
        /// together if the folder layout changes.
        /// </summary>
        public const string MODEL_FOLDER = @"\MODELS\";
        /// <summary>
        /// In this class the .pm1 and .pm3 extensions only serve to exclude files in the folder
        /// constructor. The .pm2 and .pmx extensions mark a subfolder as a model in
        /// GetModelCollection. Every file that is not excluded, including .pm2 and .pmx files, is
        /// parsed by scanSinglePmxFile.
        /// </summary>
        private const string MODEL_PM1_EXTENSION = ".pm1";
        private const string MODEL_PM2_EXTENSION = ".pm2";
        private const string MODEL_PM3_EXTENSION = ".pm3";
        /// <summary>
        /// This is a Directory.GetFiles wildcard pattern, not an extension to compare against. The
        /// question mark is a file-name wildcard, which is why the loop below still has to drop the
        /// unwanted extensions.
        /// </summary>
        private const string MODEL_PMX_EXTENSION = ".pm?";
        /// <summary>
        /// Besides naming the saved file, this text is looked for with a case-sensitive Contains in
        /// the full path by scanSinglePmxFile. It is checked once to choose UTF-8 and the
        /// encryption test, and once more to set the DeviceManager type.
        /// </summary>
        private const string MODEL_PMX_EXTENSION_DEVICE_MANAGER = ".pmx";

        /// <summary>
        /// The text is parsed with Int32.Parse and cast to P0435.P0435Version, so it selects the
        /// enum member by its number, not by name. The version 3 text is the fallback used when a
        /// Setup section has no P0435Version value.
        /// </summary>
        private const string P0435_VERSION_DEFAULT_V3 = "3";
        private const string P0435_VERSION_DEFAULT_V4 = "4";

        /// <summary>
        /// Section names are split at the first occurrence of this character. SaveModel builds
        /// section names with a literal space instead of this constant, so the separator and the
        /// writer have to agree for ids to read back. For example, Parameter 12 yields 12.
        /// </summary>
        private const char PARAMETER_KEY_SEPARATOR = ' ';

        /// <summary>
        /// These texts are passed to CryptographyHelper.IsFileEncrypted for .pmx files only. Each
        /// is the start of a section name that SaveModel writes: Param for Parameter sections and
        /// Resou for Resource sections.
        /// </summary>
        private const string PMX_ENCRYPTION_DETECT_STRING_PARAMETERS = @"Param";
        private const string PMX_ENCRYPTION_DETECT_STRING_RESOURCES = @"Resou";
        /// <summary>
        /// These are code page numbers given to Encoding.GetEncoding. 28591 is used to read legacy
        /// model files and localization files. 65001 is used to read and write .pmx files and to
        /// write localization files.
        /// </summary>
        private const int PMX_FILE_ENCODING_ASCII = 28591;   // ISO-8859-1
        private const int PMX_FILE_ENCODING_UTF8 = 65001;

        /// <summary>
        /// The driver-document constructor finds every element with GetElementsByTagName and takes
        /// the first match anywhere in the document. Where an element sits therefore does not
        /// matter for reading, but each name must be unique across the document. ToXml places these
        /// elements under the Model root in groups.
        /// </summary>
        public const string XML_ROOT_ELEMENT_NAME = @"Model";
        public const string XML_ELEMENT_NAME_VERSION = @"Version";
        public const string XML_ELEMENT_NAME_SETUP = @"Setup";
        public const string XML_ELEMENT_NAME_PARAMETERS = @"Parameters";
        public const string XML_ELEMENT_NAME_RESOURCES = @"Resources";
        public const string XML_ELEMENT_NAME_MODELS = @"Models";

        /// <summary>
        /// The P0435 version is written as the integer value of the enum, the two protocol flags as
        /// True or False, and the protocol type as the raw text held in the instance. The XML
        /// constructor reads each of them back unconditionally, so all four elements are required.
        /// </summary>
        public const string XML_ELEMENT_NAME_P0435_VERSION = @"P0435Version";
        public const string XML_ELEMENT_NAME_IS_MICRONET_PROTOCOL_ENABLED = @"MicronetProtocolEnabled";
        public const string XML_ELEMENT_NAME_IS_MODBUS_PROTOCOL_ENABLED = @"ModbusProtocolEnabled";
        public const string XML_ELEMENT_NAME_MODBUS_PROTOCOL_TYPE = @"ModbusProtocolType";

        public const string XML_ELEMENT_NAME_SETUP_ALARM_DOWNLOAD_SUPPORT = @"SupportAlarmDownload";
        /// <summary>
        /// Each optional group has two names. The Support name carries the flag, while the plain
        /// group name, such as AlarmDownload, is only a wrapper element that ToXml creates around
        /// the group's values. The reader never looks the wrapper up; it finds the children
        /// directly by name.
        /// </summary>
        public const string XML_ELEMENT_NAME_SETUP_ALARM_DOWNLOAD = @"AlarmDownload";
        public const string XML_ELEMENT_NAME_SETUP_ALARM_COUNT_ADDRESS = @"AlarmCountAddress";
        public const string XML_ELEMENT_NAME_SETUP_ALARM_START_ADDRESS = @"AlarmStartAddress";
        public const string XML_ELEMENT_NAME_SETUP_ALARM_COUNT_ADDRESS_MODBUS = @"AlarmCountAddressModbus";
        public const string XML_ELEMENT_NAME_SETUP_ALARM_START_ADDRESS_MODBUS = @"AlarmStartAddressModbus";
        public const string XML_ELEMENT_NAME_SETUP_ALARM_MAX_NUMBER = @"AlarmMaxNumber";
        public const string XML_ELEMENT_NAME_SETUP_TEST_MODE_SUPPORT = @"SupportTestMode";
        public const string XML_ELEMENT_NAME_SETUP_APPLICATION_UPGRADE_SUPPORT = @"SupportApplicationUpgrade";
        public const string XML_ELEMENT_NAME_SETUP_RESOURCES_SUPPORT = @"SupportResources";

        public const string XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_SUPPORT = @"SupportMultiFunctionKey";
        public const string XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY = @"MultiFunctionKey";
        public const string XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_MOD = @"MultiFunctionKeyMOD";
        public const string XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_PCH = @"MultiFunctionKeyPCH";
        public const string XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_DRV = @"MultiFunctionKeyDRV";
        public const string XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_MAP_STOP = @"MultiFunctionKeyMapStop";
        public const string XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_DAM_CATEG = @"MultiFunctionKeyDamCateg";
        public const string XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_SKIP_DAM_CATEG_ON_MFK = @"MultiFunctionKeySkipDamCategOnMFK";
        public const string XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_ALARM_START_ADDRESS = @"MultiFunctionKeyAlarmStartAddress";
        public const string XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_MODBUS_STANDARD_WORD_MIN = @"MultiFunctionKeyModbusStandardWordMin";
        public const string XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_MODBUS_STANDARD_WORD_MAX = @"MultiFunctionKeyModbusStandardWordMax";

        /// <summary>
        /// Base addresses are kept as text exactly as read. The sheet constructor fills them from
        /// the legend's numeric values, and public setters let callers replace them before saving
        /// or exporting.
        /// </summary>
        public const string XML_ELEMENT_NAME_SETUP_PARAMETERS_BASE_ADDRESS_MICRONET = @"ParametersBaseAddressMicronet";
        public const string XML_ELEMENT_NAME_SETUP_PARAMETERS_BASE_ADDRESS_MODBUS = @"ParametersBaseAddressModbus";

        /// <summary>
        /// Equivalence and cold-offset settings. The area and index values are read in the XML and
        /// INI paths only when the matching Support flag is true. ToXml always writes all of them,
        /// and SaveModel writes them only while the flag is true.
        /// </summary>
        public const string XML_ELEMENT_NAME_SETUP_EQUIVALENTS_PARAMETER_SUPPORT = @"SupportEquivalentsParameter";
        public const string XML_ELEMENT_NAME_SETUP_EQUIVALENTS_PARAMETER = @"EquivalentsParameter";
        public const string XML_ELEMENT_NAME_SETUP_EQUIVALENTS_PARAMETER_AREA = @"EquivalentsParameterArea";
        public const string XML_ELEMENT_NAME_SETUP_EQUIVALENTS_PARAMETER_INDEX = @"EquivalentsParameterIndex";
        public const string XML_ELEMENT_NAME_SETUP_COLD_PARAMETER_SUPPORT = @"SupportColdParameter";
        public const string XML_ELEMENT_NAME_SETUP_COLD_PARAMETER = @"ColdParameter";
        public const string XML_ELEMENT_NAME_SETUP_COLD_PARAMETER_AREA = @"ColdParameterArea";
        public const string XML_ELEMENT_NAME_SETUP_COLD_PARAMETER_INDEX = @"ColdParameterIndex";
        public const string XML_ELEMENT_NAME_SETUP_COLD_PARAMETER_SECONDARY_AREA = @"ColdParameterSecondaryArea";
        public const string XML_ELEMENT_NAME_SETUP_COLD_PARAMETER_SECONDARY_INDEX = @"ColdParameterSecondaryIndex";

        /// <summary>
        /// These element names are private, unlike most setup names, but ToXml writes them and the
        /// driver-document constructor reads them in the same way as the public ones. The
        /// Bootloader name is only the wrapper around the seven bootloader values.
        /// </summary>
        private const string XML_ELEMENT_NAME_SETUP_MODBUS_STANDARD_DEVICE_BUFFER_RX = "ModbusStandardDeviceBufferRx";
        private const string XML_ELEMENT_NAME_SETUP_MODBUS_STANDARD_DEVICE_BUFFER_TX = "ModbusStandardDeviceBufferTx";
        private const string XML_ELEMENT_NAME_SETUP_BOOTLOADER = "Bootloader";
        private const string XML_ELEMENT_NAME_SETUP_BOOTLOADER_ICF = "BootloaderICF";
        private const string XML_ELEMENT_NAME_SETUP_BOOTLOADER_ENCRYPTION = "BootloaderEncryption";
        private const string XML_ELEMENT_NAME_SETUP_BOOTLOADER_DRIVER = "BootloaderDriver";
        private const string XML_ELEMENT_NAME_SETUP_BOOTLOADER_PROCESSOR_TYPE = "BootloaderProcessorType";
        private const string XML_ELEMENT_NAME_SETUP_BOOTLOADER_SIZE = "BootloaderSize";
        private const string XML_ELEMENT_NAME_SETUP_BOOTLOADER_EXTENDED_AREA_ENABLED = "BootloaderExtendedAreaEnabled";
        private const string XML_ELEMENT_NAME_SETUP_BOOTLOADER_EXTENDED_AREA_START_ADDRESS = "BootloaderExtendedAreaStartAddress";

        public const int XML_ELEMENT_NAME_MODELS_INDEX_POLI = 0;
        public const int XML_ELEMENT_NAME_MODELS_INDEX_MODEL_NAME = 1;
        /// <summary>
        /// These are the two texts that the protocol-type properties test for. A stored type
        /// matching neither leaves both properties false. The class default protocol type has the
        /// same text as the first one.
        /// </summary>
        public const string XML_ELEMENT_NAME_MODBUS_TYPE_DALVATO = "DALVATO";
        public const string XML_ELEMENT_NAME_MODBUS_TYPE_STANDARD = "STANDARD";

        /// <summary>
        /// The scanner matches Setup with ==, so the section name must be exactly this text.
        /// Parameter and resource sections, by contrast, are matched by substring.
        /// </summary>
        private const string INI_KEY_SETUP = @"Setup";
        private const string INI_VALUE_NAME_MODEL = @"Model";
        private const string INI_VALUE_NAME_VERSION = @"Version";
        private const string INI_VALUE_NAME_P0435_VERSION = @"P0435Version";
        private const string INI_VALUE_NAME_IS_MICRONET_PROTOCOL_ENABLED = @"MicronetProtocolEnabled";
        private const string INI_VALUE_NAME_IS_MODBUS_PROTOCOL_ENABLED = @"ModbusProtocolEnabled";
        private const string INI_VALUE_NAME_MODBUS_PROTOCOL_TYPE = @"ModbusProtocolType";
        private const string INI_VALUE_NAME_MODEL_TYPE = @"ModelType";
        private const string INI_KEY_PARAMETERS = @"Parameters";
        private const string INI_KEY_RESOURCES = @"Resources";
        private const string INI_KEY_MODELS = @"Models";

        /// <summary>
        /// Each INI value name has the same text as the matching XML element name, so a setup value
        /// keeps one name across the .pmx and XML formats.
        /// </summary>
        private const string INI_VALUE_NAME_SETUP_SUPPORT_ALARM_DOWNLOAD = @"SupportAlarmDownload";
        private const string INI_VALUE_NAME_SETUP_ALARM_COUNT_ADDRESS = @"AlarmCountAddress";
        private const string INI_VALUE_NAME_SETUP_ALARM_START_ADDRESS = @"AlarmStartAddress";
        private const string INI_VALUE_NAME_SETUP_ALARM_COUNT_ADDRESS_MODBUS = @"AlarmCountAddressModbus";
        private const string INI_VALUE_NAME_SETUP_ALARM_START_ADDRESS_MODBUS = @"AlarmStartAddressModbus";
        private const string INI_VALUE_NAME_SETUP_ALARM_MAX_NUMBER = @"AlarmMaxNumber";
        private const string INI_VALUE_NAME_SETUP_SUPPORT_TEST_MODE = @"SupportTestMode";
        private const string INI_VALUE_NAME_SETUP_SUPPORT_APPLICATION_UPGRADE = @"SupportApplicationUpgrade";
        private const string INI_VALUE_NAME_SETUP_SUPPORT_RESOURCES = @"SupportResources";

        private const string INI_VALUE_NAME_SETUP_SUPPORT_MULTI_FUNCTION_KEY = @"SupportMultiFunctionKey";
        private const string INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_MOD = @"MultiFunctionKeyMOD";
        private const string INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_PCH = @"MultiFunctionKeyPCH";
        private const string INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_DRV = @"MultiFunctionKeyDRV";
        private const string INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_MAP_STOP = @"MultiFunctionKeyMapStop";
        private const string INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_DAM_CATEG = @"MultiFunctionKeyDamCateg";
        private const string INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_SKIP_DAM_CATEG_ON_MFK = @"MultiFunctionKeySkipDamCategOnMFK";
        private const string INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_ALARM_START_ADDRESS = @"MultiFunctionKeyAlarmStartAddress";
        private const string INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_MODBUS_STANDARD_WORD_MIN = @"MultiFunctionKeyModbusStandardWordMin";
        private const string INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_MODBUS_STANDARD_WORD_MAX = @"MultiFunctionKeyModbusStandardWordMax";

        private const string INI_VALUE_NAME_SETUP_PARAMETERS_BASE_ADDRESS_MICRONET = @"ParametersBaseAddressMicronet";
        private const string INI_VALUE_NAME_SETUP_PARAMETERS_BASE_ADDRESS_MODBUS = @"ParametersBaseAddressModbus";

        private const string INI_VALUE_NAME_SETUP_SUPPORT_EQUIVALENTS_PARAMETER = @"SupportEquivalentsParameter";
        private const string INI_VALUE_NAME_SETUP_EQUIVALENTS_PARAMETER_AREA = @"EquivalentsParameterArea";
        private const string INI_VALUE_NAME_SETUP_EQUIVALENTS_PARAMETER_INDEX = @"EquivalentsParameterIndex";
        private const string INI_VALUE_NAME_SETUP_SUPPORT_COLD_PARAMETER = @"SupportColdParameter";
        private const string INI_VALUE_NAME_SETUP_COLD_PARAMETER_AREA = @"ColdParameterArea";
        private const string INI_VALUE_NAME_SETUP_COLD_PARAMETER_INDEX = @"ColdParameterIndex";
        private const string INI_VALUE_NAME_SETUP_COLD_PARAMETER_SECONDARY_AREA = @"ColdParameterSecondaryArea";
        private const string INI_VALUE_NAME_SETUP_COLD_PARAMETER_SECONDARY_INDEX = @"ColdParameterSecondaryIndex";

        private const string INI_VALUE_NAME_SETUP_MODBUS_STANDARD_DEVICE_BUFFER_RX = "ModbusStandardDeviceBufferRx";
        private const string INI_VALUE_NAME_SETUP_MODBUS_STANDARD_DEVICE_BUFFER_TX = "ModbusStandardDeviceBufferTx";
        private const string INI_VALUE_NAME_SETUP_BOOTLOADER_ICF = "BootloaderICF";
        private const string INI_VALUE_NAME_SETUP_BOOTLOADER_ENCRYPTION = "BootloaderEncryption";
        private const string INI_VALUE_NAME_SETUP_BOOTLOADER_DRIVER = "BootloaderDriver";
        private const string INI_VALUE_NAME_SETUP_BOOTLOADER_PROCESSOR_TYPE = "BootloaderProcessorType";
        private const string INI_VALUE_NAME_SETUP_BOOTLOADER_SIZE = "BootloaderSize";
        private const string INI_VALUE_NAME_SETUP_BOOTLOADER_EXTENDED_AREA_ENABLED = "BootloaderExtendedAreaEnabled";
        private const string INI_VALUE_NAME_SETUP_BOOTLOADER_EXTENDED_AREA_START_ADDRESS = "BootloaderExtendedAreaStartAddress";

        /// <summary>
        /// These are the fallbacks the folder scanner passes, as bool.ToString text, when a Setup
        /// section lacks a flag. The matching instance fields start with the same values. Those
        /// starting values are what the sheet constructor keeps, since it never sets these flags.
        /// </summary>
        private const bool INI_VALUE_DEFAULT_SUPPORT_ALARM_DOWNLOAD = false;
        private const bool INI_VALUE_DEFAULT_SUPPORT_APPLICATION_UPGRADE = false;
        private const bool INI_VALUE_DEFAULT_SUPPORT_TEST_MODE = false;

        private const bool INI_VALUE_DEFAULT_SUPPORT_MULTI_FUNCTION_KEY = false;

        /// <summary>
        /// Resources are the one feature assumed present: a missing SupportResources value reads as
        /// true. The flag is stored, saved and exported, but no constructor skips resources when it
        /// is false.
        /// </summary>
        private const bool INI_VALUE_DEFAULT_SUPPORT_RESOURCES = true;

        private const bool INI_VALUE_DEFAULT_SUPPORT_EQUIVALENTS_PARAMETER = false;
        private const bool INI_VALUE_DEFAULT_SUPPORT_COLD_PARAMETER = false;

        /// <summary>
        /// Both protocols default to enabled, and the Modbus type defaults to the first recognised
        /// type text. These constants initialise the fields and also serve as the scanner's
        /// fallbacks.
        /// </summary>
        private const bool INI_VALUE_DEFAULT_MICRONET_PROTOCOL_ENABLED = true;
        private const bool INI_VALUE_DEFAULT_MODBUS_PROTOCOL_ENABLED = true;
        private const string INI_VALUE_DEFAULT_MODBUS_PROTOCOL_TYPE = "DALVATO";

        /// <summary>
        /// Public defaults for the buffer and bootloader texts. They initialise the fields and are
        /// the scanner's fallbacks, so a scanned model whose Setup section lacks these values
        /// reports the defaults.
        /// </summary>
        public const string INI_VALUE_DEFAULT_MODBUS_STANDARD_DEVICE_BUFFER_RX = "20";
        public const string INI_VALUE_DEFAULT_MODBUS_STANDARD_DEVICE_BUFFER_TX = "20";
        public const string INI_VALUE_DEFAULT_BOOTLOADER_ICF = "0";
        public const string INI_VALUE_DEFAULT_BOOTLOADER_ENCRYPTION = "0";
        public const string INI_VALUE_DEFAULT_BOOTLOADER_DRIVER = "0";
        public const string INI_VALUE_DEFAULT_BOOTLOADER_PROCESSOR_TYPE = "ATMEL";
        public const string INI_VALUE_DEFAULT_BOOTLOADER_SIZE = "2KB";
        /// <summary>
        /// The extended-area flag is stored as one of these two texts rather than as a bool. This
        /// class never parses it; it only copies the text between the legend, the INI file and the
        /// XML document.
        /// </summary>
        public const string VALUE_BOOTLOADER_EXTENDED_AREA_ENABLED_SELECTED = "Selezionato";
        public const string VALUE_BOOTLOADER_EXTENDED_AREA_ENABLED_NOT_SELECTED = "Non Selezionato";
        public const string INI_VALUE_DEFAULT_BOOTLOADER_EXTENDED_AREA_ENABLED = PMX.VALUE_BOOTLOADER_EXTENDED_AREA_ENABLED_NOT_SELECTED;
        public const string INI_VALUE_DEFAULT_BOOTLOADER_EXTENDED_AREA_START_ADDRESS = "0";

        /// <summary>
        /// These are the values of the ModelType entry in legacy Setup sections, matched as
        /// integers after Int32.Parse. A text such as 02 therefore also selects LegacyExpert.
        /// </summary>
        private const int MODEL_TYPE_LEGACY_CUSTOM = 1;
        private const int MODEL_TYPE_LEGACY_EXPERT = 2;

        /// <summary>
        /// addDamCategToPmx appends a literal semicolon rather than this constant. A caller that
        /// splits the category list with this separator relies on the two staying equal. Because
        /// the list ends with a separator, splitting A;B; gives A, B and a final empty entry.
        /// </summary>
        public const string DAM_CATEG_LIST_VALUE_SEPARATOR = ";";
        public const string POLI_VALUE_UNDEFINED = "";
        public const string COMMAND_FLAG_MICRONET_READWRITE_UNDEFINED = "";
        /// <summary>
        /// Each flag is compared with the first character of a reference converted to a
        /// one-character string, so a flag longer than one character could never match.
        /// </summary>
        public const string COMMAND_FLAG_MICRONET_READWRITE_PHYSICAL = "F";
        public const string COMMAND_FLAG_MICRONET_READWRITE_PHYSICAL_EXTENDED = "M";
        public const string COMMAND_FLAG_MICRONET_READWRITE_LOGICAL = "L";
        /// <summary>
        /// The Modbus flags are internal to the assembly, unlike the public Micronet flags. The
        /// Modbus switches in Parameter and Resource compare the first character of a reference
        /// against them.
        /// </summary>
        internal const string COMMAND_FLAG_MODBUS_READWRITE_P = "P";
        internal const string COMMAND_FLAG_MODBUS_READWRITE_W = "W";

        /// <summary>
        /// The model name, used to build every folder and file path and written as the Model value
        /// on save. It is null after the specification-sheet constructor.
        /// </summary>
        private string _modelName = null;
        /// <summary>
        /// The format version text. It is the Setup Version value or 1.0 for scanned models, 7.0
        /// after the sheet constructor, and null after the XML constructor, which has no lookup for
        /// the Version element.
        /// </summary>
        private string _version = null;
        /// <summary>
        /// Starts as Unknown and is replaced by every constructor. It decides which access kinds
        /// the two supported-access methods return, and SaveModel writes it as its integer value.
        /// </summary>
        private P0435.P0435Version _p0435Version = P0435.P0435Version.Unknown;
        /// <summary>
        /// Set only by the folder scan, either from the .pmx extension or from the legacy ModelType
        /// value, and possibly upgraded afterwards. The other constructors leave it Unknown, so
        /// IsLegacyModel is false for them.
        /// </summary>
        private ModelType _type = ModelType.Unknown;
        /// <summary>
        /// Keyed by parameter id. Every constructor creates it empty before loading so that Add can
        /// be used, and the public property hands out this same dictionary object.
        /// </summary>
        private Dictionary<int, Parameter> _parameterCollection = null;
        private Dictionary<int, Resource> _resourceCollection = null;
        /// <summary>
        /// Maps model id to model name. It is filled from the sheet or from the XML Models element
        /// and read only by ToXml; the folder scan leaves it empty.
        /// </summary>
        private Dictionary<int, string> _modelCollection = null;
        /// <summary>
        /// The culture names found in the model folder, sorted. Only the folder constructor sets
        /// it, and its first entry is the language AddTechnicalDescriptionToPmxFromFile reads.
        /// </summary>
        private string[] _languageCollection = null;
        /// <summary>
        /// The generated dictionaries, one per requested language. Only the specification-sheet
        /// constructor sets it, and GetGeneratedDictionary reads it.
        /// </summary>
        private List<LocalizationDictionary> _dictionaryCollection = null;
        /// <summary>
        /// The folder under which the MODELS folder sits. It is null after the sheet constructor.
        /// </summary>
        private string _applicationRoot = null;
        /// <summary>
        /// Overwritten for every scanned file, so after a folder scan it reflects the last file
        /// read. It also tells the finally block of scanSinglePmxFile whether a decryption stream
        /// has to be closed.
        /// </summary>
        private bool _encryption = false;
        /// <summary>
        /// Starts true and is only ever ANDed with legacy-file checksum results. Within one
        /// instance it can turn false but never back to true.
        /// </summary>
        private bool _hasValidChecksum = true;

        /// <summary>
        /// Feature flags. Each flag is saved and exported whatever its value, while the optional
        /// groups below are read and saved only when their flag is true.
        /// </summary>
        private bool _isApplicationUpgradeSupported = false;
        private bool _isTestModeSupported = false;
        private bool _isResourcesSupport = true;
        private bool _isAlarmDownloadSupported = false;
        /// <summary>
        /// Alarm addresses and limits are kept as text and never parsed here. The scanner and the
        /// XML constructor fill them only when alarm download is supported. The sheet constructor
        /// fills them from the legend regardless of the flag, but SaveModel writes them only while
        /// the flag is true.
        /// </summary>
        private string _alarmCountAddressMicronet = null;
        private string _alarmStartAddressMicronet = null;
        private string _alarmCountAddressModbus = null;
        private string _alarmStartAddressModbus = null;
        private string _alarmMaxNumber = null;
        /// <summary>
        /// Base addresses are read and saved unconditionally, and are null when the Setup section
        /// lacks them.
        /// </summary>
        private string _parametersBaseAddressMicronet = null;
        private string _parametersBaseAddressModbus = null;

        /// <summary>
        /// Multi-function key values are read and saved only while the support flag is true. The
        /// DAM category list is the exception: it is read and saved unconditionally.
        /// </summary>
        private bool _isMultiFunctionKeySupported = false;
        private string _multiFunctionKeyMOD = null;
        private string _multiFunctionKeyPCH = null;
        private string _multiFunctionKeyDRV = null;
        private string _multiFunctionKeyMapStop = null;
        /// <summary>
        /// A semicolon-terminated list of distinct categories. addDamCategToPmx builds it for sheet
        /// models; otherwise it holds the stored text as read.
        /// </summary>
        private string _multiFunctionKeyDamCateg = null;
        private string _multiFunctionKeySkipDamCategOnMFK = null;
        private string _multiFunctionKeyAlarmStartAddress = null;

        /// <summary>
        /// Equivalence and cold-offset values. The area and index texts are loaded only when their
        /// flag is true, so they may be null even though ToXml always emits their elements.
        /// </summary>
        private bool _hasEquivalentsParameterSupported = false;
        private string _equivalentsParameterArea = null;
        private string _equivalentsParameterIndex = null;
        private bool _hasColdParameterSupported = false;
        private string _coldParameterArea = null;
        private string _coldParameterIndex = null;
        private string _coldParameterSecondaryArea = null;
        private string _coldParameterSecondaryIndex = null;

        /// <summary>
        /// Initialised from the class defaults, so a model built from a file whose Setup section
        /// lacks these values reports both protocols enabled and the default type.
        /// </summary>
        private bool _isMicronetProtocolEnabled = INI_VALUE_DEFAULT_MICRONET_PROTOCOL_ENABLED;
        private bool _isModbusProtocolEnabled = INI_VALUE_DEFAULT_MODBUS_PROTOCOL_ENABLED;
        private string _modbusProtocolType = INI_VALUE_DEFAULT_MODBUS_PROTOCOL_TYPE;
        /// <summary>
        /// Word limits for the standard Modbus key mapping, with public setters. The sheet
        /// constructor fills them from the legend; the scanner and the XML reader fill them only
        /// when the key is supported.
        /// </summary>
        private string _multiFunctionKeyModbusStandardWordMin = null;
        private string _multiFunctionKeyModbusStandardWordMax = null;

        /// <summary>
        /// Initialised from the public defaults so that every construction path starts with usable
        /// texts. Each path then overwrites them with its own values.
        /// </summary>
        private string _modbusStandardDeviceBufferRX = INI_VALUE_DEFAULT_MODBUS_STANDARD_DEVICE_BUFFER_RX;
        private string _modbusStandardDeviceBufferTX = INI_VALUE_DEFAULT_MODBUS_STANDARD_DEVICE_BUFFER_TX;
        private string _bootloaderICF = INI_VALUE_DEFAULT_BOOTLOADER_ICF;
        private string _bootloaderEncryption = INI_VALUE_DEFAULT_BOOTLOADER_ENCRYPTION;
        private string _bootloaderDriver = INI_VALUE_DEFAULT_BOOTLOADER_DRIVER;
        private string _bootloaderProcessorType = INI_VALUE_DEFAULT_BOOTLOADER_PROCESSOR_TYPE;
        private string _bootloaderSize = INI_VALUE_DEFAULT_BOOTLOADER_SIZE;
        private string _bootloaderExtendedAreaEnabled = INI_VALUE_DEFAULT_BOOTLOADER_EXTENDED_AREA_ENABLED;
        private string _bootloaderExtendedAreaStartAddress = INI_VALUE_DEFAULT_BOOTLOADER_EXTENDED_AREA_START_ADDRESS;

        /// <summary>
        /// Loads the model stored in applicationRoot\MODELS\modelName\. Every file matched by the
        /// name pattern, except .pm1 and .pm3, is parsed into the shared dictionaries and setup
        /// fields; then the type may be upgraded and the language list is collected. Files are
        /// scanned in the order Directory.GetFiles returns them. When two files both carry a Setup
        /// section, the one read last supplies the setup values, and the encryption flag also
        /// reflects that last file.
        /// </summary>
        public PMX(string modelName, string applicationRoot)
        {
            _applicationRoot = applicationRoot;
            _modelName = modelName;
            _parameterCollection = new Dictionary<int, Parameter>();
            _resourceCollection = new Dictionary<int, Resource>();
            _modelCollection = new Dictionary<int, string>();

            // For root C:\App and model M1 this gives C:\App\MODELS\M1\. The trailing backslash
            // lets file names be appended directly.
            string modelFolder = _applicationRoot + MODEL_FOLDER + modelName + @"\";
            string[] modelFileCollection = null;
            try
            {
                // The pattern ".pm?" matches any three-letter extension starting with "pm", so
                // .pm1, .pm2, .pm3 and .pmx files of this model are all returned here and filtered
                // just below.
                modelFileCollection = Directory.GetFiles(modelFolder, modelName + MODEL_PMX_EXTENSION);
            }
            catch (SystemException systemException)
            {
                // A missing or inaccessible folder raises an I/O or access exception. Both are
                // SystemException types, and rewrapping them lets callers handle a single
                // exception type for repository failures.
                throw new ModelRepositoryException(systemException);
            }

            foreach (string modelFullName in modelFileCollection)
            {
                // Lower-casing the extension makes the exclusion independent of case, so M1.PM1 is
                // skipped as well as M1.pm1.
                string extension = Path.GetExtension(modelFullName).ToLowerInvariant();
                // Only .pm2 and .pmx files are scanned; .pm1 and .pm3 files are skipped even
                // though the search pattern returns them.
                if ((MODEL_PM1_EXTENSION.Equals(extension) == false) &&
                    (MODEL_PM3_EXTENSION.Equals(extension) == false))
                {
                    // Only SystemException is rewrapped here. MissingModelTypeException derives
                    // from ApplicationException, so it leaves the constructor unchanged and aborts
                    // the load before the type check and the language scan run.
                    try
                    {
                        // Every scanned file adds to the same parameter and resource dictionaries,
                        // so an id that appears in two files of one model makes Dictionary.Add
                        // throw; that ArgumentException is a SystemException and surfaces as
                        // ModelRepositoryException.
                        scanSinglePmxFile(modelFullName);
                    }
                    catch (SystemException systemException)
                    {
                        throw new ModelRepositoryException(systemException);
                    }
                }
            }

            // This must run after all files are scanned, because it inspects the complete
            // parameter set and the type read from the Setup section.
            this.manageModelTypeLegacyExpertVertical();

            // The language list comes from the extensions of the files in the model folder, not
            // from anything inside the model files.
            _languageCollection = LocalizationDictionary.GetModelSupportedLocalizationLanguageCollection(_modelName, _applicationRoot);

        }
        /// <summary>
        /// Upgrades a LegacyExpert model to LegacyExpertVertical when no parameter has a protection
        /// reference, that is when every ProtectionReference is exactly "-1".
        /// </summary>
        private void manageModelTypeLegacyExpertVertical()
        {
            // With no parameters at all the flag stays true, so an empty LegacyExpert model is
            // also upgraded.
            bool isExportVertical = true;
            // Parameters scanned from legacy files get -1 when their section has no
            // ProtectionReference, so a legacy expert model whose sections never set one is
            // upgraded. The loop stops at the first parameter with any other value. The string !=
            // operator compares text, not references.
            foreach (Parameter parameter in _parameterCollection.Values)
            {
                // The comparison is on the exact string "-1", the undefined protection reference;
                // any other text, including an empty one, keeps the model LegacyExpert.
                if ("-1" != parameter.ProtectionReference)
                {
                    isExportVertical = false;
                    break;
                }
            }
            // Only LegacyExpert is upgraded; DeviceManager and LegacyCustom types are left as
            // read.
            if ((isExportVertical == true) && (_type == ModelType.LegacyExpert))
            {
                _type = ModelType.LegacyExpertVertical;
            }
        }

        /// <summary>
        /// Builds a model from a specification sheet: setup values come from its legend, parameters
        /// and resources are converted one by one, and one dictionary is generated per requested
        /// language.
        /// </summary>
        public PMX(P0435 p0435, List<string> languageCollectionToGenerate, bool ignoreRevIfModubus)
        {
            _parameterCollection = new Dictionary<int, Parameter>();
            _resourceCollection = new Dictionary<int, Resource>();
            _modelCollection = new Dictionary<int, string>();

            // This constructor sets no model name and no application root, so
            // GetLocalizationDictionary and SaveModel rely on values that stay null here.
            _p0435Version = p0435.Version;
            // The protocol flags come straight from the sheet, while the Modbus protocol type is
            // taken from the sheet's legend in the next step.
            _isMicronetProtocolEnabled = p0435.IsEnabledMicronetProtocol;
            _isModbusProtocolEnabled = p0435.IsEnabledModbusProtocol;

            // The legend overwrites the field defaults for buffers, bootloader, alarm, equivalence
            // and cold values, but leaves every Support flag at its field default of false, except
            // resources which stays true.
            addInfoLegendaToPmx(p0435.P0435Legenda);

            // Each parameter is converted using the sheet version and the revision flag. These two
            // inputs only affect how references and filters are rendered, not which parameters are
            // included.
            foreach (P0435.Parameter p435Parameter in p0435.ParameterCollection.Values)
            {
                Parameter parameter = new Parameter(p435Parameter, p0435.Version, ignoreRevIfModubus);
                // Parameter ids come from the sheet index; a repeated index makes Add throw and
                // aborts the conversion.
                _parameterCollection.Add(parameter.Id, parameter);
            }

            // Resources take only the sheet version; their conversion has no revision flag.
            foreach (P0435.Resource p0435Resource in p0435.ResourceCollection.Values)
            {
                Resource resource = new Resource(p0435Resource, p0435.Version);
                _resourceCollection.Add(resource.Id, resource);
            }

            // Model ids and names are copied as they are. Only ToXml reads them back, writing one
            // element per entry.
            foreach (KeyValuePair<int, string> pair in p0435.ModelCollection)
            {
                _modelCollection.Add(pair.Key, pair.Value);
            }

            // One dictionary per requested language, in request order; GetGeneratedDictionary
            // later keys its result by language, so a language listed twice makes that call throw.
            _dictionaryCollection = new List<LocalizationDictionary>();
            foreach (string language in languageCollectionToGenerate)
            {
                // GetModelDictionary returns the id-to-text map for one language. The
                // LocalizationDictionary built next keeps that map object itself, not a copy, so
                // it is wrapped rather than duplicated.
                Dictionary<int, string> dictionary = p0435.GetModelDictionary(language);
                LocalizationDictionary localizationDictionary = new LocalizationDictionary(dictionary, language);
                _dictionaryCollection.Add(localizationDictionary);
            }

            // The technical dictionary is picked among the generated ones by the fixed preference
            // list in LocalizationDictionary; it can be null if none of those languages was
            // requested.
            LocalizationDictionary technicalDictionary = LocalizationDictionary.GetTechnicalDictionary(_dictionaryCollection);
            // Descriptions were stored as "@" plus the description index, so the technical text is
            // looked up by that index.
            addTechnicalDescriptionToPmx(technicalDictionary);

            // Must run after the parameters are added, since it collects the categories from them.
            this.addDamCategToPmx();
            // A model built from a sheet is always stamped with the current format version.
            this.addVersionToPmx();
        }
        /// <summary>
        /// Copies the legend's setup values into the string fields used for saving; numeric legend
        /// values are turned into text with ToString, which uses the current culture.
        /// </summary>
        private void addInfoLegendaToPmx(P0435.Legenda legenda)
        {
            // The legend supplies no MOD, PCH, skip or alarm-start values for the key and no
            // secondary cold area or index, so those fields stay null. The DAM category list is
            // built later from the parameters themselves.
            _modbusStandardDeviceBufferRX = legenda.ModbusStandardDeviceBufferRX.ToString();
            _modbusStandardDeviceBufferTX = legenda.ModbusStandardDeviceBufferTX.ToString();
            _multiFunctionKeyMapStop = legenda.MfkMapStopIndex.ToString();
            _multiFunctionKeyDRV = legenda.MfkDriverVersion.ToString();
            _parametersBaseAddressMicronet = legenda.MfkParameterBaseAddressMicronet.ToString();
            _parametersBaseAddressModbus = legenda.MfkParameterBaseAddressModbus.ToString();
            _alarmStartAddressMicronet = legenda.AlarmStartAdressMicronet.ToString();
            _alarmStartAddressModbus = legenda.AlarmStartAdressModbus.ToString();
            _alarmCountAddressMicronet = legenda.AlarmCounterAddressMicronet.ToString();
            _alarmCountAddressModbus = legenda.AlarmCounterAddressModbus.ToString();
            _alarmMaxNumber = legenda.AlarmMaxNumber.ToString();
            _bootloaderICF = legenda.BootloaderICF.ToString();
            _bootloaderEncryption = legenda.BootloaderEncryption.ToString();
            _bootloaderDriver = legenda.BootloaderDriver.ToString();
            // Processor type, size and the extended-area flag are copied as text without ToString,
            // so whatever the legend holds, null included, is stored unchanged.
            _bootloaderProcessorType = legenda.BootloaderProcessorType;
            _bootloaderSize = legenda.BootloaderSize;
            _bootloaderExtendedAreaEnabled = legenda.BootloaderExtendedAreaEnabled;
            _bootloaderExtendedAreaStartAddress = legenda.BootloaderExtendedAreaStartAddress.ToString();
            _equivalentsParameterArea = legenda.EquivalentParameterArea.ToString();
            _equivalentsParameterIndex = legenda.EquivalentParameterIndex.ToString();
            _coldParameterArea = legenda.ColdParameterArea.ToString();
            _coldParameterIndex = legenda.ColdParameterIndex.ToString();
            // The Modbus protocol type is copied as the legend's text. It must equal one of the
            // two recognised type texts for the type properties to report it.
            _modbusProtocolType = legenda.ModbusProtocol;
            _multiFunctionKeyModbusStandardWordMin = legenda.ModbusProtocolStandardWordMin.ToString();
            _multiFunctionKeyModbusStandardWordMax = legenda.ModbusProtocolStandardWordMax.ToString();
        }

        /// <summary>
        /// Uses the first supported language, so it assumes the language list was filled by the
        /// folder-scanning constructor and holds at least one entry; an empty list makes the index
        /// throw.
        /// </summary>
        public void AddTechnicalDescriptionToPmxFromFile(string modelName, string applicationRoot)
        {
            // Reads the dictionary of the first supported language. The list is sorted, so a
            // folder with de-DE, en-GB and it-IT files uses de-DE. The model name and root used
            // are the arguments, not the instance's own values.
            LocalizationDictionary technicalDictionary = new LocalizationDictionary(modelName, _languageCollection[0], applicationRoot);
            addTechnicalDescriptionToPmx(technicalDictionary);
        }
        /// <summary>
        /// Fills TechnicalDescription for every parameter and resource whose Desc is a reference of
        /// the form "@" followed by a number.
        /// </summary>
        private void addTechnicalDescriptionToPmx(LocalizationDictionary technicalDictionary)
        {

            foreach (Parameter value in _parameterCollection.Values)
            {

                // TrimStart removes every leading '@', so "@@12" and "@12" both look up id 12.
                string desc = value.Desc.TrimStart('@');
                if ((desc != null) && (desc != string.Empty))
                {
                    // A Desc that is not "@" plus digits, such as free text, makes Int32.Parse
                    // throw FormatException.
                    int id = Int32.Parse(desc);
                    // A missing id gives an empty string from the dictionary indexer, not an
                    // exception.
                    string technicalDescription = technicalDictionary[id];
                    // Desc keeps its reference, so the same id can later be looked up in another
                    // language; only TechnicalDescription changes.
                    value.TechnicalDescription = technicalDescription;
                }
            }

            foreach (Resource value in _resourceCollection.Values)
            {
                // A Desc of only @ trims to nothing and is skipped. A Desc of plain digits such as
                // 12, with no @, is looked up as id 12 as well.
                string desc = value.Desc.TrimStart('@');
                if ((desc != null) && (desc != string.Empty))
                {
                    int id = Int32.Parse(desc);
                    string technicalDescription = technicalDictionary[id];
                    value.TechnicalDescription = technicalDescription;
                }
            }

        }
        /// <summary>
        /// Builds the semicolon-terminated list of distinct DAM categories, for example parameters
        /// with "A", "B", "A" give "A;B;".
        /// </summary>
        private void addDamCategToPmx()
        {
            // Categories are added in the enumeration order of the parameter dictionary, which
            // fixes the order within the final list.
            foreach (Parameter parameter in _parameterCollection.Values)
            {
                // Parameters with no category add nothing.
                if (false == string.IsNullOrEmpty(parameter.DamCateg))
                {
                    // The duplicate test is a substring search on the whole list, so a category
                    // that is a substring of one already listed, such as "A" after "AB;", is not
                    // added.
                    if ((string.IsNullOrEmpty(_multiFunctionKeyDamCateg)) ||
                        (false == _multiFunctionKeyDamCateg.Contains(parameter.DamCateg)))
                    {
                        // Appending to a null string in C# treats null as empty, so the first
                        // category produces "X;" with no leading separator.
                        _multiFunctionKeyDamCateg += parameter.DamCateg + ";";
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same version constant that SaveModel writes, so ModelVersion of a sheet model
        /// matches what its saved file will contain.
        /// </summary>
        private void addVersionToPmx()
        {
            _version = PMX.MODEL_VERSION_7_0;
        }

        /// <summary>
        /// Builds a model from an XML driver document; every setup element read here must exist, or
        /// indexing the empty node list with [0] yields null and the next InnerText throws.
        /// </summary>
        public PMX(XmlDocument driverXmlDocument, string modelName, string modelPoli, string modelMFKMod, string applicationRoot, bool encryption)
        {
            // modelPoli selects which per-model default values each parameter takes; an empty
            // string means the plain defaults are used.
            _modelName = modelName;
            _applicationRoot = applicationRoot;
            _parameterCollection = new Dictionary<int, Parameter>();
            _resourceCollection = new Dictionary<int, Resource>();
            _modelCollection = new Dictionary<int, string>();

            // GetElementsByTagName searches the whole document, so the P0435 version is found
            // wherever the element sits, not only inside Setup.
            XmlNode p0435VersionNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_P0435_VERSION)[0];
            // The P0435 version in the document is stored as the integer value of the enum.
            _p0435Version = (P0435.P0435Version)Convert.ToInt32(p0435VersionNode.InnerText);

            XmlNode isMicronetProtocolEnabledNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_IS_MICRONET_PROTOCOL_ENABLED)[0];
            // Boolean.Parse accepts only "True" or "False" in any case, with surrounding spaces;
            // the XML written by ToXml uses bool.ToString, which matches.
            _isMicronetProtocolEnabled = Boolean.Parse(isMicronetProtocolEnabledNode.InnerText);

            XmlNode bInModBusEnabledNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_IS_MODBUS_PROTOCOL_ENABLED)[0];
            _isModbusProtocolEnabled = Boolean.Parse(bInModBusEnabledNode.InnerText);

            // The protocol type is taken as plain text, with no check against the two recognised
            // type texts.
            XmlNode modbusProtocolTypeNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_MODBUS_PROTOCOL_TYPE)[0];
            _modbusProtocolType = modbusProtocolTypeNode.InnerText;

            XmlNode supportAlarmDownloadNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_ALARM_DOWNLOAD_SUPPORT)[0];
            _isAlarmDownloadSupported = Boolean.Parse(supportAlarmDownloadNode.InnerText);

            // Alarm addresses are read only when the feature is supported; otherwise they stay
            // null even if the document contains them.
            if (_isAlarmDownloadSupported == true)
            {
                // The Micronet alarm values use the element names without a suffix, while the
                // Modbus ones carry the Modbus suffix. All five elements are required once the
                // flag is True.
                XmlNode alarmCountAddressNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_ALARM_COUNT_ADDRESS)[0];
                _alarmCountAddressMicronet = alarmCountAddressNode.InnerText;
                XmlNode alarmStartAddressNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_ALARM_START_ADDRESS)[0];
                _alarmStartAddressMicronet = alarmStartAddressNode.InnerText;
                XmlNode alarmCountAddressModbusNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_ALARM_COUNT_ADDRESS_MODBUS)[0];
                _alarmCountAddressModbus = alarmCountAddressModbusNode.InnerText;
                XmlNode alarmStartAddressModbusNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_ALARM_START_ADDRESS_MODBUS)[0];
                _alarmStartAddressModbus = alarmStartAddressModbusNode.InnerText;
                XmlNode alarmMaxNumberNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_ALARM_MAX_NUMBER)[0];
                _alarmMaxNumber = alarmMaxNumberNode.InnerText;
            }

            // Base addresses have no support flag and are read unconditionally, so both elements
            // must be present in every driver document.
            XmlNode parametersBaseAddressMicronetNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_PARAMETERS_BASE_ADDRESS_MICRONET)[0];
            _parametersBaseAddressMicronet = parametersBaseAddressMicronetNode.InnerText;
            XmlNode parametersBaseAddressModbusNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_PARAMETERS_BASE_ADDRESS_MODBUS)[0];
            _parametersBaseAddressModbus = parametersBaseAddressModbusNode.InnerText;

            //Equivalenza
            XmlNode supportEquivalentsParameterNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_EQUIVALENTS_PARAMETER_SUPPORT)[0];
            _hasEquivalentsParameterSupported = Boolean.Parse(supportEquivalentsParameterNode.InnerText);

            // Area and index are read only when equivalence is supported.
            if (_hasEquivalentsParameterSupported == true)
            {
                XmlNode equivalentsParameterAreaNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_EQUIVALENTS_PARAMETER_AREA)[0];
                _equivalentsParameterArea = equivalentsParameterAreaNode.InnerText;
                XmlNode equivalentsParameterIndex = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_EQUIVALENTS_PARAMETER_INDEX)[0];
                _equivalentsParameterIndex = equivalentsParameterIndex.InnerText;
            }

            //Offset Freddo
            XmlNode supportColdParameterNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_COLD_PARAMETER_SUPPORT)[0];
            _hasColdParameterSupported = Boolean.Parse(supportColdParameterNode.InnerText);

            // The four cold values are read only when cold parameters are supported.
            if (_hasColdParameterSupported == true)
            {
                XmlNode coldParameterAreaNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_COLD_PARAMETER_AREA)[0];
                _coldParameterArea = coldParameterAreaNode.InnerText;
                XmlNode coldParameterIndex = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_COLD_PARAMETER_INDEX)[0];
                _coldParameterIndex = coldParameterIndex.InnerText;
                XmlNode coldParameterSecondaryAreaNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_COLD_PARAMETER_SECONDARY_AREA)[0];
                _coldParameterSecondaryArea = coldParameterSecondaryAreaNode.InnerText;
                XmlNode coldParameterSecondaryIndex = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_COLD_PARAMETER_SECONDARY_INDEX)[0];
                _coldParameterSecondaryIndex = coldParameterSecondaryIndex.InnerText;
            }

            // Aggiornamento Applicativo
            XmlNode supportApplicationUpgradeNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_APPLICATION_UPGRADE_SUPPORT)[0];
            // Application upgrade and test mode are single flags with no further values to read.
            _isApplicationUpgradeSupported = Boolean.Parse(supportApplicationUpgradeNode.InnerText);

            // Modalità Test
            XmlNode supportTestModeNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_TEST_MODE_SUPPORT)[0];
            _isTestModeSupported = Boolean.Parse(supportTestModeNode.InnerText);

            XmlNode multiFunctionKeyDamCategNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_DAM_CATEG)[0];
            // The DAM category list is read whether or not the multi-function key is supported.
            _multiFunctionKeyDamCateg = multiFunctionKeyDamCategNode.InnerText;

            //Tasto Multifunzione
            XmlNode supportMultiFunctionKeyNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_SUPPORT)[0];
            _isMultiFunctionKeySupported = Boolean.Parse(supportMultiFunctionKeyNode.InnerText);

            if (_isMultiFunctionKeySupported == true)
            {
                // The MOD value comes from the caller rather than the document, so the document's
                // own MOD element is ignored.
                _multiFunctionKeyMOD = modelMFKMod;
                // The remaining key values all come from the document and must all be present when
                // the key is supported.
                XmlNode multiFunctionKeyPCHNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_PCH)[0];
                _multiFunctionKeyPCH = multiFunctionKeyPCHNode.InnerText;
                XmlNode multiFunctionKeyDRVNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_DRV)[0];
                _multiFunctionKeyDRV = multiFunctionKeyDRVNode.InnerText;
                XmlNode multiFunctionKeyMapStopNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_MAP_STOP)[0];
                _multiFunctionKeyMapStop = multiFunctionKeyMapStopNode.InnerText;
                XmlNode multiFunctionKeySkipDamCategOnMFKNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_SKIP_DAM_CATEG_ON_MFK)[0];
                _multiFunctionKeySkipDamCategOnMFK = multiFunctionKeySkipDamCategOnMFKNode.InnerText;
                XmlNode multiFunctionKeyAlarmStartAddressNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_ALARM_START_ADDRESS)[0];
                _multiFunctionKeyAlarmStartAddress = multiFunctionKeyAlarmStartAddressNode.InnerText;
                XmlNode multiFunctionKeyModbusStandardWordMinNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_MODBUS_STANDARD_WORD_MIN)[0];
                _multiFunctionKeyModbusStandardWordMin = multiFunctionKeyModbusStandardWordMinNode.InnerText;
                XmlNode multiFunctionKeyModbusStandardWordMaxNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_MODBUS_STANDARD_WORD_MAX)[0];
                _multiFunctionKeyModbusStandardWordMax = multiFunctionKeyModbusStandardWordMaxNode.InnerText;
            }

            // Buffer and bootloader elements are required in every driver document; there is no
            // fallback to the defaults here.
            XmlNode modbusStandardDeviceBufferRxNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_MODBUS_STANDARD_DEVICE_BUFFER_RX)[0];
            _modbusStandardDeviceBufferRX = modbusStandardDeviceBufferRxNode.InnerText;
            XmlNode modbusStandardDeviceBufferTxNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_MODBUS_STANDARD_DEVICE_BUFFER_TX)[0];
            _modbusStandardDeviceBufferTX = modbusStandardDeviceBufferTxNode.InnerText;
            XmlNode bootloaderICFNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_BOOTLOADER_ICF)[0];
            _bootloaderICF = bootloaderICFNode.InnerText;
            XmlNode bootloaderEncryptionNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_BOOTLOADER_ENCRYPTION)[0];
            _bootloaderEncryption = bootloaderEncryptionNode.InnerText;
            XmlNode bootloaderDriverNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_BOOTLOADER_DRIVER)[0];
            _bootloaderDriver = bootloaderDriverNode.InnerText;
            XmlNode bootloaderProcessorTypeNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_BOOTLOADER_PROCESSOR_TYPE)[0];
            _bootloaderProcessorType = bootloaderProcessorTypeNode.InnerText;
            XmlNode bootloaderSizeNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_BOOTLOADER_SIZE)[0];
            _bootloaderSize = bootloaderSizeNode.InnerText;
            XmlNode bootloaderExtendedAreaEnabledNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_BOOTLOADER_EXTENDED_AREA_ENABLED)[0];
            _bootloaderExtendedAreaEnabled = bootloaderExtendedAreaEnabledNode.InnerText;
            XmlNode bootloaderExtendedAreaStartAddressNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_BOOTLOADER_EXTENDED_AREA_START_ADDRESS)[0];
            _bootloaderExtendedAreaStartAddress = bootloaderExtendedAreaStartAddressNode.InnerText;

            // Parameters are parsed after the whole setup block. The same modelPoli value applies
            // to every parameter, so every parameter picks its defaults from the same per-model
            // entry.
            XmlNode parameterRootNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_PARAMETERS)[0];
            foreach (XmlNode node in parameterRootNode.ChildNodes)
            {
                // Each child of the parameters element is parsed as one parameter; a duplicate id
                // makes Add throw.
                Parameter parameter = new Parameter(node, modelPoli);
                _parameterCollection.Add(parameter.Id, parameter);
            }

            XmlNode supportResourcesNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_SETUP_RESOURCES_SUPPORT)[0];
            // The resource support flag is read after the parameters, but the resources below are
            // loaded whether the flag is true or false.
            _isResourcesSupport = Boolean.Parse(supportResourcesNode.InnerText);

            // Resources have no per-model defaults, so their constructor takes only the node.
            XmlNode resourkeRootNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_RESOURCES)[0];
            foreach (XmlNode node in resourkeRootNode.ChildNodes)
            {
                Resource resource = new Resource(node);
                _resourceCollection.Add(resource.Id, resource);
            }

            // Each child of the models element has children named by a numeric model id with the
            // model name as content, matching what ToXml writes.
            XmlNode modelRootNode = driverXmlDocument.GetElementsByTagName(XML_ELEMENT_NAME_MODELS)[0];
            foreach (XmlNode node in modelRootNode.ChildNodes)
            {
                XmlNodeReader xmlNodeReader = new XmlNodeReader(node);
                // Read walks every node in the subtree, so the reader visits the wrapper too;
                // ReadElementContentAsString then moves past each element whose name is used as
                // the id.
                while (xmlNodeReader.Read())
                {
                    // The name has to be read before ReadElementContentAsString, because that call
                    // consumes the element and moves the reader past it.
                    string id = xmlNodeReader.Name;
                    string model = xmlNodeReader.ReadElementContentAsString();
                    // The element name must parse as an integer and be unique, otherwise Convert
                    // or Add throws.
                    _modelCollection.Add(Convert.ToInt32(id), model);
                }
            }
        }

        /// <summary>
        /// Creates a new dictionary from disk on every call; nothing is cached.
        /// </summary>
        public LocalizationDictionary GetLocalizationDictionary(string language)
        {
            // If neither the file for this language nor its legacy fallback exists, the result is
            // an empty dictionary whose indexer returns empty strings.
            return new LocalizationDictionary(_modelName, language, _applicationRoot);
        }

        /// <summary>
        /// Lists the names of model subfolders that contain at least one .pm2 or .pmx file whose
        /// name starts with the folder name.
        /// </summary>
        public static string[] GetModelCollection(string applicationRoot)
        {
            List<string> modelCollection = new List<string>();
            try
            {
                string modelFolder = applicationRoot + PMX.MODEL_FOLDER;
                // A missing MODELS folder makes GetDirectories throw DirectoryNotFoundException,
                // which is rewrapped below like any other SystemException.
                string[] subFolderCollection = Directory.GetDirectories(modelFolder);
                foreach (string subFolderFullPath in subFolderCollection)
                {
                    // GetFileName on a directory path returns its last segment, so
                    // C:\App\MODELS\M1 gives M1, the name later passed to the folder constructor.
                    string modelSubFolder = Path.GetFileName(subFolderFullPath);

                    // The "*" lets files such as "NAME_x.pm2" qualify, while the constructor only
                    // loads the exact name "NAME.pm?".
                    if (Directory.GetFiles(subFolderFullPath, modelSubFolder + "*" + PMX.MODEL_PM2_EXTENSION).Length > 0 ||
                        Directory.GetFiles(subFolderFullPath, modelSubFolder + "*" + PMX.MODEL_PMX_EXTENSION_DEVICE_MANAGER).Length > 0)
                    {
                        modelCollection.Add(modelSubFolder);
                    }
                }
            }
            catch (SystemException systemException)
            {
                throw new ModelRepositoryException(systemException);
            }
            // The names keep the order GetDirectories returns; they are not sorted.
            return modelCollection.ToArray();
        }

        /// <summary>
        /// Reads one INI-style model file into this instance: encoding, encryption and checksum
        /// depend on the extension, then each section becomes a parameter, a resource or the setup
        /// values.
        /// </summary>
        private void scanSinglePmxFile(string fileFullName)
        {
            Encoding encoding = null;
            // The extension test is a substring check on the full path, so a folder name
            // containing ".pmx" also selects this branch.
            if (fileFullName.Contains(MODEL_PMX_EXTENSION_DEVICE_MANAGER))
            {
                encoding = Encoding.GetEncoding(PMX_FILE_ENCODING_UTF8);
                // A file counts as encrypted when neither detection string can be found in plain
                // text; both section names are tried so a file with only resources is still
                // recognised.
                _encryption = (CryptographyHelper.IsFileEncrypted(fileFullName, encoding, PMX_ENCRYPTION_DETECT_STRING_PARAMETERS) ||
                               CryptographyHelper.IsFileEncrypted(fileFullName, encoding, PMX_ENCRYPTION_DETECT_STRING_RESOURCES));
            }
            else
            {
                // Legacy files are read as ISO-8859-1 and are never encrypted.
                encoding = Encoding.GetEncoding(PMX_FILE_ENCODING_ASCII);
                _encryption = false;
                // The checksum result accumulates across files, so one bad legacy file leaves
                // HasValidChecksum false for the whole model.
                _hasValidChecksum = _hasValidChecksum && (CryptographyHelper.TestFileCRC(fileFullName));
            }

            // The encryption and checksum checks above open the file on their own, before this
            // handle. File.Open with only an access mode shares nothing, so other readers are
            // blocked while the file is parsed.
            FileStream fileStream = File.Open(fileFullName, FileMode.Open, FileAccess.Read);
            Stream openedStream = fileStream;
            CryptoStream decryptedStream;
            // The decryption stream wraps the file stream, so closing order matters in the finally
            // block below.
            if (_encryption)
            {
                decryptedStream = CryptographyHelper.GetDecryptionStream(fileStream);
                openedStream = decryptedStream;
            }
            // StreamReader still honours a byte order mark at the start of the data, and a mark
            // found there takes precedence over the encoding given here.
            TextReader reader = new StreamReader(openedStream, encoding);
            IniFileHelper iniFileReader = new IniFileHelper(reader);
            try
            {
                // A section that matches none of the three tests below is ignored, so unknown
                // sections do not fail the scan.
                ICollection keyCollection = iniFileReader.GetKeys();
                foreach (string key in keyCollection)
                {
                    // Section names are matched by substring, so this test must stay before the
                    // resource test; a section named "Resource ..." never contains "Parameter".
                    if (key.Contains(Parameter.INI_KEY_PARAMETER_PREFIX))
                    {
                        // The id is the text after the first space of the section name, for
                        // example "Parameter 12" gives "12".
                        string id = getParameterIdStringFromIniKey(key);
                        // A missing IsStringValue reads as false and a missing CustomModel as
                        // true. Both are parsed later by the Parameter constructor with
                        // Boolean.Parse.
                        string isStringValue = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_IS_STRING_VALUE, Parameter.INI_VALUE_IS_STRING_VALUE_UNDEFINED);
                        string customModel = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_CUSTOM_MODEL, Parameter.INI_VALUE_CUSTOM_MODEL_UNDEFINED);
                        // Desc, Min, Max and Unit are required; if one is missing GetValue throws
                        // IniValueDoesntExistException, which is rethrown below.
                        string desc = iniFileReader.GetValue(key, Parameter.INI_VALUE_NAME_DESC);
                        string min = iniFileReader.GetValue(key, Parameter.INI_VALUE_NAME_MIN);
                        string max = iniFileReader.GetValue(key, Parameter.INI_VALUE_NAME_MAX);
                        string unit = iniFileReader.GetValue(key, Parameter.INI_VALUE_NAME_UNIT);
                        string defaultValue = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_DEFAULT_VALUE, Parameter.INI_VALUE_DEFAULT_VALUE_UNDEFINED);
                        // A missing Format becomes 0 once the Parameter constructor parses it with
                        // Int32.Parse.
                        string format = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_FORMAT, Parameter.INI_VALUE_FORMAT_UNDEFINED);
                        string groupId = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_GROUP_ID, Parameter.INI_VALUE_GROUP_ID_UNDEFINED);
                        string damCateg = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_DAM_CATEG, Parameter.INI_VALUE_DAM_CATEG_UNDEFINED);
                        string valueReference = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_VALUE_REFERENCE, Parameter.INI_VALUE_VALUE_REFERENCE_UNDEFINED);
                        string valueFilterRead = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_VALUE_FILTER_READ, Parameter.INI_VALUE_FILTER_UNDEFINED);
                        string valueFilterWrite = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_VALUE_FILTER_WRITE, Parameter.INI_VALUE_FILTER_UNDEFINED);
                        // Modbus reference values default to "-1" when the key is absent.
                        string modbusReference = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_MODBUS_REFERENCE, Parameter.INI_VALUE_VALUE_REFERENCE_UNDEFINED);
                        string modbusFilterRead = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_MODBUS_FILTER_READ, Parameter.INI_VALUE_FILTER_UNDEFINED);
                        string modbusFilterWrite = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_MODBUS_FILTER_WRITE, Parameter.INI_VALUE_FILTER_UNDEFINED);
                        // Missing word positions and protection values fall back to -1. This is
                        // the same text the expert-vertical check treats as no protection
                        // reference.
                        string wordPos = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_WORD_POS, Parameter.INI_VALUE_WORDPOS_UNDEFINED);
                        string binValueFilterRead = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_BIN_VALUE_FILTER_READ, Parameter.INI_VALUE_FILTER_UNDEFINED);
                        string binValueFilterWrite = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_BIN_VALUE_FILTER_WRITE, Parameter.INI_VALUE_FILTER_UNDEFINED);
                        // HasProtection defaults to false, but the protection values are still
                        // read and kept on the parameter even then.
                        string hasProtection = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_HAS_PROTECTION, Parameter.INI_VALUE_HAS_PROTECTION_UNDEFINED);
                        string defaultProtection = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_DEFAULT_PROTECTION, Parameter.INI_VALUE_PROTECTION_UNDEFINED);
                        string protectionReference = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_PROTECTION_REFERENCE, Parameter.INI_VALUE_PROTECTION_REFERENCE_UNDEFINED);
                        string protectionFilterRead = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_PROTECTION_FILTER_READ, Parameter.INI_VALUE_FILTER_UNDEFINED);
                        string protectionFilterWrite = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_PROTECTION_FILTER_WRITE, Parameter.INI_VALUE_FILTER_UNDEFINED);
                        string protectionWordPos = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_PROTECTION_WORD_POS, Parameter.INI_VALUE_PROTECTION_WORDPOS_UNDEFINED);
                        string binProtectionFilterRead = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_BIN_PROTECTION_FILTER_READ, Parameter.INI_VALUE_FILTER_UNDEFINED);
                        string binProtectionFilterWrite = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_BIN_PROTECTION_FILTER_WRITE, Parameter.INI_VALUE_FILTER_UNDEFINED);
                        string modbusProtectionReference = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_MODBUS_PROTECTION_REFERENCE, Parameter.INI_VALUE_PROTECTION_REFERENCE_UNDEFINED);
                        string modbusProtectionFilterRead = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_MODBUS_PROTECTION_FILTER_READ, Parameter.INI_VALUE_FILTER_UNDEFINED);
                        string modbusProtectionFilterWrite = getIniValueOrDefault(iniFileReader, key, Parameter.INI_VALUE_NAME_MODBUS_PROTECTION_FILTER_WRITE, Parameter.INI_VALUE_FILTER_UNDEFINED);

                        // The argument order must match the Parameter constructor exactly, since
                        // all arguments are strings and a swap would not fail at compile time.
                        Parameter parameter = new Parameter(id,
                            isStringValue, customModel, desc, min, max, unit, defaultValue, format,
                            valueReference, valueFilterRead, valueFilterWrite,
                            modbusReference, modbusFilterRead, modbusFilterWrite,
                            wordPos, binValueFilterRead, binValueFilterWrite,
                            hasProtection, defaultProtection,
                            protectionReference, protectionFilterRead, protectionFilterWrite,
                            protectionWordPos, binProtectionFilterRead, binProtectionFilterWrite,
                            modbusProtectionReference, modbusProtectionFilterRead, modbusProtectionFilterWrite,
                            groupId, damCateg);
                        // Ids must be unique across all scanned files of the model.
                        _parameterCollection.Add(parameter.Id, parameter);
                    }
                    else if (key.Contains(Resource.INI_KEY_RESOURCE_PREFIX))
                    {
                        // Resource ids use the same first-space split, so Resource 7 gives 7.
                        string id = getParameterIdStringFromIniKey(key);
                        // A resource section without a CustomModel value falls back to "true",
                        // the same default used for parameters.
                        string customModel = getIniValueOrDefault(iniFileReader, key, Resource.INI_VALUE_NAME_CUSTOM_MODEL, Resource.INI_VALUE_DEFAULT_CUSTOM_MODEL);
                        // Resources require Desc and Unit, but unlike parameters their Min and Max
                        // are optional and fall back to -1.
                        string desc = iniFileReader.GetValue(key, Resource.INI_VALUE_NAME_DESC);
                        string min = getIniValueOrDefault(iniFileReader, key, Resource.INI_VALUE_NAME_MIN, Resource.INI_VALUE_MIN_MAX_UNDEFINED);
                        string max = getIniValueOrDefault(iniFileReader, key, Resource.INI_VALUE_NAME_MAX, Resource.INI_VALUE_MIN_MAX_UNDEFINED);
                        string unit = iniFileReader.GetValue(key, Resource.INI_VALUE_NAME_UNIT);
                        // A missing Format falls back to 0 and a missing ResType to the
                        // resource-type default.
                        string format = getIniValueOrDefault(iniFileReader, key, Resource.INI_VALUE_NAME_FORMAT, Resource.INI_VALUE_DEFAULT_FORMAT);
                        string resourceType = getIniValueOrDefault(iniFileReader, key, Resource.INI_VALUE_NAME_RESOURCE_TYPE, Resource.INI_VALUE_DEFAULT_RESOURCE_TYPE);
                        // Resources without a Micronet reference fall back to a fixed reference,
                        // while a missing Modbus reference falls back to "-1".
                        string valueReference = getIniValueOrDefault(iniFileReader, key, Resource.INI_VALUE_NAME_VALUE_REFERENCE, Resource.INI_VALUE_DEFAULT_VALUE_REFERENCE);
                        string valueFilterRead = getIniValueOrDefault(iniFileReader, key, Resource.INI_VALUE_NAME_VALUE_FILTER_READ, Resource.INI_VALUE_DEFAULT_FILTER);
                        string valueFilterWrite = getIniValueOrDefault(iniFileReader, key, Resource.INI_VALUE_NAME_VALUE_FILTER_WRITE, Resource.INI_VALUE_DEFAULT_FILTER);
                        // Modbus values use the undefined defaults, so a resource with no Modbus
                        // entries gets reference -1 and empty filters.
                        string modbusReference = getIniValueOrDefault(iniFileReader, key, Resource.INI_VALUE_NAME_MODBUS_VALUE_REFERENCE, Resource.INI_VALUE_VALUE_REFERENCE_UNDEFINED);
                        string modbusFilterRead = getIniValueOrDefault(iniFileReader, key, Resource.INI_VALUE_NAME_MODBUS_VALUE_FILTER_READ, Resource.INI_VALUE_FILTER_UNDEFINED);
                        string modbusFilterWrite = getIniValueOrDefault(iniFileReader, key, Resource.INI_VALUE_NAME_MODBUS_VALUE_FILTER_WRITE, Resource.INI_VALUE_FILTER_UNDEFINED);

                        // As for parameters, all arguments are strings and their order must match
                        // the Resource constructor exactly, because a swap would still compile.
                        Resource resource = new Resource(id,
                            customModel, desc, min, max, unit, format, resourceType,
                            valueReference, valueFilterRead, valueFilterWrite,
                            modbusReference, modbusFilterRead, modbusFilterWrite);
                        _resourceCollection.Add(resource.Id, resource);
                    }
                    else if (key == INI_KEY_SETUP)
                    {
                        // A file without a Version value is treated as format "1.0".
                        _version = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_VERSION, MODEL_VERSION_DEFAULT);
                        // Files without a P0435 version are treated as version 3.
                        string p0435Version = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_P0435_VERSION, P0435_VERSION_DEFAULT_V3);
                        // A non-integer value makes Int32.Parse throw FormatException, which the
                        // folder constructor rewraps as ModelRepositoryException. The cast accepts
                        // any integer, even one with no matching enum member.
                        _p0435Version = (P0435.P0435Version)Int32.Parse(p0435Version);
                        // Defaults are passed as bool.ToString text, "True" or "False", so that
                        // Boolean.Parse can read both stored and default values the same way.
                        string isMicronetProtocolEnabled = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_IS_MICRONET_PROTOCOL_ENABLED, INI_VALUE_DEFAULT_MICRONET_PROTOCOL_ENABLED.ToString());
                        _isMicronetProtocolEnabled = Boolean.Parse(isMicronetProtocolEnabled);
                        string isModbusProtocolEnabled = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_IS_MODBUS_PROTOCOL_ENABLED, INI_VALUE_DEFAULT_MODBUS_PROTOCOL_ENABLED.ToString());
                        _isModbusProtocolEnabled = Boolean.Parse(isModbusProtocolEnabled);
                        // The protocol type text is stored as read, with no check against the
                        // recognised types.
                        _modbusProtocolType = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_MODBUS_PROTOCOL_TYPE, INI_VALUE_DEFAULT_MODBUS_PROTOCOL_TYPE);

                        string supportAlarmDownload = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_SUPPORT_ALARM_DOWNLOAD, INI_VALUE_DEFAULT_SUPPORT_ALARM_DOWNLOAD.ToString());
                        _isAlarmDownloadSupported = Boolean.Parse(supportAlarmDownload);
                        // Alarm addresses may be absent even when supported; then they stay null.
                        if (_isAlarmDownloadSupported)
                        {
                            _alarmCountAddressMicronet = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_ALARM_COUNT_ADDRESS, null);
                            _alarmStartAddressMicronet = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_ALARM_START_ADDRESS, null);
                            _alarmCountAddressModbus = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_ALARM_COUNT_ADDRESS_MODBUS, null);
                            _alarmStartAddressModbus = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_ALARM_START_ADDRESS_MODBUS, null);
                            _alarmMaxNumber = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_ALARM_MAX_NUMBER, null);
                        }

                        string supportApplicationUpgrade = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_SUPPORT_APPLICATION_UPGRADE, INI_VALUE_DEFAULT_SUPPORT_APPLICATION_UPGRADE.ToString());
                        // Each flag text is parsed with Boolean.Parse, so any text other than true
                        // or false, in any letter case, makes the scan fail with FormatException.
                        _isApplicationUpgradeSupported = Boolean.Parse(supportApplicationUpgrade);
                        string supportTestMode = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_SUPPORT_TEST_MODE, INI_VALUE_DEFAULT_SUPPORT_TEST_MODE.ToString());
                        _isTestModeSupported = Boolean.Parse(supportTestMode);
                        string supportResources = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_SUPPORT_RESOURCES, INI_VALUE_DEFAULT_SUPPORT_RESOURCES.ToString());
                        // SupportResources falls back to True, unlike every other Support flag
                        // here.
                        _isResourcesSupport = Boolean.Parse(supportResources);

                        // Read whether or not the multi-function key is supported.
                        _multiFunctionKeyDamCateg = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_DAM_CATEG, null);
                        string supportMultiFunctionKey = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_SUPPORT_MULTI_FUNCTION_KEY, INI_VALUE_DEFAULT_SUPPORT_MULTI_FUNCTION_KEY.ToString());
                        // Each key value below is optional and defaults to null when absent.
                        _isMultiFunctionKeySupported = Boolean.Parse(supportMultiFunctionKey);
                        if (_isMultiFunctionKeySupported)
                        {
                            _multiFunctionKeyMOD = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_MOD, null);
                            _multiFunctionKeyPCH = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_PCH, null);
                            _multiFunctionKeyDRV = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_DRV, null);
                            _multiFunctionKeyMapStop = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_MAP_STOP, null);
                            _multiFunctionKeySkipDamCategOnMFK = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_SKIP_DAM_CATEG_ON_MFK, null);
                            _multiFunctionKeyAlarmStartAddress = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_ALARM_START_ADDRESS, null);
                            _multiFunctionKeyModbusStandardWordMin = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_MODBUS_STANDARD_WORD_MIN, null);
                            _multiFunctionKeyModbusStandardWordMax = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_MODBUS_STANDARD_WORD_MAX, null);
                        }

                        string supportEquivalentsParameter = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_SUPPORT_EQUIVALENTS_PARAMETER, INI_VALUE_DEFAULT_SUPPORT_EQUIVALENTS_PARAMETER.ToString());
                        _hasEquivalentsParameterSupported = Boolean.Parse(supportEquivalentsParameter);
                        if (_hasEquivalentsParameterSupported)
                        {
                            _equivalentsParameterArea = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_EQUIVALENTS_PARAMETER_AREA, null);
                            _equivalentsParameterIndex = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_EQUIVALENTS_PARAMETER_INDEX, null);
                        }

                        string supportColdParameter = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_SUPPORT_COLD_PARAMETER, INI_VALUE_DEFAULT_SUPPORT_COLD_PARAMETER.ToString());
                        _hasColdParameterSupported = Boolean.Parse(supportColdParameter);
                        if (_hasColdParameterSupported)
                        {
                            _coldParameterArea = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_COLD_PARAMETER_AREA, null);
                            _coldParameterIndex = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_COLD_PARAMETER_INDEX, null);
                            _coldParameterSecondaryArea = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_COLD_PARAMETER_SECONDARY_AREA, null);
                            _coldParameterSecondaryIndex = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_COLD_PARAMETER_SECONDARY_INDEX, null);
                        }

                        // The model type comes from the extension for .pmx files; legacy files
                        // must carry an explicit ModelType value.
                        if (fileFullName.Contains(MODEL_PMX_EXTENSION_DEVICE_MANAGER))
                        {
                            // A .pmx file needs no ModelType value; DeviceManager is set even if
                            // the section contains one.
                            _type = ModelType.DeviceManager;
                        }
                        else
                        {
                            string modelType = null;
                            try
                            {
                                // Any failure reading ModelType, including a missing value, is
                                // reported as MissingModelTypeException.
                                modelType = iniFileReader.GetValue(key, INI_VALUE_NAME_MODEL_TYPE);
                            }
                            catch (Exception)
                            {
                                _type = ModelType.Unknown;
                                throw new MissingModelTypeException();
                            }
                            // A ModelType that is not an integer makes Int32.Parse throw; unknown
                            // integers give ModelType.Unknown.
                            switch (Int32.Parse(modelType))
                            {
                                case MODEL_TYPE_LEGACY_CUSTOM:
                                    _type = ModelType.LegacyCustom;
                                    break;
                                case MODEL_TYPE_LEGACY_EXPERT:
                                    _type = ModelType.LegacyExpert;
                                    break;
                                default:
                                    _type = ModelType.Unknown;
                                    break;
                            }
                        }

                        // Base addresses default to null, while buffer and bootloader values fall
                        // back to the class defaults.
                        _parametersBaseAddressMicronet = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_PARAMETERS_BASE_ADDRESS_MICRONET, null);
                        _parametersBaseAddressModbus = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_PARAMETERS_BASE_ADDRESS_MODBUS, null);
                        // Buffer and bootloader values fall back to the same defaults the fields
                        // started with. A file scanned later without these values therefore
                        // restores the defaults, even if an earlier file had set them.
                        _modbusStandardDeviceBufferRX = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_MODBUS_STANDARD_DEVICE_BUFFER_RX, INI_VALUE_DEFAULT_MODBUS_STANDARD_DEVICE_BUFFER_RX);
                        _modbusStandardDeviceBufferTX = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_MODBUS_STANDARD_DEVICE_BUFFER_TX, INI_VALUE_DEFAULT_MODBUS_STANDARD_DEVICE_BUFFER_TX);
                        _bootloaderICF = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_BOOTLOADER_ICF, INI_VALUE_DEFAULT_BOOTLOADER_ICF);
                        _bootloaderEncryption = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_BOOTLOADER_ENCRYPTION, INI_VALUE_DEFAULT_BOOTLOADER_ENCRYPTION);
                        _bootloaderDriver = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_BOOTLOADER_DRIVER, INI_VALUE_DEFAULT_BOOTLOADER_DRIVER);
                        _bootloaderProcessorType = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_BOOTLOADER_PROCESSOR_TYPE, INI_VALUE_DEFAULT_BOOTLOADER_PROCESSOR_TYPE);
                        _bootloaderSize = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_BOOTLOADER_SIZE, INI_VALUE_DEFAULT_BOOTLOADER_SIZE);
                        _bootloaderExtendedAreaEnabled = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_BOOTLOADER_EXTENDED_AREA_ENABLED, INI_VALUE_DEFAULT_BOOTLOADER_EXTENDED_AREA_ENABLED);
                        _bootloaderExtendedAreaStartAddress = getIniValueOrDefault(iniFileReader, INI_KEY_SETUP, INI_VALUE_NAME_SETUP_BOOTLOADER_EXTENDED_AREA_START_ADDRESS, INI_VALUE_DEFAULT_BOOTLOADER_EXTENDED_AREA_START_ADDRESS);
                    }
                }
            }
            catch (IniFileHelper.IniValueDoesntExistException valueDoesntExistException)
            {
                // The exception passes to the caller unchanged, and the finally block below still
                // closes the streams first.
                throw valueDoesntExistException;
            }
            finally
            {
                // Closing the reader also closes the stream it wraps; the extra Close calls on the
                // same streams have no further effect.
                reader.Close();
                if (_encryption)
                {
                    openedStream.Close();
                }
                fileStream.Close();
            }
        }
        /// <summary>
        /// Returns valueDefault, which may be null, when the value name is absent from the section.
        /// </summary>
        private string getIniValueOrDefault(IniFileHelper iniFileReader, string iniKey, string valueName, string valueDefault)
        {
            // Starts from the default, which may be null, and replaces it only when the section
            // holds the value. Every call therefore costs two lookups in the helper.
            string returnValue = valueDefault;
            if (iniFileReader.ValueExists(iniKey, valueName))
            {
                returnValue = iniFileReader.GetValue(iniKey, valueName);
            }
            return returnValue;
        }

        /// <summary>
        /// Writes one file per entry, named "&lt;model&gt;.&lt;key&gt;" in the model folder,
        /// overwriting any existing file; keys are language codes, as produced by
        /// GetGeneratedDictionary.
        /// </summary>
        public void SaveDictionary(Dictionary<string, string> dictionaryTextCollection)
        {
            // Uses the instance's model name and root. The model folder must already exist,
            // because StreamWriter does not create directories, unlike SaveModel.
            string modelFolder = _applicationRoot + MODEL_FOLDER + _modelName + @"\";
            foreach (KeyValuePair<string, string> pair in dictionaryTextCollection)
            {
                // For model M1 and key en-GB the file is M1.en-GB in the model folder, the same
                // name LocalizationDictionary looks for when it loads that language.
                string fileNameFullPath = modelFolder + _modelName + "." + pair.Key;
                TextWriter writer = new StreamWriter(fileNameFullPath, false, Encoding.GetEncoding(PMX_FILE_ENCODING_UTF8));
                writer.Write(pair.Value);
                writer.Close();
            }
        }
        /// <summary>
        /// Writes the model as a .pmx file in UTF-8, optionally encrypted; the setup section is
        /// written first, then parameters and resources.
        /// </summary>
        public void SaveModel(bool useEncryption)
        {
            string modelFolder = _applicationRoot + MODEL_FOLDER + _modelName + @"\";
            DirectoryInfo directoryInfo = new DirectoryInfo(modelFolder);
            // Creating a folder that already exists does nothing, so this only matters for a new
            // model.
            directoryInfo.Create();
            // The folder path already ends with a backslash, so the extra one gives a doubled
            // separator, which Windows path handling accepts.
            string fileNameFullPath = modelFolder + @"\" + _modelName + MODEL_PMX_EXTENSION_DEVICE_MANAGER;
            IniFileHelper iniFileHelper = new IniFileHelper();
            // FileMode.Create truncates an existing file, so a failure part-way leaves a partial
            // model file.
            FileStream fileStream = File.Open(fileNameFullPath, FileMode.Create);
            Stream encryptedStream = fileStream;
            if (useEncryption)
            {
                // The encryption stream wraps the file stream, so text written below is encrypted
                // on its way to disk.
                encryptedStream = CryptographyHelper.GetEncryptionStream(fileStream);
            }
            // UTF-8 here matches the encoding the scanner uses for .pmx files.
            TextWriter writer = new StreamWriter(encryptedStream, Encoding.GetEncoding(PMX_FILE_ENCODING_UTF8));

            iniFileHelper.AddKey(INI_KEY_SETUP);
            IDictionary setupValueCollection = iniFileHelper.GetValues(INI_KEY_SETUP);

            // The scanner never reads the Model value back; a scanned model takes its name from
            // the folder.
            setupValueCollection.Add(INI_VALUE_NAME_MODEL, _modelName);
            // The saved version is always the current format version, whatever version was read.
            setupValueCollection.Add(INI_VALUE_NAME_VERSION, MODEL_VERSION_7_0);
            // The enum is stored as its integer value, matching how the scanner parses it back.
            setupValueCollection.Add(INI_VALUE_NAME_P0435_VERSION, (int)_p0435Version);
            // Booleans are added as objects; the INI writer is expected to format them as "True"
            // or "False", which Boolean.Parse reads back.
            setupValueCollection.Add(INI_VALUE_NAME_IS_MICRONET_PROTOCOL_ENABLED, _isMicronetProtocolEnabled);
            setupValueCollection.Add(INI_VALUE_NAME_IS_MODBUS_PROTOCOL_ENABLED, _isModbusProtocolEnabled);
            setupValueCollection.Add(INI_VALUE_NAME_MODBUS_PROTOCOL_TYPE, _modbusProtocolType);

            // Each Support flag is written even when false, so a reload reads the stored flag
            // instead of the fallback.
            setupValueCollection.Add(INI_VALUE_NAME_SETUP_SUPPORT_ALARM_DOWNLOAD, _isAlarmDownloadSupported);
            // Optional groups are written only when supported, mirroring the conditional reads in
            // the scanner.
            if (_isAlarmDownloadSupported)
            {
                setupValueCollection.Add(INI_VALUE_NAME_SETUP_ALARM_COUNT_ADDRESS, _alarmCountAddressMicronet);
                setupValueCollection.Add(INI_VALUE_NAME_SETUP_ALARM_START_ADDRESS, _alarmStartAddressMicronet);
                setupValueCollection.Add(INI_VALUE_NAME_SETUP_ALARM_COUNT_ADDRESS_MODBUS, _alarmCountAddressModbus);
                setupValueCollection.Add(INI_VALUE_NAME_SETUP_ALARM_START_ADDRESS_MODBUS, _alarmStartAddressModbus);
                setupValueCollection.Add(INI_VALUE_NAME_SETUP_ALARM_MAX_NUMBER, _alarmMaxNumber);
            }

            setupValueCollection.Add(INI_VALUE_NAME_SETUP_SUPPORT_TEST_MODE, _isTestModeSupported);
            setupValueCollection.Add(INI_VALUE_NAME_SETUP_SUPPORT_APPLICATION_UPGRADE, _isApplicationUpgradeSupported);
            setupValueCollection.Add(INI_VALUE_NAME_SETUP_SUPPORT_RESOURCES, _isResourcesSupport);

            // Written whether or not the multi-function key is supported, matching the
            // unconditional read.
            setupValueCollection.Add(INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_DAM_CATEG, _multiFunctionKeyDamCateg);
            setupValueCollection.Add(INI_VALUE_NAME_SETUP_SUPPORT_MULTI_FUNCTION_KEY, _isMultiFunctionKeySupported);
            if (_isMultiFunctionKeySupported)
            {
                setupValueCollection.Add(INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_MOD, _multiFunctionKeyMOD);
                setupValueCollection.Add(INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_PCH, _multiFunctionKeyPCH);
                setupValueCollection.Add(INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_DRV, _multiFunctionKeyDRV);
                setupValueCollection.Add(INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_MAP_STOP, _multiFunctionKeyMapStop);
                setupValueCollection.Add(INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_SKIP_DAM_CATEG_ON_MFK, _multiFunctionKeySkipDamCategOnMFK);
                setupValueCollection.Add(INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_ALARM_START_ADDRESS, _multiFunctionKeyAlarmStartAddress);
                setupValueCollection.Add(INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_MODBUS_STANDARD_WORD_MIN, _multiFunctionKeyModbusStandardWordMin);
                setupValueCollection.Add(INI_VALUE_NAME_SETUP_MULTI_FUNCTION_KEY_MODBUS_STANDARD_WORD_MAX, _multiFunctionKeyModbusStandardWordMax);
            }

            // Base addresses are written unconditionally, like the buffer and bootloader values
            // further down.
            setupValueCollection.Add(INI_VALUE_NAME_SETUP_PARAMETERS_BASE_ADDRESS_MICRONET, _parametersBaseAddressMicronet);
            setupValueCollection.Add(INI_VALUE_NAME_SETUP_PARAMETERS_BASE_ADDRESS_MODBUS, _parametersBaseAddressModbus);

            setupValueCollection.Add(INI_VALUE_NAME_SETUP_SUPPORT_EQUIVALENTS_PARAMETER, _hasEquivalentsParameterSupported);
            if (_hasEquivalentsParameterSupported)
            {
                setupValueCollection.Add(INI_VALUE_NAME_SETUP_EQUIVALENTS_PARAMETER_AREA, _equivalentsParameterArea);
                setupValueCollection.Add(INI_VALUE_NAME_SETUP_EQUIVALENTS_PARAMETER_INDEX, _equivalentsParameterIndex);
            }

            setupValueCollection.Add(INI_VALUE_NAME_SETUP_SUPPORT_COLD_PARAMETER, _hasColdParameterSupported);
            if (_hasColdParameterSupported)
            {
                setupValueCollection.Add(INI_VALUE_NAME_SETUP_COLD_PARAMETER_AREA, _coldParameterArea);
                setupValueCollection.Add(INI_VALUE_NAME_SETUP_COLD_PARAMETER_INDEX, _coldParameterIndex);
                setupValueCollection.Add(INI_VALUE_NAME_SETUP_COLD_PARAMETER_SECONDARY_AREA, _coldParameterSecondaryArea);
                setupValueCollection.Add(INI_VALUE_NAME_SETUP_COLD_PARAMETER_SECONDARY_INDEX, _coldParameterSecondaryIndex);
            }

            // On reload these are read with the class defaults as fallbacks, so omitting them
            // would silently reset them.
            setupValueCollection.Add(INI_VALUE_NAME_SETUP_MODBUS_STANDARD_DEVICE_BUFFER_RX, _modbusStandardDeviceBufferRX);
            setupValueCollection.Add(INI_VALUE_NAME_SETUP_MODBUS_STANDARD_DEVICE_BUFFER_TX, _modbusStandardDeviceBufferTX);
            setupValueCollection.Add(INI_VALUE_NAME_SETUP_BOOTLOADER_ICF, _bootloaderICF);
            setupValueCollection.Add(INI_VALUE_NAME_SETUP_BOOTLOADER_ENCRYPTION, _bootloaderEncryption);
            setupValueCollection.Add(INI_VALUE_NAME_SETUP_BOOTLOADER_DRIVER, _bootloaderDriver);
            setupValueCollection.Add(INI_VALUE_NAME_SETUP_BOOTLOADER_PROCESSOR_TYPE, _bootloaderProcessorType);
            setupValueCollection.Add(INI_VALUE_NAME_SETUP_BOOTLOADER_SIZE, _bootloaderSize);
            setupValueCollection.Add(INI_VALUE_NAME_SETUP_BOOTLOADER_EXTENDED_AREA_ENABLED, _bootloaderExtendedAreaEnabled);
            setupValueCollection.Add(INI_VALUE_NAME_SETUP_BOOTLOADER_EXTENDED_AREA_START_ADDRESS, _bootloaderExtendedAreaStartAddress);

            // Parameters are written in dictionary enumeration order; unlike ToXml, no sort by id
            // is applied here.
            foreach (Parameter parameter in _parameterCollection.Values)
            {
                // The section name is the prefix, one space, then the id, the format
                // getParameterIdStringFromIniKey splits on.
                string parameterIniKey = Parameter.INI_KEY_PARAMETER_PREFIX + " " + parameter.Id;
                iniFileHelper.AddKey(parameterIniKey);
                IDictionary propertyCollection = iniFileHelper.GetValues(parameterIniKey);
                // Only non-empty properties are included, and the protection group only when the
                // parameter has protection.
                Dictionary<string, string> parameterPropertyCollection = parameter.GetPmxParameterPropertyCollection();
                foreach (KeyValuePair<string, string> pair in parameterPropertyCollection)
                {
                    // Property names are unique per section because each collection is a
                    // Dictionary.
                    propertyCollection.Add(pair.Key, pair.Value);
                }
            }
            foreach (Resource resource in _resourceCollection.Values)
            {
                // Resource sections use the same prefix, space and id form, for example Resource
                // 7, which the scanner splits the same way.
                string resourceIniKey = Resource.INI_KEY_RESOURCE_PREFIX + " " + resource.Id;
                iniFileHelper.AddKey(resourceIniKey);
                IDictionary propertyCollection = iniFileHelper.GetValues(resourceIniKey);
                Dictionary<string, string> resourcePropertyCollection = resource.GetPmxResourcePropertyCollection();
                foreach (KeyValuePair<string, string> pair in resourcePropertyCollection)
                {
                    propertyCollection.Add(pair.Key, pair.Value);
                }
            }

            // Saving must happen before the writer is closed; closing flushes the text and, when
            // encrypted, the final crypto block.
            iniFileHelper.Save(writer);
            // Closing the writer closes the encryption stream and the file stream beneath it, so
            // the following Close calls have no further effect.
            writer.Close();
            if (useEncryption)
            {
                encryptedStream.Close();
                fileStream.Close();
            }
            else
            {
                fileStream.Close();
            }
        }

        /// <summary>
        /// Builds the XML form of the model; the element layout must match what the driver-document
        /// constructor reads back.
        /// </summary>
        public XmlDocument ToXml()
        {
            XmlDocument doc = new XmlDocument();

            // Model is the single root, with Setup, Parameters, Resources and Models as its
            // children in that order.
            XmlNode root = doc.CreateElement(PMX.XML_ROOT_ELEMENT_NAME);
            doc.AppendChild(root);

            XmlElement setupNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP);
            root.AppendChild(setupNode);
            // The Version element is written, but the driver-document constructor does not read
            // it, so a model loaded from XML has a null version.
            XmlElement modelVersionNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_VERSION);
            XmlElement p0435VersionNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_P0435_VERSION);
            XmlElement supportAlarmDownloadNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_ALARM_DOWNLOAD_SUPPORT);
            XmlElement supportTestModeNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_TEST_MODE_SUPPORT);
            XmlElement supportApplicationUpgradeNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_APPLICATION_UPGRADE_SUPPORT);
            XmlElement supportMultiFunctionKeyNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_SUPPORT);
            XmlElement supportResourcesNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_RESOURCES_SUPPORT);

            XmlElement bInMicronetEnabledNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_IS_MICRONET_PROTOCOL_ENABLED);
            XmlElement bInModBusEnabledNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_IS_MODBUS_PROTOCOL_ENABLED);
            XmlElement modbusProtocolTypeNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_MODBUS_PROTOCOL_TYPE);

            // _version is null for a model built from the folder when no setup section set it,
            // which gives an empty element.
            modelVersionNode.InnerText = _version;
            // Written as the enum's integer, which the reader converts back with Convert.ToInt32
            // and a cast.
            p0435VersionNode.InnerText = ((Int32)_p0435Version).ToString();
            // bool.ToString gives True or False, which are the texts Boolean.Parse reads back.
            supportAlarmDownloadNode.InnerText = _isAlarmDownloadSupported.ToString();
            supportTestModeNode.InnerText = _isTestModeSupported.ToString();
            supportApplicationUpgradeNode.InnerText = _isApplicationUpgradeSupported.ToString();
            supportMultiFunctionKeyNode.InnerText = _isMultiFunctionKeySupported.ToString();
            supportResourcesNode.InnerText = _isResourcesSupport.ToString();
            bInMicronetEnabledNode.InnerText = _isMicronetProtocolEnabled.ToString();
            bInModBusEnabledNode.InnerText = _isModbusProtocolEnabled.ToString();
            modbusProtocolTypeNode.InnerText = _modbusProtocolType;

            setupNode.AppendChild(modelVersionNode);
            setupNode.AppendChild(p0435VersionNode);
            setupNode.AppendChild(supportAlarmDownloadNode);
            setupNode.AppendChild(supportTestModeNode);
            setupNode.AppendChild(supportApplicationUpgradeNode);
            setupNode.AppendChild(supportMultiFunctionKeyNode);
            setupNode.AppendChild(supportResourcesNode);
            setupNode.AppendChild(bInMicronetEnabledNode);
            setupNode.AppendChild(bInModBusEnabledNode);
            setupNode.AppendChild(modbusProtocolTypeNode);

            // The base addresses are written even when null, because the reader requires both
            // elements.
            XmlElement parametersBaseAddressMicronetNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_PARAMETERS_BASE_ADDRESS_MICRONET);
            XmlElement parametersBaseAddressModbusNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_PARAMETERS_BASE_ADDRESS_MODBUS);
            parametersBaseAddressMicronetNode.InnerText = _parametersBaseAddressMicronet;
            parametersBaseAddressModbusNode.InnerText = _parametersBaseAddressModbus;
            setupNode.AppendChild(parametersBaseAddressMicronetNode);
            setupNode.AppendChild(parametersBaseAddressModbusNode);

            // Equivalenza
            XmlElement equivalentsParameterSupportNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_EQUIVALENTS_PARAMETER_SUPPORT);
            equivalentsParameterSupportNode.InnerText = _hasEquivalentsParameterSupported.ToString();
            setupNode.AppendChild(equivalentsParameterSupportNode);
            // The equivalence group is always written, with empty elements when unsupported, so
            // the reader finds every element by name.
            XmlElement equivalentsParameterNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_EQUIVALENTS_PARAMETER);
            setupNode.AppendChild(equivalentsParameterNode);
            XmlElement equivalentsParameterAreaNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_EQUIVALENTS_PARAMETER_AREA);
            equivalentsParameterAreaNode.InnerText = _equivalentsParameterArea;
            XmlElement equivalentsParameterIndexNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_EQUIVALENTS_PARAMETER_INDEX);
            equivalentsParameterIndexNode.InnerText = _equivalentsParameterIndex;
            equivalentsParameterNode.AppendChild(equivalentsParameterAreaNode);
            equivalentsParameterNode.AppendChild(equivalentsParameterIndexNode);

            // Offset Freddo
            XmlElement coldParameterSupportNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_COLD_PARAMETER_SUPPORT);
            coldParameterSupportNode.InnerText = _hasColdParameterSupported.ToString();
            setupNode.AppendChild(coldParameterSupportNode);
            // The cold group is always written too, with empty children when unsupported.
            XmlElement coldParameterNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_COLD_PARAMETER);
            setupNode.AppendChild(coldParameterNode);
            XmlElement coldParameterAreaNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_COLD_PARAMETER_AREA);
            coldParameterAreaNode.InnerText = _coldParameterArea;
            XmlElement coldParameterIndexNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_COLD_PARAMETER_INDEX);
            coldParameterIndexNode.InnerText = _coldParameterIndex;
            XmlElement coldParameterSecondaryAreaNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_COLD_PARAMETER_SECONDARY_AREA);
            coldParameterSecondaryAreaNode.InnerText = _coldParameterSecondaryArea;
            XmlElement coldParameterSecondaryIndexNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_COLD_PARAMETER_SECONDARY_INDEX);
            coldParameterSecondaryIndexNode.InnerText = _coldParameterSecondaryIndex;
            coldParameterNode.AppendChild(coldParameterAreaNode);
            coldParameterNode.AppendChild(coldParameterIndexNode);
            coldParameterNode.AppendChild(coldParameterSecondaryAreaNode);
            coldParameterNode.AppendChild(coldParameterSecondaryIndexNode);

            //Alarm Download
            XmlElement alarmDownloadNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_ALARM_DOWNLOAD);
            setupNode.AppendChild(alarmDownloadNode);
            XmlElement alarmCountAddressNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_ALARM_COUNT_ADDRESS);
            XmlElement alarmStartAddressNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_ALARM_START_ADDRESS);
            XmlElement alarmCountAddressModbusNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_ALARM_COUNT_ADDRESS_MODBUS);
            XmlElement alarmStartAddressModbusNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_ALARM_START_ADDRESS_MODBUS);
            XmlElement alarmMaxNumberNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_ALARM_MAX_NUMBER);
            alarmCountAddressNode.InnerText = _alarmCountAddressMicronet;
            alarmStartAddressNode.InnerText = _alarmStartAddressMicronet;
            alarmCountAddressModbusNode.InnerText = _alarmCountAddressModbus;
            alarmStartAddressModbusNode.InnerText = _alarmStartAddressModbus;
            alarmMaxNumberNode.InnerText = _alarmMaxNumber;
            alarmDownloadNode.AppendChild(alarmCountAddressNode);
            alarmDownloadNode.AppendChild(alarmStartAddressNode);
            alarmDownloadNode.AppendChild(alarmCountAddressModbusNode);
            alarmDownloadNode.AppendChild(alarmStartAddressModbusNode);
            alarmDownloadNode.AppendChild(alarmMaxNumberNode);

            //Tasto Multifunzione
            XmlElement multiFunctionKeyNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY);
            setupNode.AppendChild(multiFunctionKeyNode);
            XmlElement multiFunctionKeyModNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_MOD);
            XmlElement multiFunctionKeyPCHNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_PCH);
            XmlElement multiFunctionKeyDRVNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_DRV);
            XmlElement multiFunctionKeyMapStopNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_MAP_STOP);
            // The DAM category element sits inside the multi-function key group, but the reader
            // finds it by name anywhere in the document.
            XmlElement multiFunctionKeyDamCateg = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_DAM_CATEG);
            XmlElement multiFunctionKeySkipDamCategOnMFK = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_SKIP_DAM_CATEG_ON_MFK);
            XmlElement multiFunctionKeyAlarmStartAddressNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_ALARM_START_ADDRESS);
            XmlElement multiFunctionKeyModbusStandardWordMinNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_MODBUS_STANDARD_WORD_MIN);
            XmlElement multiFunctionKeyModbusStandardWordMaxNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_MULTI_FUNCTION_KEY_MODBUS_STANDARD_WORD_MAX);

            multiFunctionKeyModNode.InnerText = _multiFunctionKeyMOD;
            multiFunctionKeyPCHNode.InnerText = _multiFunctionKeyPCH;
            multiFunctionKeyDRVNode.InnerText = _multiFunctionKeyDRV;
            multiFunctionKeyMapStopNode.InnerText = _multiFunctionKeyMapStop;
            multiFunctionKeyDamCateg.InnerText = _multiFunctionKeyDamCateg;
            multiFunctionKeySkipDamCategOnMFK.InnerText = _multiFunctionKeySkipDamCategOnMFK;
            multiFunctionKeyAlarmStartAddressNode.InnerText = _multiFunctionKeyAlarmStartAddress;
            multiFunctionKeyModbusStandardWordMinNode.InnerText = _multiFunctionKeyModbusStandardWordMin;
            multiFunctionKeyModbusStandardWordMaxNode.InnerText = _multiFunctionKeyModbusStandardWordMax;

            multiFunctionKeyNode.AppendChild(multiFunctionKeyModNode);
            multiFunctionKeyNode.AppendChild(multiFunctionKeyPCHNode);
            multiFunctionKeyNode.AppendChild(multiFunctionKeyDRVNode);
            multiFunctionKeyNode.AppendChild(multiFunctionKeyMapStopNode);
            multiFunctionKeyNode.AppendChild(multiFunctionKeyDamCateg);
            multiFunctionKeyNode.AppendChild(multiFunctionKeySkipDamCategOnMFK);
            multiFunctionKeyNode.AppendChild(multiFunctionKeyAlarmStartAddressNode);
            multiFunctionKeyNode.AppendChild(multiFunctionKeyModbusStandardWordMinNode);
            multiFunctionKeyNode.AppendChild(multiFunctionKeyModbusStandardWordMaxNode);

            // The buffers are direct children of Setup, while the bootloader values sit inside
            // their own wrapper element.
            XmlElement modbusStandardDeviceBufferRxNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_MODBUS_STANDARD_DEVICE_BUFFER_RX);
            XmlElement modbusStandardDeviceBufferTxNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_MODBUS_STANDARD_DEVICE_BUFFER_TX);
            modbusStandardDeviceBufferRxNode.InnerText = _modbusStandardDeviceBufferRX;
            setupNode.AppendChild(modbusStandardDeviceBufferRxNode);
            modbusStandardDeviceBufferTxNode.InnerText = _modbusStandardDeviceBufferTX;
            setupNode.AppendChild(modbusStandardDeviceBufferTxNode);

            XmlElement bootloaderNode = doc.CreateElement(XML_ELEMENT_NAME_SETUP_BOOTLOADER);
            setupNode.AppendChild(bootloaderNode);
            XmlElement bootloaderICFNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_BOOTLOADER_ICF);
            XmlElement bootloaderEncryptionNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_BOOTLOADER_ENCRYPTION);
            XmlElement bootloaderDriverNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_BOOTLOADER_DRIVER);
            XmlElement bootloaderProcessorTypeNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_BOOTLOADER_PROCESSOR_TYPE);
            XmlElement bootloaderSizeNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_BOOTLOADER_SIZE);
            XmlElement bootloaderExtendedAreaEnabledNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_BOOTLOADER_EXTENDED_AREA_ENABLED);
            XmlElement bootloaderExtendedAreaStartAddressNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_SETUP_BOOTLOADER_EXTENDED_AREA_START_ADDRESS);

            bootloaderICFNode.InnerText = _bootloaderICF;
            bootloaderEncryptionNode.InnerText = _bootloaderEncryption;
            bootloaderDriverNode.InnerText = _bootloaderDriver;
            bootloaderProcessorTypeNode.InnerText = _bootloaderProcessorType;
            bootloaderSizeNode.InnerText = _bootloaderSize;
            bootloaderExtendedAreaEnabledNode.InnerText = _bootloaderExtendedAreaEnabled;
            bootloaderExtendedAreaStartAddressNode.InnerText = _bootloaderExtendedAreaStartAddress;

            bootloaderNode.AppendChild(bootloaderICFNode);
            bootloaderNode.AppendChild(bootloaderEncryptionNode);
            bootloaderNode.AppendChild(bootloaderDriverNode);
            bootloaderNode.AppendChild(bootloaderProcessorTypeNode);
            bootloaderNode.AppendChild(bootloaderSizeNode);
            bootloaderNode.AppendChild(bootloaderExtendedAreaEnabledNode);
            bootloaderNode.AppendChild(bootloaderExtendedAreaStartAddressNode);

            // The Parameters element follows the whole Setup element under the root.
            XmlElement parametersNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_PARAMETERS);
            root.AppendChild(parametersNode);

            // The values are copied into a list because a dictionary cannot be sorted in place.
            List<Parameter> parameterCollectionSorted = new List<Parameter>(_parameterCollection.Values);

            // Sorted by id so the output order does not depend on dictionary order.
            parameterCollectionSorted.Sort(new Parameter.IdComparer());
            foreach (Parameter parameter in parameterCollectionSorted)
            {
                // ToXml already appends the node to parametersNode; appending the same node again
                // only moves it to the end, so the sorted order is kept.
                XmlNode parameterNode = parameter.ToXml(doc, parametersNode);

                parametersNode.AppendChild(parameterNode);
            }

            // Resources are sorted by id the same way as parameters, so the XML output is stable
            // across runs.
            XmlElement resourcesNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_RESOURCES);
            root.AppendChild(resourcesNode);
            List<Resource> resourceCollectionSorted = new List<Resource>(_resourceCollection.Values);
            resourceCollectionSorted.Sort(new Resource.IdComparer());
            foreach (Resource resource in resourceCollectionSorted)
            {
                XmlNode resourceNode = resource.ToXml(doc, resourcesNode);

                resourcesNode.AppendChild(resourceNode);
            }

            // Model entries are written in dictionary order, without sorting.
            XmlElement modelsNode = doc.CreateElement(PMX.XML_ELEMENT_NAME_MODELS);
            root.AppendChild(modelsNode);
            foreach (KeyValuePair<int, string> model in _modelCollection)
            {
                // Each model id becomes an element name; XML names cannot start with a digit, so
                // CreateElement throws for a numeric id.
                XmlElement n = doc.CreateElement(model.Key.ToString());
                n.InnerText = model.Value;
                modelsNode.AppendChild(n);
            }

            return doc;
        }

        /// <summary>
        /// Keyed by language; only valid after the specification-sheet constructor, which fills the
        /// dictionary list.
        /// </summary>
        public Dictionary<string, string> GetGeneratedDictionary()
        {
            Dictionary<string, string> dictionaryTextCollection = new Dictionary<string, string>();

            foreach (LocalizationDictionary dictionary in _dictionaryCollection)
            {
                // Each value is the INI text of one dictionary, ready for SaveDictionary, which
                // uses the key as the file extension.
                dictionaryTextCollection.Add(dictionary.Language, dictionary.ToString());
            }
            return dictionaryTextCollection;
        }

        /// <summary>
        /// Returns everything after the first space; with no space IndexOf gives -1, so the start
        /// is 0 and the whole key is returned.
        /// </summary>
        private string getParameterIdStringFromIniKey(string iniKey)
        {
            // For Parameter 12 the space is at index 9, so the id starts at 10 and the length is
            // 12 minus 10, that is 2, giving 12.
            int parameterIdStart = iniKey.IndexOf(PARAMETER_KEY_SEPARATOR) + 1;
            int parameterIdLength = iniKey.Length - parameterIdStart;
            return iniKey.Substring(parameterIdStart, parameterIdLength);
        }

        /// <summary>
        /// Compares dotted versions by removing the dots and comparing the integers, for example
        /// "7.0" gives 70 and "6.0" gives 60, so true; this is only meaningful when both have the
        /// same number of digits per part.
        /// </summary>
        public static bool IsModel1GreaterOrEqualThanModel2(string model1, string model2)
        {
            // Removing the dots joins the parts, so 6.10 becomes 610, which compares as greater
            // than 70 from 7.0.
            string model1Sanitize = model1.Replace(".", "");
            string model2Sanitize = model2.Replace(".", "");

            // Convert.ToInt32 throws FormatException for text that is not a whole number.
            int model1Int = Convert.ToInt32(model1Sanitize);
            int model2Int = Convert.ToInt32(model2Sanitize);

            bool condition = (model1Int >= model2Int);

            return condition;
        }

        /// <summary>
        /// Version 4 models allow all three Micronet access kinds; any other version allows only
        /// physical access.
        /// </summary>
        public List<MicronetReadWriteType> GetMicronetReadWriteTypeSupportedByModelVersion()
        {
            List<MicronetReadWriteType> micronetReadWriteTypeSupportedByModelVersionCollection = new List<MicronetReadWriteType>();
            // Only version 4 gets the longer list; Unknown and every other version take the else
            // branch.
            if (_p0435Version == P0435.P0435Version.V4)
            {
                micronetReadWriteTypeSupportedByModelVersionCollection.Add(MicronetReadWriteType.Physical);
                micronetReadWriteTypeSupportedByModelVersionCollection.Add(MicronetReadWriteType.PhysicalExtended);
                micronetReadWriteTypeSupportedByModelVersionCollection.Add(MicronetReadWriteType.Logical);
            }
            else
            {
                micronetReadWriteTypeSupportedByModelVersionCollection.Add(MicronetReadWriteType.Physical);
            }
            return micronetReadWriteTypeSupportedByModelVersionCollection;
        }

        /// <summary>
        /// Version 4 models allow both Modbus access kinds; any other version allows only the P
        /// kind.
        /// </summary>
        public List<ModbusReadWriteType> GetModbusReadWriteTypeSupportedByModelVersion()
        {
            List<ModbusReadWriteType> modbusReadWriteTypeSupportedByModelVersion = new List<ModbusReadWriteType>();
            // The same version rule applies as for Micronet: only version 4 adds the W kind.
            if (_p0435Version == P0435.P0435Version.V4)
            {
                modbusReadWriteTypeSupportedByModelVersion.Add(ModbusReadWriteType.P_H03H10);
                modbusReadWriteTypeSupportedByModelVersion.Add(ModbusReadWriteType.W_H04H16);
            }
            else
            {
                modbusReadWriteTypeSupportedByModelVersion.Add(ModbusReadWriteType.P_H03H10);
            }
            return modbusReadWriteTypeSupportedByModelVersion;
        }

        #region Properties

        /// <summary>
        /// Returns the internal array itself, so changes to its elements are visible to this
        /// instance. It is null unless the folder constructor ran.
        /// </summary>
        public string[] LanguageCollection
        {
            get
            {
                return _languageCollection;
            }
        }

        /// <summary>
        /// Returns the live dictionary, so entries a caller adds or removes are exactly what
        /// SaveModel and ToXml later write.
        /// </summary>
        public Dictionary<int, PMX.Parameter> ParameterCollection
        {
            get
            {
                return _parameterCollection;
            }
        }

        /// <summary>
        /// Also the live dictionary; resources added here are saved and exported like loaded ones.
        /// </summary>
        public Dictionary<int, PMX.Resource> ResourceCollection
        {
            get
            {
                return _resourceCollection;
            }
        }

        /// <summary>
        /// Null for models built from a specification sheet.
        /// </summary>
        public string ModelName
        {
            get
            {
                return _modelName;
            }
        }
        public string ModelVersion
        {
            get
            {
                return _version;
            }
        }
        public PMX.ModelType Type
        {
            get
            {
                return _type;
            }
        }

        public bool IsAlarmDownloadSupported
        {
            get
            {
                return _isAlarmDownloadSupported;
            }
        }
        public bool IsTestModeSupported
        {
            get
            {
                return _isTestModeSupported;
            }
        }
        public bool IsApplicationUpgradeSupported
        {
            get
            {
                return _isApplicationUpgradeSupported;
            }
        }
        public bool IsMultiFunctionKeySupported
        {
            get
            {
                return _isMultiFunctionKeySupported;
            }
        }
        public string AlarmCountAddressMicronet
        {
            get
            {
                return _alarmCountAddressMicronet;
            }
        }
        public string AlarmStartAddressMicronet
        {
            get
            {
                return _alarmStartAddressMicronet;
            }
        }
        public string AlarmCountAddressModbus
        {
            get
            {
                return _alarmCountAddressModbus;
            }
        }
        public string AlarmStartAddressModbus
        {
            get
            {
                return _alarmStartAddressModbus;
            }
        }
        public string AlarmMaxNumber
        {
            get
            {
                return _alarmMaxNumber;
            }
        }
        /// <summary>
        /// The setter stores any text, null included, and SaveModel and ToXml write it exactly as
        /// given.
        /// </summary>
        public string ParametersBaseAddressMicronet
        {
            get
            {
                return _parametersBaseAddressMicronet;
            }
            set
            {
                _parametersBaseAddressMicronet = value;
            }
        }
        public string ParametersBaseAddressModbus
        {
            get
            {
                return _parametersBaseAddressModbus;
            }
            set
            {
                _parametersBaseAddressModbus = value;
            }
        }
        public bool HasColdParameterSupport
        {
            get
            {
                return _hasColdParameterSupported;
            }
        }
        public bool HasEquivalentsParameterSupport
        {
            get
            {
                return _hasEquivalentsParameterSupported;
            }
        }
        public string EquivalentsParameterArea
        {
            get
            {
                return _equivalentsParameterArea;
            }
        }
        public string EquivalentsParameterIndex
        {
            get
            {
                return _equivalentsParameterIndex;
            }
        }
        public string ColdParameterArea
        {
            get
            {
                return _coldParameterArea;
            }
        }
        public string ColdParameterIndex
        {
            get
            {
                return _coldParameterIndex;
            }
        }
        public string ColdParameterSecondaryArea
        {
            get
            {
                return _coldParameterSecondaryArea;
            }
        }
        public string ColdParameterSecondaryIndex
        {
            get
            {
                return _coldParameterSecondaryIndex;
            }
        }
        /// <summary>
        /// False for models not built by a folder scan, and after a scan it reflects only the last
        /// file read.
        /// </summary>
        public bool IsEncrypted
        {
            get
            {
                return _encryption;
            }
        }
        /// <summary>
        /// DeviceManager and Unknown models are not legacy; all three legacy kinds count, including
        /// the upgraded vertical one.
        /// </summary>
        public bool IsLegacyModel
        {
            get
            {
                if ((_type == ModelType.LegacyCustom) || (_type == ModelType.LegacyExpert) || (_type == ModelType.LegacyExpertVertical))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Reflects the checksum test of every legacy file scanned; .pmx files and models built in
        /// other ways keep the initial true.
        /// </summary>
        public bool HasValidChecksum
        {
            get
            {
                if (_hasValidChecksum)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public string MultiFunctionKeyMOD
        {
            get
            {
                return _multiFunctionKeyMOD;
            }
        }
        public string MultiFunctionKeyPCH
        {
            get
            {
                return _multiFunctionKeyPCH;
            }
        }
        public string MultiFunctionKeyDRV
        {
            get
            {
                return _multiFunctionKeyDRV;
            }
        }
        public string MultiFunctionKeyMapStop
        {
            get
            {
                return _multiFunctionKeyMapStop;
            }
        }
        public bool IsResourceSupported
        {
            get
            {
                return _isResourcesSupport;
            }
        }
        public string MultifunctionKeyDamCateg
        {
            get
            {
                return _multiFunctionKeyDamCateg;
            }
        }
        public string MultifunctionKeySkipDamCategOnMFK
        {
            get
            {
                return _multiFunctionKeySkipDamCategOnMFK;
            }
        }
        public string MultifunctionKeyAlarmStartAddress
        {
            get
            {
                return _multiFunctionKeyAlarmStartAddress;
            }
        }
        /// <summary>
        /// The value is stored as given; SaveModel writes it only when the key is supported, while
        /// ToXml always writes it.
        /// </summary>
        public string MultifunctionKeyModbusStandardWordMin
        {
            get
            {
                return _multiFunctionKeyModbusStandardWordMin;
            }
            set
            {
                _multiFunctionKeyModbusStandardWordMin = value;
            }
        }
        public string MultifunctionKeyModbusStandardWordMax
        {
            get
            {
                return _multiFunctionKeyModbusStandardWordMax;
            }
            set
            {
                _multiFunctionKeyModbusStandardWordMax = value;
            }
        }
        public P0435.P0435Version P0435Version
        {
            get
            {
                return _p0435Version;
            }
        }
        public bool IsMicronetProtocolEnabled
        {
            get
            {
                return _isMicronetProtocolEnabled;
            }
        }
        public bool IsModBusProtocolEnabled
        {
            get
            {
                return _isModbusProtocolEnabled;
            }
        }
        /// <summary>
        /// The comparisons are exact and case-sensitive on the stored protocol text.
        /// </summary>
        public bool IsModBusProtocolTypeDalvato
        {
            get
            {
                return (_modbusProtocolType == XML_ELEMENT_NAME_MODBUS_TYPE_DALVATO);
            }
        }
        public bool IsModBusProtocolTypeStandar
        {
            get
            {
                return (_modbusProtocolType == XML_ELEMENT_NAME_MODBUS_TYPE_STANDARD);
            }
        }
        /// <summary>
        /// Buffer sizes are text, such as the default 20, and this class never parses them.
        /// </summary>
        public string ModbusStandardDeviceBufferRX
        {
            get
            {
                return this._modbusStandardDeviceBufferRX;
            }
        }
        public string ModbusStandardDeviceBufferTX
        {
            get
            {
                return this._modbusStandardDeviceBufferTX;
            }
        }
        public string BootloaderICF
        {
            get
            {
                return this._bootloaderICF;
            }
        }
        public string BootloaderEncryption
        {
            get
            {
                return this._bootloaderEncryption;
            }
        }
        public string BootloaderDriver
        {
            get
            {
                return this._bootloaderDriver;
            }
        }
        public string BootloaderProcessorType
        {
            get
            {
                return this._bootloaderProcessorType;
            }
        }
        public string BootloaderSize
        {
            get
            {
                return this._bootloaderSize;
            }
        }
        public string BootloaderExtendedAreaEnabled
        {
            get
            {
                return this._bootloaderExtendedAreaEnabled;
            }
        }
        public string BootloaderExtendedAreaStartAddress
        {
            get
            {
                return this._bootloaderExtendedAreaStartAddress;
            }
        }
        #endregion

        /// <summary>
        /// Shared helpers for writing INI property collections and XML elements.
        /// </summary>
        private class SerializationHelper
        {
            /// <summary>
            /// Null or empty values are omitted, so a property that is empty in memory is absent
            /// from the saved file and its default applies on reload.
            /// </summary>
            public static void AddKeyValueToCollection(Dictionary<string, string> collection, string stringValue, string iniKey)
            {
                if ((stringValue != null) && (stringValue != string.Empty))
                {
                    // Dictionary.Add throws on a repeated key, so each call site must pass a
                    // distinct key; the fixed constant names used by the callers ensure that.
                    collection.Add(iniKey, stringValue);
                }
            }
            /// <summary>
            /// CreateElement needs a valid XML name or it throws XmlException. The element is
            /// appended as the last child, so call order sets the output order.
            /// </summary>
            public static void CreateAppendXmlElement(XmlDocument document, XmlElement node, string name, string text)
            {
                XmlElement xmlElement = document.CreateElement(name);
                xmlElement.InnerText = text;
                node.AppendChild(xmlElement);
            }
        }

        #region Localization
        /// <summary>
        /// Holds the description texts of one language, keyed by numeric message id, read from or
        /// written to a "[Messages]" section file.
        /// </summary>
        public class LocalizationDictionary
        {
            /// <summary>
            /// These are culture codes as they appear in localization file extensions.
            /// getAlternativeLegacyLanguageCode gives each of them a legacy fallback code.
            /// </summary>
            private const string ISO_CULTURE_CODE_IT_IT = "it-IT";
            private const string ISO_CULTURE_CODE_EN_GB = "en-GB";
            private const string ISO_CULTURE_CODE_FR_FR = "fr-FR";
            private const string ISO_CULTURE_CODE_DE_DE = "de-DE";
            private const string ISO_CULTURE_CODE_ES_ES = "es-ES";
            private const string ISO_CULTURE_CODE_UT = "UT";
            private const string ISO_CULTURE_CODE_RU_RU = "ru-RU";

            /// <summary>
            /// The only section that scanDictionaryFile reads and ToString writes.
            /// </summary>
            private const string INI_KEY_MESSAGES = @"Messages";

            /// <summary>
            /// Legacy two-letter codes used in older file names.
            /// getCultureCodeFromLegacyLanguageCode turns five of them into culture codes.
            /// </summary>
            private const string LEGACY_LANGUAGE_ID_IT = "IT";
            private const string LEGACY_LANGUAGE_ID_UK = "UK";
            private const string LEGACY_LANGUAGE_ID_FR = "FR";
            private const string LEGACY_LANGUAGE_ID_DE = "DE";
            private const string LEGACY_LANGUAGE_ID_ES = "ES";
            private const string LEGACY_LANGUAGE_ID_TH = "TH";

            /// <summary>
            /// The language code this dictionary was built for, as given by the caller, in either
            /// culture or legacy form.
            /// </summary>
            private string _language = null;
            private Dictionary<int, string> _dictionary = null;
            private string _applicationRoot = null;

            /// <summary>
            /// Order matters: GetTechnicalDictionary keeps the last match in this list, so a later
            /// language wins over an earlier one, while GetTechnicalLocalizationDictionary uses
            /// only the first entry.
            /// </summary>
            private static string[] _technicalLanguageCollection = new string[] { ISO_CULTURE_CODE_UT, LEGACY_LANGUAGE_ID_UK, ISO_CULTURE_CODE_EN_GB, LEGACY_LANGUAGE_ID_IT, ISO_CULTURE_CODE_IT_IT };

            internal LocalizationDictionary()
            {
            }

            /// <summary>
            /// Tries modelName.language first and then the legacy-code file. If neither exists, the
            /// dictionary stays empty instead of failing.
            /// </summary>
            internal LocalizationDictionary(string modelName, string language, string applicationRoot)
            {
                _applicationRoot = applicationRoot;
                _language = language;
                _dictionary = new Dictionary<int, string>();
                string localizationFileName = LocalizationDictionary.getModelLocalizationFileName(modelName, _language, _applicationRoot);
                // The file named with the given code is preferred; only if it is missing is the
                // legacy two-letter file tried.
                if (File.Exists(localizationFileName))
                {
                    this.scanDictionaryFile(localizationFileName);
                }
                else
                {
                    // Russian and the UT code fall back to the UK file, so they share the English
                    // texts when their own file is missing.
                    string alternativeLanguage = getAlternativeLegacyLanguageCode(language);
                    // Languages outside the switch get null here and therefore have no fallback
                    // file.
                    if (alternativeLanguage != null)
                    {
                        localizationFileName = getModelLocalizationFileName(modelName, alternativeLanguage, _applicationRoot);
                        if (File.Exists(localizationFileName))
                        {
                            this.scanDictionaryFile(localizationFileName);
                        }
                    }
                }
            }

            /// <summary>
            /// For example, fr-FR gives FR. Any code not listed, including a legacy code such as UK
            /// itself, gives null.
            /// </summary>
            private static string getAlternativeLegacyLanguageCode(string language)
            {
                string codeAlternative = null;
                switch (language)
                {
                    case ISO_CULTURE_CODE_IT_IT:
                        codeAlternative = LEGACY_LANGUAGE_ID_IT;
                        break;
                    case ISO_CULTURE_CODE_EN_GB:
                        codeAlternative = LEGACY_LANGUAGE_ID_UK;
                        break;
                    case ISO_CULTURE_CODE_FR_FR:
                        codeAlternative = LEGACY_LANGUAGE_ID_FR;
                        break;
                    case ISO_CULTURE_CODE_DE_DE:
                        codeAlternative = LEGACY_LANGUAGE_ID_DE;
                        break;
                    case ISO_CULTURE_CODE_ES_ES:
                        codeAlternative = LEGACY_LANGUAGE_ID_ES;
                        break;
                    case ISO_CULTURE_CODE_RU_RU:
                        codeAlternative = LEGACY_LANGUAGE_ID_UK;
                        break;
                    case ISO_CULTURE_CODE_UT:
                        codeAlternative = LEGACY_LANGUAGE_ID_UK;
                        break;
                }
                return codeAlternative;
            }

            /// <summary>
            /// The reverse mapping covers only the five national codes. No legacy code maps to
            /// ru-RU or UT, so those languages are listed only when files with those exact
            /// extensions exist.
            /// </summary>
            private static string getCultureCodeFromLegacyLanguageCode(string legacyLanguageCode)
            {
                string cultureCode = null;
                switch (legacyLanguageCode)
                {
                    case LEGACY_LANGUAGE_ID_IT:
                        cultureCode = ISO_CULTURE_CODE_IT_IT;
                        break;
                    case LEGACY_LANGUAGE_ID_UK:
                        cultureCode = ISO_CULTURE_CODE_EN_GB;
                        break;
                    case LEGACY_LANGUAGE_ID_FR:
                        cultureCode = ISO_CULTURE_CODE_FR_FR;
                        break;
                    case LEGACY_LANGUAGE_ID_DE:
                        cultureCode = ISO_CULTURE_CODE_DE_DE;
                        break;
                    case LEGACY_LANGUAGE_ID_ES:
                        cultureCode = ISO_CULTURE_CODE_ES_ES;
                        break;
                    default:
                        // Codes not in the legacy list pass through unchanged, so a file already
                        // named with a culture code maps to itself.
                        cultureCode = legacyLanguageCode;
                        break;
                }
                return cultureCode;
            }

            /// <summary>
            /// With the current list the first entry is UT, so this reads modelName.UT or, if that
            /// file is missing, the UK file.
            /// </summary>
            internal static LocalizationDictionary GetTechnicalLocalizationDictionary(string modelName, string applicationRoot)
            {
                LocalizationDictionary localizationDictionary = null;
                // With the fixed non-empty list this check always passes.
                if (_technicalLanguageCollection.Length > 0)
                {
                    string language = _technicalLanguageCollection[0];
                    localizationDictionary = new LocalizationDictionary(modelName, language, applicationRoot);
                }
                return localizationDictionary;
            }

            /// <summary>
            /// Keeps the caller's dictionary object, so later changes to that object show through.
            /// No file is read and the application root stays null.
            /// </summary>
            internal LocalizationDictionary(Dictionary<int, string> dictionary, string language)
            {
                _dictionary = dictionary;
                _language = language;
            }

            /// <summary>
            /// Builds the sorted list of culture names from the extensions of every file in the
            /// model folder.
            /// </summary>
            internal static string[] GetModelSupportedLocalizationLanguageCollection(string modelName, string applicationRoot)
            {
                List<string> supportedLanguageCollection = new List<string>();
                DirectoryInfo directoryModel = new DirectoryInfo(applicationRoot + MODEL_FOLDER + modelName + @"\");

                // Every file in the model folder is tried; extensions that are not a known
                // culture, such as the model file extensions, are dropped by the ArgumentException
                // catch.
                foreach (FileInfo fileModel in directoryModel.GetFiles())
                {
                    // Removing all dots from the extension leaves the code, for example ".UK"
                    // gives "UK", which maps to "en-GB".
                    string cultureCode = fileModel.Extension.Replace(".", "");
                    cultureCode = getCultureCodeFromLegacyLanguageCode(cultureCode);
                    try
                    {
                        // An unknown culture name throws CultureNotFoundException, a subclass of
                        // ArgumentException, which the catch below swallows.
                        CultureInfo ct = new CultureInfo(cultureCode);
                        // Using CultureInfo.Name normalises the casing, and the same culture from
                        // a legacy and a modern file can appear twice.
                        supportedLanguageCollection.Add(ct.Name);
                    }
                    catch (ArgumentException) { }
                }
                // List.Sort uses the default culture-aware string comparer, so index 0 of the
                // result is the alphabetically first name.
                supportedLanguageCollection.Sort();
                return supportedLanguageCollection.ToArray();

            }

            /// <summary>
            /// For example, with generated en-GB and it-IT dictionaries, en-GB matches first and
            /// it-IT later, so it-IT is returned. With none of the listed codes present, the result
            /// is null.
            /// </summary>
            internal static LocalizationDictionary GetTechnicalDictionary(List<LocalizationDictionary> dictionaryCollection)
            {
                LocalizationDictionary technicalDictionary = null;
                foreach (string language in _technicalLanguageCollection)
                {
                    foreach (LocalizationDictionary dictionary in dictionaryCollection)
                    {
                        // No break: scanning continues, so the match for the last listed language
                        // present wins.
                        if (dictionary.Language.Equals(language))
                        {
                            technicalDictionary = dictionary;
                        }
                    }
                }
                return technicalDictionary;
            }

            /// <summary>
            /// For model M1 and language it-IT this gives root\MODELS\M1\M1.it-IT, the same name
            /// SaveDictionary writes.
            /// </summary>
            private static string getModelLocalizationFileName(string modelName, string language, string applicationRoot)
            {
                string modelFolder = applicationRoot + MODEL_FOLDER + modelName + @"\";
                return modelFolder + modelName + "." + language;
            }
            /// <summary>
            /// Localization files are read as ISO-8859-1, while SaveDictionary writes them as
            /// UTF-8, so non-ASCII text written here can read back differently.
            /// </summary>
            private void scanDictionaryFile(string localizationFileName)
            {
                // If the file is missing the method returns quietly and leaves the dictionary as
                // it was.
                if (File.Exists(localizationFileName))
                {
                    TextReader reader = new StreamReader(localizationFileName, Encoding.GetEncoding(PMX.PMX_FILE_ENCODING_ASCII));
                    IniFileHelper iniFileReader = new IniFileHelper(reader);
                    try
                    {
                        // A file without a Messages section throws IniKeyDoesntExistException to
                        // the caller.
                        IDictionary descriptionCollection = iniFileReader.GetValues(INI_KEY_MESSAGES);
                        foreach (string key in descriptionCollection.Keys)
                        {
                            // Every key must be an integer, and a duplicate id makes Add throw.
                            int localizationKey = int.Parse(key);
                            // The as cast yields null for a value that is not a string, so such an
                            // entry maps to null.
                            _dictionary.Add(localizationKey, descriptionCollection[key] as string);
                        }
                    }
                    catch (IniFileHelper.IniKeyDoesntExistException iniKeyDoesntExist)
                    {
                        // Passes the missing-section exception on to the caller; the finally block
                        // still closes the reader.
                        throw iniKeyDoesntExist;
                    }
                    finally
                    {
                        reader.Close();
                    }
                }
            }

            /// <summary>
            /// Emits the dictionary in the same INI layout scanDictionaryFile reads, sorted by id.
            /// </summary>
            public override string ToString()
            {
                // Sorting on int keys orders ids numerically, so 2 comes before 10.
                SortedDictionary<int, string> sortedDictionary = new SortedDictionary<int, string>(_dictionary);
                StringBuilder stringBuilder = new StringBuilder();

                // For entries 2 and 10 with texts A and B, the output is [Messages], then 2=A,
                // then 10=B, each on its own line.
                stringBuilder.Append(@"[Messages]");
                stringBuilder.Append(Environment.NewLine);
                foreach (KeyValuePair<int, string> pair in sortedDictionary)
                {
                    stringBuilder.Append(pair.Key.ToString());
                    stringBuilder.Append(@"=");
                    stringBuilder.Append(pair.Value);
                    stringBuilder.Append(Environment.NewLine);
                }
                return stringBuilder.ToString();
            }

            public string Language
            {
                get
                {
                    return _language;
                }
            }

            /// <summary>
            /// Missing ids give an empty string rather than throwing, so callers can assign the
            /// result directly.
            /// </summary>
            public string this[int localizationKey]
            {
                get
                {
                    string value = null;
                    if (_dictionary.ContainsKey(localizationKey))
                    {
                        value = _dictionary[localizationKey];
                    }
                    else
                    {
                        value = string.Empty;
                    }
                    return value;
                }
            }
        }
        #endregion

        /// <summary>
        /// Wraps file-system failures met while locating or loading models.
        /// </summary>
        public class ModelRepositoryException : ApplicationException
        {
            /// <summary>
            /// The message is empty, so callers should read the inner exception for the cause.
            /// </summary>
            public ModelRepositoryException(SystemException innerException)
                : base(string.Empty, innerException)
            {
            }

        }
        /// <summary>
        /// Thrown when a legacy model file lacks a readable ModelType value in its setup section.
        /// </summary>
        public class MissingModelTypeException : ApplicationException
        {
            /// <summary>
            /// Carries no message and no inner exception.
            /// </summary>
            public MissingModelTypeException()
            {
            }

        }
        /// <summary>
        /// One configurable parameter: value, binary map, Modbus mapping and optional protection,
        /// each with its read and write filters.
        /// </summary>
        public class Parameter
        {
            /// <summary>
            /// The section prefix. The scanner finds parameter sections with Contains on this text,
            /// and SaveModel writes the prefix, a space and the id.
            /// </summary>
            public const string INI_KEY_PARAMETER_PREFIX = @"Parameter";

            /// <summary>
            /// These names double as XML element names in Parameter.ToXml and the XmlNode
            /// constructor, so renaming one changes both formats.
            /// </summary>
            public const string INI_VALUE_NAME_CUSTOM_MODEL = @"CustomModel";
            public const string INI_VALUE_NAME_IS_STRING_VALUE = @"IsStringValue";
            public const string INI_VALUE_NAME_DESC = @"Desc";
            public const string INI_VALUE_NAME_GROUP_ID = @"GroupId";
            public const string INI_VALUE_NAME_MIN = @"Min";
            public const string INI_VALUE_NAME_MAX = @"Max";
            public const string INI_VALUE_NAME_UNIT = @"Unit";
            public const string INI_VALUE_NAME_DEFAULT_VALUE = @"DefaultValue";
            /// <summary>
            /// DefaultValues and DefaultProtectionValues name the per-model tables, which exist
            /// only in XML; the INI format has no place for them.
            /// </summary>
            public const string INI_VALUE_NAME_DEFAULT_VALUES = @"DefaultValues";
            public const string INI_VALUE_NAME_FORMAT = @"Format";
            public const string INI_VALUE_NAME_VALUE_REFERENCE = @"ValueReference";
            public const string INI_VALUE_NAME_VALUE_FILTER_READ = @"ValueFilterRead";
            public const string INI_VALUE_NAME_VALUE_FILTER_WRITE = @"ValueFilterWrite";
            public const string INI_VALUE_NAME_WORD_POS = @"WordPos";
            public const string INI_VALUE_NAME_BIN_VALUE_FILTER_READ = @"BinValueFilterRead";
            public const string INI_VALUE_NAME_BIN_VALUE_FILTER_WRITE = @"BinValueFilterWrite";
            public const string INI_VALUE_NAME_DEFAULT_PROTECTION = @"DefaultProtection";
            public const string INI_VALUE_NAME_DEFAULT_PROTECTION_VALUES = @"DefaultProtectionValues";
            public const string INI_VALUE_NAME_PROTECTION_REFERENCE = @"ProtectionReference";
            public const string INI_VALUE_NAME_PROTECTION_FILTER_READ = @"ProtectionFilterRead";
            public const string INI_VALUE_NAME_PROTECTION_FILTER_WRITE = @"ProtectionFilterWrite";
            public const string INI_VALUE_NAME_PROTECTION_WORD_POS = @"ProtectionWordPos";
            public const string INI_VALUE_NAME_BIN_PROTECTION_FILTER_READ = @"BinProtectionFilterRead";
            public const string INI_VALUE_NAME_BIN_PROTECTION_FILTER_WRITE = @"BinProtectionFilterWrite";
            public const string INI_VALUE_NAME_MODBUS_REFERENCE = @"ModbusReference";
            public const string INI_VALUE_NAME_MODBUS_FILTER_READ = @"ModbusFilterRead";
            public const string INI_VALUE_NAME_MODBUS_FILTER_WRITE = @"ModbusFilterWrite";
            public const string INI_VALUE_NAME_MODBUS_PROTECTION_REFERENCE = @"ModbusProtectionReference";
            public const string INI_VALUE_NAME_MODBUS_PROTECTION_FILTER_READ = @"ModbusProtectionFilterRead";
            public const string INI_VALUE_NAME_MODBUS_PROTECTION_FILTER_WRITE = @"ModbusProtectionFilterWrite";
            public const string INI_VALUE_NAME_DAM_CATEG = @"Dam_Categ";
            public const string INI_VALUE_NAME_HAS_PROTECTION = @"HasProtection";

            /// <summary>
            /// Child element names inside each per-model table entry. The XML reader looks inside
            /// an entry only for DefaultValue and CustomModel.
            /// </summary>
            public const string INI_VALUE_DEFAULTS_INDEX = @"Index";
            public const string INI_VALUE_DEFAULTS_LABEL = @"Label";
            public const string INI_VALUE_DEFAULTS_DEFAULT_VALUE = @"DefaultValue";
            public const string INI_VALUE_DEFAULTS_CUSTOM_MODEL = @"CustomModel";

            /// <summary>
            /// Fallback texts the scanner passes when a parameter section lacks a value. The
            /// lower-case true and false parse because Boolean.Parse ignores case.
            /// </summary>
            public const string INI_VALUE_IS_STRING_VALUE_UNDEFINED = "false";
            public const string INI_VALUE_CUSTOM_MODEL_UNDEFINED = "true";
            public const string INI_VALUE_HAS_PROTECTION_UNDEFINED = "false";
            public const string INI_VALUE_FORMAT_UNDEFINED = "0";
            /// <summary>
            /// -1 marks an undefined reference, position or protection value. For
            /// ProtectionReference it also drives the expert-vertical check.
            /// </summary>
            public const string INI_VALUE_VALUE_REFERENCE_UNDEFINED = "-1";
            public const string INI_VALUE_FILTER_UNDEFINED = @"";
            public const string INI_VALUE_GROUP_ID_UNDEFINED = @"";
            public const string INI_VALUE_WORDPOS_UNDEFINED = @"-1";
            public const string INI_VALUE_PROTECTION_UNDEFINED = @"-1";
            public const string INI_VALUE_PROTECTION_REFERENCE_UNDEFINED = @"-1";
            public const string INI_VALUE_PROTECTION_WORDPOS_UNDEFINED = @"-1";
            public const string INI_VALUE_DAM_CATEG_UNDEFINED = "";
            public const string INI_VALUE_DEFAULT_VALUE_UNDEFINED = "";


            /// <summary>
            /// Marks a default value that was not given; it is not referenced by the shown
            /// parameter code.
            /// </summary>
            private const int DEFAULT_VALUE_UNDEFINED = Int32.MaxValue;

            /// <summary>
            /// ToXml sets Id before TechnicalDesc, which is why the XML constructor can take the id
            /// from attribute position 0. TechnicalDesc is written but never read back.
            /// </summary>
            public const string XML_ATTRIBUTE_NAME_ID = @"Id";
            public const string XML_ATTRIBUTE_NAME_TECHNICAL_DESCRIPTION = @"TechnicalDesc";
            public const int XML_ATTRIBUTE_POSITION_ID = 0;
            public const int XML_ATTRIBUTE_POSITION_TECHNICAL_DESCRIPTION = 1;
            /// <summary>
            /// Group wrappers that organise the ToXml output. The XML constructor does not match
            /// them; it steps into their children through its default case.
            /// </summary>
            private const string XML_ELEMENT_NAME_PARAMETER = @"Parameter";
            private const string XML_ELEMENT_NAME_VALUE = @"Value";
            private const string XML_ELEMENT_NAME_BINARY_MAP = @"BinaryMap";
            private const string XML_ELEMENT_NAME_MODBUS = @"Modbus";
            private const string XML_ELEMENT_NAME_PROTECTION = @"Protection";
            private const string XML_ELEMENT_NAME_VALUE_PROTECTION = @"ValueProtection";
            private const string XML_ELEMENT_NAME_BINARY_MAP_PROTECTION = @"BinaryMapProtection";
            private const string XML_ELEMENT_NAME_MODBUS_PROTECTION = @"ModbusProtection";
            private const string XML_ELEMENT_NAME_DEFAULTS_VALUE = @"DefaultValues";
            private const string XML_ELEMENT_NAME_DEFAULT_PROTECTION_VALUES = @"DefaultProtectionValues";

            /// <summary>
            /// Most fields hold the INI text form of a value. The id, flags, format, word positions
            /// and default protection are the exceptions and are stored as int or bool.
            /// </summary>
            private int _id;
            private bool _isStringValue;
            private bool _customModel;
            private string _desc;
            private string _technicalDescr;
            private string _groupId;
            private string _min;
            private string _max;
            private string _unit;
            private string _defaultValue;
            private int _format;
            private string _valueReference;
            private string _valueFilterRead;
            private string _valueFilterWrite;
            private string _modbusValueReference;
            private string _modbusValueFilterRead;
            private string _modbusValueFilterWrite;
            private int _wordPos;
            private string _binValueFilterRead;
            private string _binValueFilterWrite;
            private bool _hasProtection;
            private int _defaultProtection;
            private string _protectionReference;
            private string _protectionFilterRead;
            private string _protectionFilterWrite;
            private int _protectionWordPos;
            private string _binProtectionFilterRead;
            private string _binProtectionFilterWrite;
            private string _modbusProtectionReference;
            private string _modbusProtectionFilterRead;
            private string _modbusProtectionFilterWrite;
            private string _damCateg;
            /// <summary>
            /// Per-model default tables keyed by the model value. Only the sheet constructor fills
            /// them, and they are written only to XML.
            /// </summary>
            private Dictionary<string, ParameterDefault> _defaultValues;
            private Dictionary<string, ParameterDefault> _protectionDefaultValues;

            private Parameter()
            {
            }

            /// <summary>
            /// All inputs are text as read from the INI file; id, format, word positions and
            /// default protection must be integers and the flags must be "True" or "False", or the
            /// parse calls throw.
            /// </summary>
            public Parameter(
                string id,
                string isStringValue, string customModel, string desc, string min, string max, string unit, string defaultValue, string format,
                string valueReference, string valueFilterRead, string valueFilterWrite,
                string modbusValueFilterReference, string modbusValueFilterRead, string modbusValueFilterWrite,
                string wordPos, string binValueFilterRead, string binValueFilterWrite,
                string hasProtectionString, string defaultProtectionValue,
                string protectionReference, string protectionFilterRead, string protectionFilterWrite,
                string protectionWordPos, string binProtectionFilterRead, string binProtectionFilterWrite,
                string modbusProtectionReference, string modbusProtectionFilterRead, string modbusProtectionFilterWrite,
                string group, string dam_Categ
                )
            {
                // Int32.Parse accepts leading zeros and a sign, so 0012 gives id 12.
                _id = Int32.Parse(id);
                _isStringValue = Boolean.Parse(isStringValue);
                _customModel = Boolean.Parse(customModel);
                _desc = desc;
                _unit = unit;
                _format = Int32.Parse(format);
                _defaultValue = defaultValue;
                // Per-model default tables are never filled from INI files; only the
                // specification-sheet constructor populates them.
                _defaultValues = new Dictionary<string, ParameterDefault>();
                _min = min;
                _max = max;
                _valueReference = valueReference;
                _valueFilterRead = valueFilterRead;
                _valueFilterWrite = valueFilterWrite;
                _modbusValueReference = modbusValueFilterReference;
                _modbusValueFilterRead = modbusValueFilterRead;
                _modbusValueFilterWrite = modbusValueFilterWrite;
                // The undefined default -1 parses to -1, which ToString writes back as -1 on save.
                _wordPos = Int32.Parse(wordPos);
                _binValueFilterRead = binValueFilterRead;
                _binValueFilterWrite = binValueFilterWrite;
                _protectionDefaultValues = new Dictionary<string, ParameterDefault>();
                _hasProtection = Boolean.Parse(hasProtectionString);
                _defaultProtection = Int32.Parse(defaultProtectionValue);
                _protectionReference = protectionReference;
                _protectionFilterRead = protectionFilterRead;
                _protectionFilterWrite = protectionFilterWrite;
                _protectionWordPos = Int32.Parse(protectionWordPos);
                _binProtectionFilterRead = binProtectionFilterRead;
                _binProtectionFilterWrite = binProtectionFilterWrite;
                _modbusProtectionReference = modbusProtectionReference;
                _modbusProtectionFilterRead = modbusProtectionFilterRead;
                _modbusProtectionFilterWrite = modbusProtectionFilterWrite;
                _groupId = group;
                _damCateg = dam_Categ;
            }

            /// <summary>
            /// Converts a specification-sheet parameter; references and filters are rendered in the
            /// text form of this model format for the given sheet version.
            /// </summary>
            public Parameter(P0435.Parameter p0435Parameter, P0435.P0435Version p0435Version, bool ignoreRevIfV4AndModubus)
            {
                // Index, flags, unit and format are copied directly, while references and filters
                // come from the sheet's conversion methods.
                _id = p0435Parameter.Index;
                _isStringValue = p0435Parameter.IsStringValue;
                _customModel = p0435Parameter.CustomModel;
                // The description is stored as a reference, "@" plus the index, for later lookup
                // in a dictionary.
                _desc = "@" + p0435Parameter.DescriptionIndex.ToString();
                _groupId = p0435Parameter.GroupId;
                _unit = p0435Parameter.Unit;
                _format = p0435Parameter.Format;
                _defaultValue = p0435Parameter.DefaultValue;
                _defaultValues = new Dictionary<string, ParameterDefault>();
                foreach (KeyValuePair<string, P0435.ParameterDefault> pair in p0435Parameter.DefaultValues)
                {
                    P0435.ParameterDefault parameterDefault = pair.Value;
                    _defaultValues.Add(pair.Key, new PMX.ParameterDefault(parameterDefault.Index, parameterDefault.Label, parameterDefault.DefaultValue, parameterDefault.CustomModel));
                }
                // Min and Max come from the sheet's Pmx-prefixed properties as text.
                _min = p0435Parameter.PmxMin;
                _max = p0435Parameter.PmxMax;
                _damCateg = p0435Parameter.Dam_Categ;
                // The Micronet value reference takes no version argument, unlike the filters and
                // the Modbus reference.
                _valueReference = p0435Parameter.GetPmxValueReference();
                _valueFilterRead = p0435Parameter.GetPmxValueFilterRead(p0435Version);
                _valueFilterWrite = p0435Parameter.GetPmxValueFilterWrite(p0435Version);
                _wordPos = p0435Parameter.WordPosition;
                _binValueFilterRead = p0435Parameter.GetPmxBinValueFilterRead(p0435Version);
                _binValueFilterWrite = p0435Parameter.GetPmxBinValueFilterWrite(p0435Version);
                _modbusValueReference = p0435Parameter.GetPmxModbusReference(p0435Version);
                // The revision flag reaches only the Modbus filters, for both the value and the
                // protection.
                _modbusValueFilterRead = p0435Parameter.GetPmxModbusFilterRead(p0435Version, ignoreRevIfV4AndModubus);
                _modbusValueFilterWrite = p0435Parameter.GetPmxModbusFilterWrite(p0435Version, ignoreRevIfV4AndModubus);
                _hasProtection = p0435Parameter.HasProtection;
                _protectionDefaultValues = new Dictionary<string, ParameterDefault>();
                // Protection values are only copied when the parameter has protection; otherwise
                // they keep the defaults of their types, so word position and default protection
                // are 0, not the INI undefined value "-1".
                if (_hasProtection)
                {
                    foreach (KeyValuePair<string, P0435.ParameterDefault> pair in p0435Parameter.ProtectionDefaultValues)
                    {
                        P0435.ParameterDefault parameterDefault = pair.Value;
                        _protectionDefaultValues.Add(pair.Key, new PMX.ParameterDefault(parameterDefault.Index, parameterDefault.Label, parameterDefault.DefaultValue, parameterDefault.CustomModel));
                    }
                    _defaultProtection = p0435Parameter.ProtectionDefaultValue;
                    _protectionReference = p0435Parameter.GetPmxProtectionReference();
                    _protectionFilterRead = p0435Parameter.GetPmxProtectionFilterRead(p0435Version);
                    _protectionFilterWrite = p0435Parameter.GetPmxProtectionFilterWrite(p0435Version);
                    _protectionWordPos = p0435Parameter.ProtectionWordPosition;
                    _binProtectionFilterRead = p0435Parameter.GetPmxBinProtectionFilterRead(p0435Version);
                    _binProtectionFilterWrite = p0435Parameter.GetPmxBinProtectionFilterWrite(p0435Version);
                    _modbusProtectionReference = p0435Parameter.GetPmxModbusProtectionReference(p0435Version);
                    _modbusProtectionFilterRead = p0435Parameter.GetPmxModbusProtectionFilterRead(p0435Version, ignoreRevIfV4AndModubus);
                    _modbusProtectionFilterWrite = p0435Parameter.GetPmxModbusProtectionFilterWrite(p0435Version, ignoreRevIfV4AndModubus);
                }
            }
            /// <summary>
            /// Parses one parameter element; the id must be the first attribute, since it is taken
            /// by position.
            /// </summary>
            public Parameter(XmlNode parameterRootNode, string modelPoli)
            {
                XmlAttribute idAttribute = parameterRootNode.Attributes[XML_ATTRIBUTE_POSITION_ID];
                _id = Int32.Parse(idAttribute.Value);
                // The reader starts before the parameter element and walks its whole subtree,
                // wrapper groups included.
                XmlNodeReader xmlNodeReader = new XmlNodeReader(parameterRootNode);
                // Each case either reads the element content, which advances the reader, or calls
                // Read, so the loop always moves forward.
                while (xmlNodeReader.ReadState != ReadState.EndOfFile)
                {
                    // Text, whitespace and end tags fall through to the else branch, which only
                    // advances the reader.
                    if (xmlNodeReader.NodeType == XmlNodeType.Element)
                    {
                        switch (xmlNodeReader.Name)
                        {
                            case INI_VALUE_NAME_IS_STRING_VALUE:
                                _isStringValue = Boolean.Parse(xmlNodeReader.ReadElementContentAsString());
                                break;
                            case INI_VALUE_NAME_CUSTOM_MODEL:
                                // When a model is selected its own value comes from the per-model
                                // table below, so the general value is skipped.
                                if (modelPoli != PMX.POLI_VALUE_UNDEFINED)
                                {
                                    // Read only steps into the element; its text and end tag are
                                    // then passed over by the else branch on later turns.
                                    xmlNodeReader.Read();
                                }
                                else
                                {
                                    _customModel = Boolean.Parse(xmlNodeReader.ReadElementContentAsString());
                                }
                                break;
                            case INI_VALUE_NAME_HAS_PROTECTION:
                                _hasProtection = Boolean.Parse(xmlNodeReader.ReadElementContentAsString());
                                break;
                            case INI_VALUE_NAME_DESC:
                                _desc = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_GROUP_ID:
                                _groupId = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_UNIT:
                                _unit = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_FORMAT:
                                // ReadElementContentAsInt throws if the content is not an integer.
                                _format = xmlNodeReader.ReadElementContentAsInt();
                                break;
                            case INI_VALUE_NAME_MIN:
                                _min = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_MAX:
                                _max = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_DEFAULT_VALUE:
                                if (modelPoli != PMX.POLI_VALUE_UNDEFINED)
                                {
                                    xmlNodeReader.Read();
                                }
                                else
                                {
                                    _defaultValue = xmlNodeReader.ReadElementContentAsString();
                                }
                                break;
                            case INI_VALUE_NAME_DEFAULT_VALUES:
                                XmlReader defaultValuesXmlNodeReader = xmlNodeReader.ReadSubtree();
                                // Finds the entry named after the selected model inside the
                                // default values element; with no match the general value stays.
                                if (modelPoli == PMX.POLI_VALUE_UNDEFINED)
                                {
                                    // Skipping the table keeps the DefaultValue and CustomModel
                                    // elements inside its entries from reaching the cases above
                                    // and overwriting the general values.
                                    xmlNodeReader.Skip();
                                }
                                else if (defaultValuesXmlNodeReader.ReadToDescendant(modelPoli))
                                {
                                    while (defaultValuesXmlNodeReader.Read())
                                    {
                                        if (defaultValuesXmlNodeReader.Name == INI_VALUE_NAME_DEFAULT_VALUE)
                                        {
                                            _defaultValue = xmlNodeReader.ReadElementContentAsString();
                                        }
                                        if (defaultValuesXmlNodeReader.Name == INI_VALUE_NAME_CUSTOM_MODEL)
                                        {
                                            _customModel = Boolean.Parse(xmlNodeReader.ReadElementContentAsString());
                                            break;
                                        }
                                    }
                                }
                                break;
                            case INI_VALUE_NAME_VALUE_REFERENCE:
                                _valueReference = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_VALUE_FILTER_READ:
                                _valueFilterRead = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_VALUE_FILTER_WRITE:
                                _valueFilterWrite = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_WORD_POS:
                                _wordPos = xmlNodeReader.ReadElementContentAsInt();
                                break;
                            case INI_VALUE_NAME_BIN_VALUE_FILTER_READ:
                                _binValueFilterRead = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_BIN_VALUE_FILTER_WRITE:
                                _binValueFilterWrite = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_MODBUS_REFERENCE:
                                _modbusValueReference = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_MODBUS_FILTER_READ:
                                _modbusValueFilterRead = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_MODBUS_FILTER_WRITE:
                                _modbusValueFilterWrite = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_DEFAULT_PROTECTION:
                                // As for the default value, a selected model takes its protection
                                // default from the per-model table.
                                if (modelPoli != PMX.POLI_VALUE_UNDEFINED)
                                {
                                    xmlNodeReader.Read();
                                }
                                else
                                {
                                    _defaultProtection = xmlNodeReader.ReadElementContentAsInt();
                                }
                                break;
                            case INI_VALUE_NAME_DEFAULT_PROTECTION_VALUES:
                                XmlReader defaultProtectionValuesXmlNodeReader = xmlNodeReader.ReadSubtree();
                                if (modelPoli == PMX.POLI_VALUE_UNDEFINED)
                                {
                                    // Skipped for the same reason: the entries hold DefaultValue
                                    // elements that would otherwise hit the general default-value
                                    // case.
                                    xmlNodeReader.Skip();
                                }
                                else if (defaultProtectionValuesXmlNodeReader.ReadToDescendant(modelPoli))
                                {
                                    while (defaultProtectionValuesXmlNodeReader.Read())
                                    {
                                        if (defaultProtectionValuesXmlNodeReader.Name == INI_VALUE_NAME_DEFAULT_VALUE)
                                        {
                                            _defaultProtection = xmlNodeReader.ReadElementContentAsInt();
                                            break;
                                        }
                                    }
                                }
                                break;
                            case INI_VALUE_NAME_PROTECTION_REFERENCE:
                                _protectionReference = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_PROTECTION_FILTER_READ:
                                _protectionFilterRead = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_PROTECTION_FILTER_WRITE:
                                _protectionFilterWrite = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_PROTECTION_WORD_POS:
                                _protectionWordPos = xmlNodeReader.ReadElementContentAsInt();
                                break;
                            case INI_VALUE_NAME_BIN_PROTECTION_FILTER_READ:
                                _binProtectionFilterRead = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_BIN_PROTECTION_FILTER_WRITE:
                                _binProtectionFilterWrite = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_MODBUS_PROTECTION_REFERENCE:
                                _modbusProtectionReference = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_MODBUS_PROTECTION_FILTER_READ:
                                _modbusProtectionFilterRead = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_MODBUS_PROTECTION_FILTER_WRITE:
                                _modbusProtectionFilterWrite = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_DAM_CATEG:
                                _damCateg = xmlNodeReader.ReadElementContentAsString();
                                break;
                            // Unmatched elements, including the Value, BinaryMap, Modbus and
                            // Protection wrappers, are entered with Read so that their children
                            // are visited.
                            default:
                                xmlNodeReader.Read();
                                break;
                        }
                    }
                    else
                    {
                        xmlNodeReader.Read();
                    }
                }
            }
            /// <summary>
            /// Builds the INI properties of this parameter; the protection group is written only
            /// when the parameter has protection, mirroring the defaults used on read.
            /// </summary>
            public Dictionary<string, string> GetPmxParameterPropertyCollection()
            {
                // Keys are the INI value names, and values are the texts that the scanner parses
                // back.
                Dictionary<string, string> properties = new Dictionary<string, string>();
                // bool.ToString is never empty, so IsStringValue and CustomModel are always
                // written.
                SerializationHelper.AddKeyValueToCollection(properties, _isStringValue.ToString(), INI_VALUE_NAME_IS_STRING_VALUE);
                SerializationHelper.AddKeyValueToCollection(properties, _desc, INI_VALUE_NAME_DESC);
                SerializationHelper.AddKeyValueToCollection(properties, _customModel.ToString(), INI_VALUE_NAME_CUSTOM_MODEL);
                SerializationHelper.AddKeyValueToCollection(properties, _groupId, INI_VALUE_NAME_GROUP_ID);
                // Calling ToString on a string returns the same instance, so a null Min or Max
                // throws here.
                SerializationHelper.AddKeyValueToCollection(properties, _min.ToString(), INI_VALUE_NAME_MIN);
                SerializationHelper.AddKeyValueToCollection(properties, _max.ToString(), INI_VALUE_NAME_MAX);
                SerializationHelper.AddKeyValueToCollection(properties, _unit, INI_VALUE_NAME_UNIT);
                SerializationHelper.AddKeyValueToCollection(properties, _defaultValue, INI_VALUE_NAME_DEFAULT_VALUE);
                // Format and word position are ints, so they are always written, -1 included.
                SerializationHelper.AddKeyValueToCollection(properties, _format.ToString(), INI_VALUE_NAME_FORMAT);
                SerializationHelper.AddKeyValueToCollection(properties, _valueReference, INI_VALUE_NAME_VALUE_REFERENCE);
                SerializationHelper.AddKeyValueToCollection(properties, _valueFilterRead, INI_VALUE_NAME_VALUE_FILTER_READ);
                SerializationHelper.AddKeyValueToCollection(properties, _valueFilterWrite, INI_VALUE_NAME_VALUE_FILTER_WRITE);
                SerializationHelper.AddKeyValueToCollection(properties, _wordPos.ToString(), INI_VALUE_NAME_WORD_POS);
                SerializationHelper.AddKeyValueToCollection(properties, _binValueFilterRead, INI_VALUE_NAME_BIN_VALUE_FILTER_READ);
                SerializationHelper.AddKeyValueToCollection(properties, _binValueFilterWrite, INI_VALUE_NAME_BIN_VALUE_FILTER_WRITE);
                SerializationHelper.AddKeyValueToCollection(properties, _modbusValueReference, INI_VALUE_NAME_MODBUS_REFERENCE);
                SerializationHelper.AddKeyValueToCollection(properties, _modbusValueFilterRead, INI_VALUE_NAME_MODBUS_FILTER_READ);
                SerializationHelper.AddKeyValueToCollection(properties, _modbusValueFilterWrite, INI_VALUE_NAME_MODBUS_FILTER_WRITE);
                SerializationHelper.AddKeyValueToCollection(properties, _damCateg, INI_VALUE_NAME_DAM_CATEG);
                SerializationHelper.AddKeyValueToCollection(properties, _hasProtection.ToString(), INI_VALUE_NAME_HAS_PROTECTION);
                // Without protection only HasProtection=False is written. On reload the protection
                // values then take their -1 and empty defaults.
                if (_hasProtection)
                {
                    SerializationHelper.AddKeyValueToCollection(properties, _defaultProtection.ToString(), INI_VALUE_NAME_DEFAULT_PROTECTION);
                    SerializationHelper.AddKeyValueToCollection(properties, _protectionReference, INI_VALUE_NAME_PROTECTION_REFERENCE);
                    SerializationHelper.AddKeyValueToCollection(properties, _protectionFilterRead, INI_VALUE_NAME_PROTECTION_FILTER_READ);
                    SerializationHelper.AddKeyValueToCollection(properties, _protectionFilterWrite, INI_VALUE_NAME_PROTECTION_FILTER_WRITE);
                    SerializationHelper.AddKeyValueToCollection(properties, _protectionWordPos.ToString(), INI_VALUE_NAME_PROTECTION_WORD_POS);
                    SerializationHelper.AddKeyValueToCollection(properties, _binProtectionFilterRead, INI_VALUE_NAME_BIN_PROTECTION_FILTER_READ);
                    SerializationHelper.AddKeyValueToCollection(properties, _binProtectionFilterWrite, INI_VALUE_NAME_BIN_PROTECTION_FILTER_WRITE);
                    SerializationHelper.AddKeyValueToCollection(properties, _modbusProtectionReference, INI_VALUE_NAME_MODBUS_PROTECTION_REFERENCE);
                    SerializationHelper.AddKeyValueToCollection(properties, _modbusProtectionFilterRead, INI_VALUE_NAME_MODBUS_PROTECTION_FILTER_READ);
                    SerializationHelper.AddKeyValueToCollection(properties, _modbusProtectionFilterWrite, INI_VALUE_NAME_MODBUS_PROTECTION_FILTER_WRITE);
                }
                return properties;
            }

            /// <summary>
            /// Builds the XML element read back by the XmlNode constructor; the per-model default
            /// tables are written only when not empty.
            /// </summary>
            public XmlNode ToXml(XmlDocument doc, XmlElement baseNode)
            {
                // Layout: a Parameter element with Id and TechnicalDesc attributes, then the plain
                // values, then the Value, BinaryMap, Modbus and Protection groups.
                XmlElement parameterNode = doc.CreateElement(XML_ELEMENT_NAME_PARAMETER);
                parameterNode.SetAttribute(XML_ATTRIBUTE_NAME_ID, _id.ToString());
                // SetAttribute with a null technical description writes an empty attribute.
                parameterNode.SetAttribute(XML_ATTRIBUTE_NAME_TECHNICAL_DESCRIPTION, _technicalDescr);
                // The element is attached to the parent before it is filled.
                baseNode.AppendChild(parameterNode);

                SerializationHelper.CreateAppendXmlElement(doc, parameterNode, PMX.Parameter.INI_VALUE_NAME_IS_STRING_VALUE, _isStringValue.ToString());
                SerializationHelper.CreateAppendXmlElement(doc, parameterNode, PMX.Parameter.INI_VALUE_NAME_CUSTOM_MODEL, _customModel.ToString());
                SerializationHelper.CreateAppendXmlElement(doc, parameterNode, PMX.Parameter.INI_VALUE_NAME_DESC, _desc);
                SerializationHelper.CreateAppendXmlElement(doc, parameterNode, PMX.Parameter.INI_VALUE_NAME_GROUP_ID, _groupId);
                SerializationHelper.CreateAppendXmlElement(doc, parameterNode, PMX.Parameter.INI_VALUE_NAME_MIN, _min);
                SerializationHelper.CreateAppendXmlElement(doc, parameterNode, PMX.Parameter.INI_VALUE_NAME_MAX, _max);
                SerializationHelper.CreateAppendXmlElement(doc, parameterNode, PMX.Parameter.INI_VALUE_NAME_UNIT, _unit);
                SerializationHelper.CreateAppendXmlElement(doc, parameterNode, PMX.Parameter.INI_VALUE_NAME_FORMAT, _format.ToString());
                SerializationHelper.CreateAppendXmlElement(doc, parameterNode, PMX.Parameter.INI_VALUE_NAME_DAM_CATEG, _damCateg);
                SerializationHelper.CreateAppendXmlElement(doc, parameterNode, PMX.Parameter.INI_VALUE_NAME_HAS_PROTECTION, _hasProtection.ToString());

                XmlElement valueNode = doc.CreateElement(PMX.Parameter.XML_ELEMENT_NAME_VALUE);
                parameterNode.AppendChild(valueNode);
                SerializationHelper.CreateAppendXmlElement(doc, valueNode, PMX.Parameter.INI_VALUE_NAME_DEFAULT_VALUE, _defaultValue);
                SerializationHelper.CreateAppendXmlElement(doc, valueNode, PMX.Parameter.INI_VALUE_NAME_VALUE_REFERENCE, _valueReference);
                SerializationHelper.CreateAppendXmlElement(doc, valueNode, PMX.Parameter.INI_VALUE_NAME_VALUE_FILTER_READ, _valueFilterRead);
                SerializationHelper.CreateAppendXmlElement(doc, valueNode, PMX.Parameter.INI_VALUE_NAME_VALUE_FILTER_WRITE, _valueFilterWrite);
                // The table is written only for parameters that have per-model defaults, and those
                // come only from a sheet.
                if (_defaultValues.Count != 0)
                {
                    XmlElement defaultValuesNode = doc.CreateElement(PMX.Parameter.INI_VALUE_NAME_DEFAULT_VALUES);
                    valueNode.AppendChild(defaultValuesNode);
                    foreach (KeyValuePair<string, PMX.ParameterDefault> pair in _defaultValues)
                    {
                        ParameterDefault parameterDefault = pair.Value;
                        // The table key becomes an element name, so it must be a valid XML name;
                        // the reader later looks it up by the model value.
                        XmlElement customModelNode = doc.CreateElement(pair.Key);
                        defaultValuesNode.AppendChild(customModelNode);
                        SerializationHelper.CreateAppendXmlElement(doc, customModelNode, PMX.Parameter.INI_VALUE_DEFAULTS_INDEX, parameterDefault.Index.ToString());
                        SerializationHelper.CreateAppendXmlElement(doc, customModelNode, PMX.Parameter.INI_VALUE_DEFAULTS_LABEL, parameterDefault.Label);
                        SerializationHelper.CreateAppendXmlElement(doc, customModelNode, PMX.Parameter.INI_VALUE_NAME_DEFAULT_VALUE, parameterDefault.DefaultValue);
                        SerializationHelper.CreateAppendXmlElement(doc, customModelNode, PMX.Parameter.INI_VALUE_NAME_CUSTOM_MODEL, parameterDefault.CustomModel.ToString());
                    }
                }

                XmlElement binaryMapNode = doc.CreateElement(PMX.Parameter.XML_ELEMENT_NAME_BINARY_MAP);
                parameterNode.AppendChild(binaryMapNode);
                SerializationHelper.CreateAppendXmlElement(doc, binaryMapNode, PMX.Parameter.INI_VALUE_NAME_WORD_POS, _wordPos.ToString());
                SerializationHelper.CreateAppendXmlElement(doc, binaryMapNode, PMX.Parameter.INI_VALUE_NAME_BIN_VALUE_FILTER_READ, _binValueFilterRead);
                SerializationHelper.CreateAppendXmlElement(doc, binaryMapNode, PMX.Parameter.INI_VALUE_NAME_BIN_VALUE_FILTER_WRITE, _binValueFilterWrite);

                XmlElement modbusNode = doc.CreateElement(PMX.Parameter.XML_ELEMENT_NAME_MODBUS);
                parameterNode.AppendChild(modbusNode);
                SerializationHelper.CreateAppendXmlElement(doc, modbusNode, PMX.Parameter.INI_VALUE_NAME_MODBUS_REFERENCE, _modbusValueReference);
                SerializationHelper.CreateAppendXmlElement(doc, modbusNode, PMX.Parameter.INI_VALUE_NAME_MODBUS_FILTER_READ, _modbusValueFilterRead);
                SerializationHelper.CreateAppendXmlElement(doc, modbusNode, PMX.Parameter.INI_VALUE_NAME_MODBUS_FILTER_WRITE, _modbusValueFilterWrite);

                // In XML the protection group is always written, whether or not the parameter has
                // protection, unlike the INI properties.
                XmlElement protectionNode = doc.CreateElement(PMX.Parameter.XML_ELEMENT_NAME_PROTECTION);
                parameterNode.AppendChild(protectionNode);

                XmlElement valueProtectionNode = doc.CreateElement(PMX.Parameter.XML_ELEMENT_NAME_VALUE_PROTECTION);
                protectionNode.AppendChild(valueProtectionNode);
                SerializationHelper.CreateAppendXmlElement(doc, valueProtectionNode, PMX.Parameter.INI_VALUE_NAME_DEFAULT_PROTECTION, _defaultProtection.ToString());
                SerializationHelper.CreateAppendXmlElement(doc, valueProtectionNode, PMX.Parameter.INI_VALUE_NAME_PROTECTION_REFERENCE, _protectionReference);
                SerializationHelper.CreateAppendXmlElement(doc, valueProtectionNode, PMX.Parameter.INI_VALUE_NAME_PROTECTION_FILTER_READ, _protectionFilterRead);
                SerializationHelper.CreateAppendXmlElement(doc, valueProtectionNode, PMX.Parameter.INI_VALUE_NAME_PROTECTION_FILTER_WRITE, _protectionFilterWrite);
                if (_protectionDefaultValues.Count != 0)
                {
                    XmlElement defaultValuesNode = doc.CreateElement(PMX.Parameter.INI_VALUE_NAME_DEFAULT_PROTECTION_VALUES);
                    valueProtectionNode.AppendChild(defaultValuesNode);
                    foreach (KeyValuePair<string, PMX.ParameterDefault> pair in _protectionDefaultValues)
                    {
                        ParameterDefault parameterDefault = pair.Value;
                        XmlElement customModelNode = doc.CreateElement(pair.Key);
                        defaultValuesNode.AppendChild(customModelNode);
                        SerializationHelper.CreateAppendXmlElement(doc, customModelNode, PMX.Parameter.INI_VALUE_DEFAULTS_INDEX, parameterDefault.Index.ToString());
                        SerializationHelper.CreateAppendXmlElement(doc, customModelNode, PMX.Parameter.INI_VALUE_DEFAULTS_LABEL, parameterDefault.Label);
                        SerializationHelper.CreateAppendXmlElement(doc, customModelNode, PMX.Parameter.INI_VALUE_NAME_DEFAULT_VALUE, parameterDefault.DefaultValue);
                        SerializationHelper.CreateAppendXmlElement(doc, customModelNode, PMX.Parameter.INI_VALUE_NAME_CUSTOM_MODEL, parameterDefault.CustomModel.ToString());
                    }
                }

                XmlElement binaryMapProtectionNode = doc.CreateElement(PMX.Parameter.XML_ELEMENT_NAME_BINARY_MAP_PROTECTION);
                protectionNode.AppendChild(binaryMapProtectionNode);
                SerializationHelper.CreateAppendXmlElement(doc, binaryMapProtectionNode, PMX.Parameter.INI_VALUE_NAME_PROTECTION_WORD_POS, _protectionWordPos.ToString());
                SerializationHelper.CreateAppendXmlElement(doc, binaryMapProtectionNode, PMX.Parameter.INI_VALUE_NAME_BIN_PROTECTION_FILTER_READ, _binProtectionFilterRead);
                SerializationHelper.CreateAppendXmlElement(doc, binaryMapProtectionNode, PMX.Parameter.INI_VALUE_NAME_BIN_PROTECTION_FILTER_WRITE, _binProtectionFilterWrite);

                XmlElement modbusProtectionNode = doc.CreateElement(PMX.Parameter.XML_ELEMENT_NAME_MODBUS_PROTECTION);
                protectionNode.AppendChild(modbusProtectionNode);
                SerializationHelper.CreateAppendXmlElement(doc, modbusProtectionNode, PMX.Parameter.INI_VALUE_NAME_MODBUS_PROTECTION_REFERENCE, _modbusProtectionReference);
                SerializationHelper.CreateAppendXmlElement(doc, modbusProtectionNode, PMX.Parameter.INI_VALUE_NAME_MODBUS_PROTECTION_FILTER_READ, _modbusProtectionFilterRead);
                SerializationHelper.CreateAppendXmlElement(doc, modbusProtectionNode, PMX.Parameter.INI_VALUE_NAME_MODBUS_PROTECTION_FILTER_WRITE, _modbusProtectionFilterWrite);

                return parameterNode;
            }

            /// <summary>
            /// The first character of the Micronet reference selects the access kind, for example
            /// "F..." is physical and "L..." logical.
            /// </summary>
            public MicronetReadWriteType GetMicronetReadWriteCommandType()
            {
                // Null or empty references give Unknown instead of throwing.
                if ((_valueReference == null) || (_valueReference.Length == 0))
                {
                    return MicronetReadWriteType.Unknown;
                }
                // For a reference starting with M, the result is PhysicalExtended.
                char commandChar = _valueReference[0];
                switch (commandChar.ToString())
                {
                    case PMX.COMMAND_FLAG_MICRONET_READWRITE_PHYSICAL:
                        return MicronetReadWriteType.Physical;
                    case PMX.COMMAND_FLAG_MICRONET_READWRITE_PHYSICAL_EXTENDED:
                        return MicronetReadWriteType.PhysicalExtended;
                    case PMX.COMMAND_FLAG_MICRONET_READWRITE_LOGICAL:
                        return MicronetReadWriteType.Logical;
                    default:
                        return MicronetReadWriteType.Unknown;
                }
            }
            /// <summary>
            /// The reference must be non-empty; an empty string makes the index throw.
            /// </summary>
            public static bool IsMicronetPhysicalAddress(string valueReference)
            {
                return (valueReference[0].ToString() == PMX.COMMAND_FLAG_MICRONET_READWRITE_PHYSICAL);
            }
            /// <summary>
            /// Same precondition as IsMicronetPhysicalAddress: the reference must not be empty.
            /// </summary>
            public static bool IsMicronetLogicalAddress(string valueReference)
            {
                return (valueReference[0].ToString() == PMX.COMMAND_FLAG_MICRONET_READWRITE_LOGICAL);
            }

            /// <summary>
            /// "P" and "S" both map to the P kind, "W" to the W kind, and any other first character
            /// falls back to P; only an empty reference gives Unknown.
            /// </summary>
            public ModbusReadWriteType GetModbusReadWriteCommandType()
            {
                if ((_modbusValueReference == null) || (_modbusValueReference.Length == 0))
                {
                    return ModbusReadWriteType.Unknown;
                }
                char commandChar = _modbusValueReference[0];
                switch (commandChar.ToString())
                {
                    case PMX.COMMAND_FLAG_MODBUS_READWRITE_P:
                    case "S":
                        return ModbusReadWriteType.P_H03H10;
                    case PMX.COMMAND_FLAG_MODBUS_READWRITE_W:
                        return ModbusReadWriteType.W_H04H16;
                    default:
                        return ModbusReadWriteType.P_H03H10;
                }
            }

            #region Properties

            public int Id
            {
                get
                {
                    return _id;
                }
            }
            public bool IsStringValue
            {
                get
                {
                    return _isStringValue;
                }
            }
            public bool CustomModel
            {
                get
                {
                    return _customModel;
                }
            }
            public string GroupId
            {
                get
                {
                    return _groupId;
                }
            }
            public string Desc
            {
                get
                {
                    return _desc;
                }
            }
            /// <summary>
            /// Filled by addTechnicalDescriptionToPmx and written as the TechnicalDesc attribute.
            /// It is not read back from XML or INI.
            /// </summary>
            public string TechnicalDescription
            {
                get
                {
                    return _technicalDescr;
                }
                set
                {
                    _technicalDescr = value;
                }
            }
            public string Min
            {
                get
                {
                    return _min;
                }
            }
            public string Max
            {
                get
                {
                    return _max;
                }
            }
            public string Unit
            {
                get
                {
                    return _unit;
                }
            }
            /// <summary>
            /// Text here, unlike the resource value, which is an int.
            /// </summary>
            public string DefaultValue
            {
                get
                {
                    return _defaultValue;
                }
            }
            public int Format
            {
                get
                {
                    return _format;
                }
            }
            public string ValueReference
            {
                get
                {
                    return _valueReference;
                }
            }
            public string ValueFilterRead
            {
                get
                {
                    return _valueFilterRead;
                }
            }
            public string ValueFilterWrite
            {
                get
                {
                    return _valueFilterWrite;
                }
            }
            public string ModbusValueReference
            {
                get
                {
                    return _modbusValueReference;
                }
            }
            public string ModbusValueFilterRead
            {
                get
                {
                    return _modbusValueFilterRead;
                }
            }
            public string ModbusValueFilterWrite
            {
                get
                {
                    return _modbusValueFilterWrite;
                }
            }
            public int WordPos
            {
                get
                {
                    return _wordPos;
                }
            }
            public string BinValueFilterRead
            {
                get
                {
                    return _binValueFilterRead;
                }
            }
            public string BinValueFilterWrite
            {
                get
                {
                    return _binValueFilterWrite;
                }
            }
            public bool HasProtection
            {
                get
                {
                    return _hasProtection;
                }
            }
            /// <summary>
            /// 0 for sheet parameters without protection, and -1 for scanned ones whose section has
            /// no value.
            /// </summary>
            public int DefaultProtection
            {
                get
                {
                    return _defaultProtection;
                }
            }
            public string ProtectionReference
            {
                get
                {
                    return _protectionReference;
                }
            }
            public string ProtectionFilterRead
            {
                get
                {
                    return _protectionFilterRead;
                }
            }
            public string ProtectionFilterWrite
            {
                get
                {
                    return _protectionFilterWrite;
                }
            }
            public int ProtectionWordPos
            {
                get
                {
                    return _protectionWordPos;
                }
            }
            public string BinProtectionFilterRead
            {
                get
                {
                    return _binProtectionFilterRead;
                }
            }
            public string BinProtectionFilterWrite
            {
                get
                {
                    return _binProtectionFilterWrite;
                }
            }
            public string ModbusProtectionReference
            {
                get
                {
                    return _modbusProtectionReference;
                }
            }
            public string ModbusProtectionFilterRead
            {
                get
                {
                    return _modbusProtectionFilterRead;
                }
            }
            public string ModbusProtectionFilterWrite
            {
                get
                {
                    return _modbusProtectionFilterWrite;
                }
            }
            public string DamCateg
            {
                get
                {
                    return _damCateg;
                }
            }
            /// <summary>
            /// The live table; the INI constructor leaves it empty.
            /// </summary>
            public Dictionary<string, ParameterDefault> DefaultValues
            {
                get
                {
                    return _defaultValues;
                }
            }
            public Dictionary<string, ParameterDefault> ProtectionDefaultValues
            {
                get
                {
                    return _protectionDefaultValues;
                }
            }
            #endregion

            /// <summary>
            /// Orders by id ascending; null items are rejected rather than sorted.
            /// </summary>
            public class IdComparer : IComparer<Parameter>
            {
                public int Compare(Parameter vp1, Parameter vp2)
                {
                    if (vp1 == null || vp2 == null)
                    {
                        throw new ArgumentNullException();
                    }

                    // Ids are unique within a model's dictionary, so equal results do not occur
                    // when sorting one model.
                    return vp1.Id.CompareTo(vp2.Id);
                }
            }
        }
        /// <summary>
        /// One per-model default: index, label, value and whether the model is custom.
        /// </summary>
        public class ParameterDefault
        {
            private int _index;
            private string _label;
            private string _defaultValue;
            private bool _customModel;

            /// <summary>
            /// Assigns through the public setters, so each value can still be changed afterwards.
            /// </summary>
            public ParameterDefault(int index, string label, string defaultValue, bool customModel)
            {
                this.Index = index;
                this.Label = label;
                this.DefaultValue = defaultValue;
                this.CustomModel = customModel;
            }

            public int Index
            {
                get
                {
                    return _index;
                }
                set
                {
                    _index = value;
                }
            }
            public string Label
            {
                get
                {
                    return _label;
                }
                set
                {
                    _label = value;
                }
            }
            public string DefaultValue
            {
                get
                {
                    return _defaultValue;
                }
                set
                {
                    _defaultValue = value;
                }
            }
            public bool CustomModel
            {
                get
                {
                    return _customModel;
                }
                set
                {
                    _customModel = value;
                }
            }
        }
        /// <summary>
        /// One resource of the controller, with Micronet and Modbus mappings; unlike parameters it
        /// has no protection group.
        /// </summary>
        public class Resource
        {
            /// <summary>
            /// Tested only after the Parameter prefix, so a section name containing both prefixes
            /// is read as a parameter.
            /// </summary>
            public const string INI_KEY_RESOURCE_PREFIX = @"Resource";

            public const string INI_VALUE_NAME_CUSTOM_MODEL = @"CustomModel";
            public const string INI_VALUE_NAME_DESC = @"Desc";
            public const string INI_VALUE_NAME_MIN = @"Min";
            public const string INI_VALUE_NAME_MAX = @"Max";
            public const string INI_VALUE_NAME_UNIT = @"Unit";
            /// <summary>
            /// Value is also the name of the XML wrapper element; the INI properties do not include
            /// this entry.
            /// </summary>
            public const string INI_VALUE_NAME_DEFAULT_VALUE = @"Value";
            public const string INI_VALUE_NAME_FORMAT = @"Format";
            public const string INI_VALUE_NAME_RESOURCE_TYPE = @"ResType";
            public const string INI_VALUE_NAME_VALUE_REFERENCE = @"ValueReference";
            public const string INI_VALUE_NAME_VALUE_FILTER_READ = @"ValueFilterRead";
            public const string INI_VALUE_NAME_VALUE_FILTER_WRITE = @"ValueFilterWrite";
            public const string INI_VALUE_NAME_MODBUS_VALUE_REFERENCE = @"ModbusValueReference";
            public const string INI_VALUE_NAME_MODBUS_VALUE_FILTER_READ = @"ModbusValueFilterRead";
            public const string INI_VALUE_NAME_MODBUS_VALUE_FILTER_WRITE = @"ModbusValueFilterWrite";

            /// <summary>
            /// Fallback texts for a resource section: CustomModel defaults to true and Format to 0.
            /// </summary>
            public const string INI_VALUE_DEFAULT_CUSTOM_MODEL = @"true";
            public const string INI_VALUE_DEFAULT_FORMAT = @"0";
            public const string INI_VALUE_DEFAULT_GROUP_ID = @"0";
            /// <summary>
            /// The fallback Micronet reference starts with L, so GetMicronetReadWriteCommandType
            /// returns Logical for resources that have no reference of their own.
            /// </summary>
            public const string INI_VALUE_DEFAULT_VALUE_REFERENCE = @"L;1;ID";
            public const string INI_VALUE_DEFAULT_FILTER = @"";
            public const string INI_VALUE_DEFAULT_RESOURCE_TYPE = @"";
            public const string INI_VALUE_VALUE_REFERENCE_UNDEFINED = "-1";
            public const string INI_VALUE_FILTER_UNDEFINED = @"";
            /// <summary>
            /// A missing Min or Max reads as -1 and is saved back as -1.
            /// </summary>
            public const string INI_VALUE_MIN_MAX_UNDEFINED = @"-1";

            public const string XML_ATTRIBUTE_NAME_ID = @"Id";
            public const int XML_ATTRIBUTE_POSITION_ID = 0;

            public const string XML_ATTRIBUTE_NAME_TECHNICAL_DESCRIPTION = @"TechnicalDesc";

            /// <summary>
            /// Resource type names. This class stores the type text without checking it against
            /// them.
            /// </summary>
            public const string RESOURCE_TYPE_ANALOG_INPUT = @"AI";
            public const string RESOURCE_TYPE_ALARM = @"ALARM";
            public const string RESOURCE_TYPE_ANALOG_OUTPUT = @"AO";
            public const string RESOURCE_TYPE_COUNTER = @"COUNTER";
            public const string RESOURCE_TYPE_DIGITAL_INPUT = @"DI";
            public const string RESOURCE_TYPE_DIGITAL_OUTPUT = @"DO";
            public const string RESOURCE_TYPE_HYSTERESIS = @"HYSTERESIS";
            public const string RESOURCE_TYPE_MODE = @"MODE";
            public const string RESOURCE_TYPE_NET_COMMAND = @"NET COMMAND";
            public const string RESOURCE_TYPE_OFFSET = @"OFFSET";
            public const string RESOURCE_TYPE_SETPOINT = @"SETPOINT";
            public const string RESOURCE_TYPE_STATE = @"STATE";
            public const string RESOURCE_TYPE_TIME = @"TIME";
            public const string RESOURCE_TYPE_DIFFERENTIAL = @"DIFFERENTIAL";
            public const string RESOURCE_TYPE_TEST = @"TEST";
            public const string RESOURCE_TYPE_TEST_MODE = @"TEST MODE";
            public const string RESOURCE_TYPE_SUPPORT = @"SUPPORT";
            public const string RESOURCE_TYPE_UNKNOWN = @"UNKNOWN";

            private const int DEFAULT_VALUE_UNDEFINED = Int32.MaxValue;

            private const string XML_ELEMENT_NAME_RESOURCE = @"Resource";
            private const string XML_ELEMENT_NAME_VALUE = @"Value";
            private const string XML_ELEMENT_NAME_MODBUS = @"Modbus";

            /// <summary>
            /// Min and Max stay text, while the value and format are ints.
            /// </summary>
            private int _id;
            private bool _customModel;
            private string _desc;
            private string _technicalDescr;
            private string _min;
            private string _max;
            private string _unit;
            private int _defaultValue;
            private int _format;
            private string _resourceType;
            private string _valueReference;
            private string _valueFilterRead;
            private string _valueFilterWrite;
            private string _modBusValueReference;
            private string _modbusValueFilterRead;
            private string _modbusValueFilterWrite;

            private Resource()
            {
            }

            /// <summary>
            /// All inputs are INI texts: id and format must be integers, and CustomModel must parse
            /// as a bool.
            /// </summary>
            public Resource(
                string id,
                string customModel, string desc, string min, string max, string unit, string format, string resourceType,
                string valueReference, string valueFilterRead, string valueFilterWrite,
                string modbusReference, string modbusFilterRead, string modbusFilterWrite
                )
            {
                _id = Int32.Parse(id);
                _customModel = Boolean.Parse(customModel);
                _desc = desc;
                _unit = unit;
                _format = Int32.Parse(format);
                _resourceType = resourceType;
                // INI-loaded resources carry no value, marked by Int32.MaxValue.
                _defaultValue = DEFAULT_VALUE_UNDEFINED;
                _min = min;
                _max = max;
                _valueReference = valueReference;
                _valueFilterRead = valueFilterRead;
                _valueFilterWrite = valueFilterWrite;
                _modBusValueReference = modbusReference;
                _modbusValueFilterRead = modbusFilterRead;
                _modbusValueFilterWrite = modbusFilterWrite;
            }

            /// <summary>
            /// Copies values directly, except references and filters, which the sheet's conversion
            /// methods render for the given version.
            /// </summary>
            public Resource(P0435.Resource p0435Resource, P0435.P0435Version p0435Version)
            {
                _id = p0435Resource.Index;
                // Same "@" reference form as parameters, resolved by the technical description
                // step.
                _desc = "@" + p0435Resource.DescriptionIndex.ToString();
                _customModel = p0435Resource.CustomModel;
                _min = p0435Resource.Min;
                _max = p0435Resource.Max;
                _unit = p0435Resource.Unit;
                _defaultValue = p0435Resource.Value;
                _format = p0435Resource.Format;
                _resourceType = p0435Resource.ResourceType;
                _valueReference = p0435Resource.GetPmxValueReference();
                _valueFilterRead = p0435Resource.GetPmxValueFilterRead(p0435Version);
                _valueFilterWrite = p0435Resource.GetPmxValueFilterWrite(p0435Version);
                // The Modbus reference takes no version argument here, unlike the parameter
                // conversion.
                _modBusValueReference = p0435Resource.GetPmxModbusValueReference();
                _modbusValueFilterRead = p0435Resource.GetPmxModbusValueFilterRead(p0435Version);
                _modbusValueFilterWrite = p0435Resource.GetPmxModbusValueFilterWrite(p0435Version);
            }

            /// <summary>
            /// Parses one resource element; the id must be the first attribute, as for parameters.
            /// </summary>
            public Resource(XmlNode resourceRootNode)
            {
                XmlAttribute idAttribute = resourceRootNode.Attributes[XML_ATTRIBUTE_POSITION_ID];
                _id = int.Parse(idAttribute.Value);
                XmlNodeReader xmlNodeReader = new XmlNodeReader(resourceRootNode);
                // Same reading loop as Parameter: matched elements are consumed, and everything
                // else is advanced with Read.
                while (xmlNodeReader.ReadState != ReadState.EndOfFile)
                {
                    // There is no case for the resource value, so a resource loaded from XML keeps
                    // the int default of 0.
                    if (xmlNodeReader.NodeType == XmlNodeType.Element)
                    {
                        switch (xmlNodeReader.Name)
                        {
                            case INI_VALUE_NAME_CUSTOM_MODEL:
                                _customModel = Boolean.Parse(xmlNodeReader.ReadElementContentAsString());
                                break;
                            case INI_VALUE_NAME_DESC:
                                _desc = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_UNIT:
                                _unit = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_FORMAT:
                                _format = xmlNodeReader.ReadElementContentAsInt();
                                break;
                            case INI_VALUE_NAME_MIN:
                                _min = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_MAX:
                                _max = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_RESOURCE_TYPE:
                                _resourceType = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_VALUE_REFERENCE:
                                _valueReference = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_VALUE_FILTER_READ:
                                _valueFilterRead = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_VALUE_FILTER_WRITE:
                                _valueFilterWrite = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_MODBUS_VALUE_REFERENCE:
                                _modBusValueReference = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_MODBUS_VALUE_FILTER_READ:
                                _modbusValueFilterRead = xmlNodeReader.ReadElementContentAsString();
                                break;
                            case INI_VALUE_NAME_MODBUS_VALUE_FILTER_WRITE:
                                _modbusValueFilterWrite = xmlNodeReader.ReadElementContentAsString();
                                break;
                            default:
                                // The Value and Modbus wrappers, and any unknown element, land
                                // here and are entered.
                                xmlNodeReader.Read();
                                break;
                        }
                    }
                    else
                    {
                        xmlNodeReader.Read();
                    }
                }
            }
            /// <summary>
            /// The value field is not written to INI, so a resource saved and reloaded keeps only
            /// the undefined value.
            /// </summary>
            public Dictionary<string, string> GetPmxResourcePropertyCollection()
            {
                // Same key scheme as parameters, without the value, group and protection entries.
                Dictionary<string, string> properties = new Dictionary<string, string>();
                SerializationHelper.AddKeyValueToCollection(properties, _desc, INI_VALUE_NAME_DESC);
                SerializationHelper.AddKeyValueToCollection(properties, _customModel.ToString(), INI_VALUE_NAME_CUSTOM_MODEL);
                SerializationHelper.AddKeyValueToCollection(properties, _resourceType, INI_VALUE_NAME_RESOURCE_TYPE);
                SerializationHelper.AddKeyValueToCollection(properties, _min.ToString(), INI_VALUE_NAME_MIN);
                SerializationHelper.AddKeyValueToCollection(properties, _max.ToString(), INI_VALUE_NAME_MAX);
                SerializationHelper.AddKeyValueToCollection(properties, _unit, INI_VALUE_NAME_UNIT);
                SerializationHelper.AddKeyValueToCollection(properties, _format.ToString(), INI_VALUE_NAME_FORMAT);
                SerializationHelper.AddKeyValueToCollection(properties, _valueReference, INI_VALUE_NAME_VALUE_REFERENCE);
                SerializationHelper.AddKeyValueToCollection(properties, _valueFilterRead, INI_VALUE_NAME_VALUE_FILTER_READ);
                SerializationHelper.AddKeyValueToCollection(properties, _valueFilterWrite, INI_VALUE_NAME_VALUE_FILTER_WRITE);
                SerializationHelper.AddKeyValueToCollection(properties, _modBusValueReference, INI_VALUE_NAME_MODBUS_VALUE_REFERENCE);
                SerializationHelper.AddKeyValueToCollection(properties, _modbusValueFilterRead, INI_VALUE_NAME_MODBUS_VALUE_FILTER_READ);
                SerializationHelper.AddKeyValueToCollection(properties, _modbusValueFilterWrite, INI_VALUE_NAME_MODBUS_VALUE_FILTER_WRITE);
                return properties;
            }


            /// <summary>
            /// Resources are written with no value element content for their value; the reader has
            /// no case for it either.
            /// </summary>
            public XmlNode ToXml(XmlDocument doc, XmlElement baseNode)
            {
                // Layout: a Resource element with Id and TechnicalDesc attributes, then the plain
                // values, then the Value and Modbus groups.
                XmlElement resourceNode = doc.CreateElement(XML_ELEMENT_NAME_RESOURCE);
                resourceNode.SetAttribute(XML_ATTRIBUTE_NAME_ID, _id.ToString());
                resourceNode.SetAttribute(XML_ATTRIBUTE_NAME_TECHNICAL_DESCRIPTION, _technicalDescr);
                baseNode.AppendChild(resourceNode);

                SerializationHelper.CreateAppendXmlElement(doc, resourceNode, INI_VALUE_NAME_CUSTOM_MODEL, _customModel.ToString());
                SerializationHelper.CreateAppendXmlElement(doc, resourceNode, INI_VALUE_NAME_DESC, _desc);
                SerializationHelper.CreateAppendXmlElement(doc, resourceNode, INI_VALUE_NAME_RESOURCE_TYPE, _resourceType);
                SerializationHelper.CreateAppendXmlElement(doc, resourceNode, INI_VALUE_NAME_MIN, _min);
                SerializationHelper.CreateAppendXmlElement(doc, resourceNode, INI_VALUE_NAME_MAX, _max);
                SerializationHelper.CreateAppendXmlElement(doc, resourceNode, INI_VALUE_NAME_UNIT, _unit);
                SerializationHelper.CreateAppendXmlElement(doc, resourceNode, INI_VALUE_NAME_FORMAT, _format.ToString());

                XmlElement valueNode = doc.CreateElement(XML_ELEMENT_NAME_VALUE);
                resourceNode.AppendChild(valueNode);
                SerializationHelper.CreateAppendXmlElement(doc, valueNode, INI_VALUE_NAME_VALUE_REFERENCE, _valueReference);
                SerializationHelper.CreateAppendXmlElement(doc, valueNode, INI_VALUE_NAME_VALUE_FILTER_READ, _valueFilterRead);
                SerializationHelper.CreateAppendXmlElement(doc, valueNode, INI_VALUE_NAME_VALUE_FILTER_WRITE, _valueFilterWrite);

                XmlElement modbusValueNode = doc.CreateElement(XML_ELEMENT_NAME_MODBUS);
                resourceNode.AppendChild(modbusValueNode);
                SerializationHelper.CreateAppendXmlElement(doc, modbusValueNode, INI_VALUE_NAME_MODBUS_VALUE_REFERENCE, _modBusValueReference);
                SerializationHelper.CreateAppendXmlElement(doc, modbusValueNode, INI_VALUE_NAME_MODBUS_VALUE_FILTER_READ, _modbusValueFilterRead);
                SerializationHelper.CreateAppendXmlElement(doc, modbusValueNode, INI_VALUE_NAME_MODBUS_VALUE_FILTER_WRITE, _modbusValueFilterWrite);

                return resourceNode;
            }

            /// <summary>
            /// Unlike the parameter version, an empty or null reference makes the index throw
            /// instead of giving Unknown.
            /// </summary>
            public MicronetReadWriteType GetMicronetReadWriteCommandType()
            {
                char commandChar = _valueReference[0];
                switch (commandChar.ToString())
                {
                    case PMX.COMMAND_FLAG_MICRONET_READWRITE_PHYSICAL:
                        return MicronetReadWriteType.Physical;
                    case PMX.COMMAND_FLAG_MICRONET_READWRITE_PHYSICAL_EXTENDED:
                        return MicronetReadWriteType.PhysicalExtended;
                    case PMX.COMMAND_FLAG_MICRONET_READWRITE_LOGICAL:
                        return MicronetReadWriteType.Logical;
                    default:
                        return MicronetReadWriteType.Unknown;
                }

            }

            /// <summary>
            /// Same mapping as for parameters, but without the empty-reference check.
            /// </summary>
            public ModbusReadWriteType GetModbusReadWriteCommandType()
            {
                char commandChar = _modBusValueReference[0];
                switch (commandChar.ToString())
                {
                    case PMX.COMMAND_FLAG_MODBUS_READWRITE_P:
                    case "S":
                        return ModbusReadWriteType.P_H03H10;
                    case PMX.COMMAND_FLAG_MODBUS_READWRITE_W:
                        return ModbusReadWriteType.W_H04H16;
                    default:
                        return ModbusReadWriteType.P_H03H10;
                }
            }

            #region Properties

            public int Id
            {
                get
                {
                    return _id;
                }
            }
            public bool CustomModel
            {
                get
                {
                    return _customModel;
                }
            }
            public string Desc
            {
                get
                {
                    return _desc;
                }
            }
            public string TechnicalDescription
            {
                get
                {
                    return _technicalDescr;
                }
                set
                {
                    _technicalDescr = value;
                }
            }
            public string Min
            {
                get
                {
                    return _min;
                }
            }
            public string Max
            {
                get
                {
                    return _max;
                }
            }
            public string Unit
            {
                get
                {
                    return _unit;
                }
            }
            /// <summary>
            /// Int32.MaxValue after the INI constructor, the sheet value after the sheet
            /// constructor, and 0 after the XML constructor.
            /// </summary>
            public int DefaultValue
            {
                get
                {
                    return _defaultValue;
                }
            }
            public int Format
            {
                get
                {
                    return _format;
                }
            }
            public string ValueReference
            {
                get
                {
                    return _valueReference;
                }
            }
            public string ValueFilterRead
            {
                get
                {
                    return _valueFilterRead;
                }
            }
            public string ValueFilterWrite
            {
                get
                {
                    return _valueFilterWrite;
                }
            }
            public string ModbusValueReference
            {
                get
                {
                    return _modBusValueReference;
                }
            }
            public string ModbusValueFilterRead
            {
                get
                {
                    return _modbusValueFilterRead;
                }
            }
            public string ModbusValueFilterWrite
            {
                get
                {
                    return _modbusValueFilterWrite;
                }
            }
            /// <summary>
            /// Free text, for example one of the type constants.
            /// </summary>
            public string ResourceType
            {
                get
                {
                    return _resourceType;
                }
            }

            #endregion
            /// <summary>
            /// Same ascending id order as the parameter comparer.
            /// </summary>
            public class IdComparer : IComparer<Resource>
            {
                public int Compare(Resource vp1, Resource vp2)
                {
                    if (vp1 == null || vp2 == null)
                    {
                        throw new ArgumentNullException();
                    }

                    return vp1.Id.CompareTo(vp2.Id);
                }
            }
        }
        /// <summary>
        /// Member values are 0 to 3 in declaration order, and the aliases share those values. When
        /// two names share a value, Enum.ToString may return either one.
        /// </summary>
        public enum MicronetReadWriteType
        {
            Physical,
            PhysicalExtended,
            Logical,
            Unknown,
            // Caller names: Extended is the physical extended kind; Both (read/write parameters
            // addressed in the device memory) is the physical kind.
            Extended = PhysicalExtended,
            Both = Physical,
        }
        /// <summary>
        /// P_H03H10 is 0, W_H04H16 is 1 and Unknown is 2. The standard names are aliases, so
        /// ModbusMicronetPhysical_StraightByteSequence compares equal to Unknown.
        /// </summary>
        public enum ModbusReadWriteType
        {
            P_H03H10,
            W_H04H16,
            Unknown,
            // Caller names: Both and BothEndsFE are the P kind (holding registers), BothEnds80
            // the W kind, StraightByteSequence the kind without a command flag.
            Both = P_H03H10,
            ModbusStandard_BothEndsFE = P_H03H10,
            ModbusStandard_BothEnds80 = W_H04H16,
            ModbusMicronetPhysical_StraightByteSequence = Unknown,
        }
        /// <summary>
        /// DeviceManager is set from the .pmx extension; the legacy kinds come from the ModelType
        /// value of older files, and LegacyExpertVertical only from the post-scan check.
        /// </summary>
        public enum ModelType
        {
            /// <summary>
            /// DeviceManager is 0, which is the default value of an uninitialised ModelType; the
            /// fields in this class start at Unknown explicitly.
            /// </summary>
            DeviceManager,
            LegacyCustom,
            LegacyExpert,
            LegacyExpertVertical,
            Unknown
        }
    }
}
