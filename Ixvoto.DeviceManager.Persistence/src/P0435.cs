/*
 * Reads a parameter workbook and an optional translation workbook through the Jet OLE DB provider
 * into Parameter, Resource, model and Legenda objects that produce PMX reference and mask formula
 * strings. Scan drives the flow: it checks that both files open exclusively, sets TypeGuessRows to
 * 0, reads the Legenda, Models, parameter and optional resource sheets in that order, then
 * translates keys through P0435Dictionary and, for version 4, renumbers unit and group entries.
 * The version from GetP0435Version picks the layout: version 3 cells are read by position, version
 * 4 cells by header. Parameters must load before protections and resources, which look them up.
 * GetModelDictionary then flattens the descriptions by index.
 */
namespace Ixvoto.DeviceManager.Persistence
{
    using System;
    using System.Collections.Generic;
    using System.IO;
	using System.Text;
	using Microsoft.Win32;
    using System.Data;
    using System.Data.OleDb;

    /// <summary>
    /// Scan fills the collections with Dictionary.Add, so calling it twice on one instance throws
    /// ArgumentException as soon as a key is added again; use a new instance for each file pair.
    /// The static GetP0435Version and CheckEnabledProtocol read the version, sheet name and
    /// protocol flags that the constructor takes.
    /// </summary>
    public class P0435
    {
        //FileFullName file xls P0435 Excel
        private string _fileFullNameP0435 = null;
        /// <summary>
        /// Path of the translation workbook. When it is null, empty or whitespace, Scan skips both
        /// the exclusive-open check for it and the whole translation stage. Descriptions, unit
        /// descriptions and group descriptions then stay unset and their getters return null.
        /// </summary>
        private string _fileFullNameDictionary = null;
        //Model eventually supported by this P0435 file
        private Dictionary<int, String> _modelCollection = null;
        /// <summary>
        /// Parameters keyed by their sheet index. Protection rows, Params(...) min/max references
        /// and resource description indices are all resolved against this map. That is why Scan
        /// loads parameters before resources, and why each parameter reader makes a separate pass
        /// for protections.
        /// </summary>
        private Dictionary<int, Parameter> _parameterCollection = null;
        /// <summary>
        /// Version 4 defaults: parameter index to a map from four-digit model number to that
        /// model's default, e.g. a ParamsDefaults header of 12 becomes key "0012". Parameters and
        /// protections take the inner map by reference when they are read.
        /// </summary>
        private Dictionary<int, Dictionary<string, ParameterDefault>> _parameterDefaultCollection = null;
        /// <summary>
        /// Resources keyed by their sheet index. The map stays empty when resource support is off,
        /// and GetModelDictionary and the key collection then simply iterate nothing.
        /// </summary>
        private Dictionary<int, Resource> _resourceCollection = null;
        //Enable searching for Resources sheet in p0435
        private bool _isEnabledResourceSupport = false;
        //mapping language name to excel colunm
        private Dictionary<string, string> _languageMapDictionary = null;
        /// <summary>
        /// Chooses the reader for each sheet; Unknown matches no case in the Legenda, Models,
        /// parameter and resource switches, so nothing is read.
        /// </summary>
        private P0435Version _version = P0435Version.Unknown;
        /// <summary>
        /// Parameter sheet name without the trailing $; the readers strip closing brackets and
        /// append $ when they build the query.
        /// </summary>
        private string _sheetNameParam = null;
        //flag drivers support
        private bool _isEnabledMicronetProtocol = true;
        private bool _isEnabledModbusProtocol = true;
        /// <summary>
        /// Starts as a Legenda holding its declared defaults, so P0435Legenda returns usable values
        /// for version 3 files, whose Legenda sheet is not read.
        /// </summary>
        private Legenda _legenda = new Legenda();
        #region Constant

        private const string TEXT_SCAN_P0435_LEGENDA = "Scan P0435 Legenda";
        private const string TEXT_SCAN_P0435_MODELS = "Scan P0435 Models";
        private const string TEXT_SCAN_P0435_PARAMETER = "Scan P0435 Parameters";
        private const string TEXT_SCAN_P0435_RESOURCE = "Scan P0435 Resources";
        private const string TEXT_SCAN_DICTIONARY = "Scan Dictionary";
        private const string TEXT_MAP_DICTIONARY_ENTRY = "Map Dictionary Entries";

        /// <summary>
        /// Stage percentages reported in Scan order. They rise from 5 to 75, and
        /// notifyExcelProcessingProgressOnDictionary fills the dictionary band between 50 and 75.
        /// </summary>
        private const short PROGRESS_NOTIFICATION_PERCENT_READING_LEGENDA = 5;
        private const short PROGRESS_NOTIFICATION_PERCENT_READING_MODELS = 10;
        private const short PROGRESS_NOTIFICATION_PERCENT_READING_PARAMETERS = 15;
        private const int PROGRESS_NOTIFICATION_PERCENT_READING_RESOURCES = 30;
        private const int PROGRESS_NOTIFICATION_PERCENT_READING_DICTIONARIES = 50;
        private const int PROGRESS_NOTIFICATION_PERCENT_PERFORMING_TRANSLATION = 75;
		
		///<summary>Indicates the offset of parameter index with respect to dictionary index. I.e. descriptionIndex = 20 +  parameterIndex</summary>
        private const int DICTIONARY_INDEX_OFFSET_PARAMETERS = 20;
		///<summary>Indicates the offset of resource index with respect to dictionary index.</summary>
        private const int DICTIONARY_INDEX_OFFSET_RESOURCES = 2000;
		///<summary>Indicates the offset of parameter index with respect to dictionary index. I.e. descriptionIndex = 20 +  parameterIndex</summary>
        private const int DICTIONARY_INDEX_OFFSET_RENAME_ME = 20;

        //offset between parameter index and resource label in DM interface
        private const int DICTIONARY_INDEX_EDGE_OFFSET = 100;

        //language keys
        private const int LANGUAGE_KEY_ENGLISH = 0;
        private const int LANGUAGE_KEY_ITALIAN = 1;
        private const int LANGUAGE_COUNT = 2;

        //columns in excel p0435 for parameter
        private const int COLUMN_PARAMETER_INDEX = 0;
        /// <summary>
        /// Zero-based column positions read by the version 3 readers, which address cells by
        /// ordinal rather than by header. Adding or moving a column in a version 3 sheet shifts the
        /// meaning of every later constant. Positions 15, 17, 25 and 26 are not read.
        /// </summary>
        private const int COLUMN_PARAMETER_LABEL = 1;
        private const int COLUMN_PARAMETER_DESCRIPTION = 2;
        private const int COLUMN_PARAMETER_LOW_LIM = 3;
        private const int COLUMN_PARAMETER_HIGH_LIM = 4;
        private const int COLUMN_PARAMETER_SCALE = 5;
        private const int COLUMN_PARAMETER_FORMAT = 6;
        private const int COLUMN_PARAMETER_VALUE = 7;
        private const int COLUMN_PARAMETER_COMPLEMENTED = 8;
        private const int COLUMN_PARAMETER_READ_TYPE = 9;
        private const int COLUMN_PARAMETER_ADDRESS = 10;
        private const int COLUMN_PARAMETER_BYTE_COUNT = 11;
        private const int COLUMN_PARAMETER_FILTER = 12;
        private const int COLUMN_PARAMETER_WORD_POSITION = 13;
        private const int COLUMN_PARAMETER_BIN_FILTER = 14;
        private const int COLUMN_PARAMETER_CUSTOM_MODEL_FLAG = 16;
        private const int COLUMN_PARAMETER_PROTECTION_PARAMETER = 18;
        private const int COLUMN_PARAMETER_PROTECTION_TYPE = 19;
        private const int COLUMN_PARAMETER_DICTIONARY_KEY = 20;
        private const int COLUMN_PARAMETER_DICTIONARY_PARAMETER = 21;
        private const int COLUMN_PARAMETER_DAM_CATEG = 22;
        private const int COLUMN_PARAMETER_MODBUS_ADDRESS = 23;
        private const int COLUMN_PARAMETER_MODBUS_BITSIZE = 24;
        private const int COLUMN_PARAMETER_GROUP = 27;

        //columns in excel p0435 for resource
        private const int COLUMN_RESOURCE_INDEX = 0;
        /// <summary>
        /// Version 3 resource columns. The Modbus columns sit at 24 and 25 while the custom-model
        /// flag and type sit at 27 and 28, so these constants are not in sheet order.
        /// </summary>
        private const int COLUMN_RESOURCE_LABEL = 1;
        private const int COLUMN_RESOURCE_DESCRIPTION = 2;
        private const int COLUMN_RESOURCE_LOW_LIM = 3;
        private const int COLUMN_RESOURCE_HIGH_LIM = 4;
        private const int COLUMN_RESOURCE_SCALE = 5;
        private const int COLUMN_RESOURCE_FORMAT = 6;
        private const int COLUMN_RESOURCE_VALUE = 7;
        private const int COLUMN_RESOURCE_COMPLEMENTED = 8;
        private const int COLUMN_RESOURCE_READ_TYPE = 9;
        private const int COLUMN_RESOURCE_ADDRESS = 10;
        private const int COLUMN_RESOURCE_BYTE_COUNT = 11;
        private const int COLUMN_RESOURCE_FILTER = 12;
        private const int COLUMN_RESOURCE_DICTIONARY_KEY = 20;
        private const int COLUMN_RESOURCE_DICTIONARY_PARAMETER = 21;
        private const int COLUMN_RESOURCE_CUSTOM_MODEL_FLAG = 27;
        private const int COLUMN_RESOURCE_RESOURCE_TYPE = 28;
        private const int COLUMN_RESOURCE_MODBUS_ADDRESS = 24;
        private const int COLUMN_RESOURCE_MODBUS_BITSIZE = 25;
        #endregion

        #region excel constant
        /// <summary>
        /// Worksheet names; queries wrap them as [name$], the form under which the Jet Excel
        /// provider exposes a whole worksheet as a table.
        /// </summary>
        private const string SHEET_NAME_PARAMETERS_V3 = "ParamManager";
        private const string SHEET_NAME_RESOURCES_V3 = "Client";

        private const string SHEET_NAME_LEGENDA_V4 = "Legenda";
        private const string SHEET_NAME_MODELS_V4 = "Models";
        private const string SHEET_NAME_PARAMETERS_DEFAULTS_V4 = "ParamsDefaults";
        private const string SHEET_NAME_RESOURCES_V4 = "Client";
        #endregion

        #region P0435 default value
        /// <summary>
        /// Unit used when a unit cell is blank. Version 4 parameters fall back to it too, while
        /// version 4 resources fall back to DEFAULT_UNIT_VALUE_V4.
        /// </summary>
        private const string DEFAULT_UNIT_VALUE_V3="num";//to use in getUnitStringFrom

        /// <summary>
        /// Fallbacks for blank protection default and format cells; a version 3 format cell left
        /// empty reads as 0.
        /// </summary>
        private const int DEFAULT_PROTECTION_VALUE = 0;
        private const int DEFAULT_FORMAT_VALUE = 0;

        // maiuscole per coerenza
        private const string DEFAULT_UNIT_VALUE_V4 = "VMU00020";
        /// <summary>
        /// getListTranslationCodesFromColumnValueUnitV4 finds unit codes by this prefix and takes
        /// eight characters from each match, the length of DEFAULT_UNIT_VALUE_V4.
        /// </summary>
        private const string PREFIX_UNIT_VALUE_V4 = "VMU";

        private const string UNDEFINED_DEFAULT_VALUE = "";
        /// <summary>
        /// Sentinels the cell readers return for blank cells; the validation blocks compare against
        /// them to reject incomplete rows.
        /// </summary>
        private const int UNDEFINED_BYTE_COUNT = -1;
        private const int UNDEFINED_WORD_POSITION = -1;
        private const int UNDEFINED_PARAMETER_INDEX = -1;
        private const int UNDEFINED_RESOURCE_INDEX = -1;
        #endregion

        /// <summary>
        /// Header names for version 4 sheets. They are resolved with GetOrdinal, which throws
        /// IndexOutOfRangeException when a header is absent, so a sheet must carry each header a
        /// reader asks for even if its cells are empty.
        /// </summary>
        private const string COLUMN_NAME_PARAMETER_INDEX = "INDEX";
        private const string COLUMN_NAME_PARAMETER_LABEL = "LABEL";
        private const string COLUMN_NAME_PARAMETER_DESCRIPTION = "DESCRIPTION";
        private const string COLUMN_NAME_PARAMETER_DESCRIPTION_CODE = "DESCRIPTION_CODE";
        private const string COLUMN_NAME_PARAMETER_PROGRESSIVE = "PROGRESSIVE";
        private const string COLUMN_NAME_PARAMETER_CATEGORY  = "CATEGORY" ;
        private const string COLUMN_NAME_PARAMETER_GROUPS = "GROUPS";
        private const string COLUMN_NAME_PARAMETER_LOW_LIMIT = "LOW_LIMIT";
        private const string COLUMN_NAME_PARAMETER_HIGH_LIMIT = "HIGH_LIMIT";
        private const string COLUMN_NAME_PARAMETER_FORMAT = "FORMAT";
        private const string COLUMN_NAME_PARAMETER_COMPLEMENTED = "COMPLEMENTED";
        private const string COLUMN_NAME_PARAMETER_MEASUREMENT_UNIT = "MEASUREMENT_UNIT";
        private const string COLUMN_NAME_PARAMETER_MICRONET_COMMAND = "MICRONET_COMMAND";
        private const string COLUMN_NAME_PARAMETER_MICRONET_ADDRESS = "MICRONET_ADDRESS";
        private const string COLUMN_NAME_PARAMETER_MICRONET_SIZE_SUBADDRESS = "MICRONET_SIZE_SUBADDRESS";
        private const string COLUMN_NAME_PARAMETER_MODBUS_COMMAND = "MODBUS_COMMAND";
        private const string COLUMN_NAME_PARAMETER_MODBUS_ADDRESS = "MODBUS_ADDRESS";
        private const string COLUMN_NAME_PARAMETER_FILTER = "FILTER";
        private const string COLUMN_NAME_PARAMETER_R_W_RW = "R_W_RW";
        private const string COLUMN_NAME_PARAMETER_VISIBILITY_LEVEL = "VISIBILITY_LEVEL";
        private const string COLUMN_NAME_PARAMETER_WORD_INDEX  = "WORD_INDEX";
        private const string COLUMN_NAME_PARAMETER_WORD_FILTER = "WORD_FILTER";
        private const string COLUMN_NAME_PARAMETER_CUSTOM_MODEL = "CUSTOM_MODEL";
        private const string COLUMN_NAME_PARAMETER_ID = "ID";

        private const string COLUMN_NAME_PARAMETER_RENVORA_PROPERTIES = "RENVORA_PROPERTIES";
        private const string COLUMN_NAME_PARAMETER_OPTIONS = "OPTIONS";
        private const string COLUMN_NAME_PARAMETER_MARCOMM_MANUAL = "MARCOMM_MANUAL";
        private const string COLUMN_NAME_PARAMETER_PARAMETER_TYPE = "PARAMETER_TYPE";
        //resources:
        private const string COLUMN_NAME_RESOURCE_INDEX = "INDEX";
        /// <summary>
        /// Resource headers for the version 4 Client sheet; TYPE and EXCLUSION decide whether a row
        /// is loaded at all.
        /// </summary>
        private const string COLUMN_NAME_RESOURCE_LABEL = "LABEL";
        private const string COLUMN_NAME_RESOURCE_DESCRIPTION = "DESCRIPTION";
        private const string COLUMN_NAME_RESOURCE_DESCRIPTION_CODE = "DESCRIPTION_CODE";
        private const string COLUMN_NAME_RESOURCE_PROGRESSIVE = "PROGRESSIVE";
        private const string COLUMN_NAME_RESOURCE_GROUPS = "GROUPS";
        private const string COLUMN_NAME_RESOURCE_LOW_LIMIT = "LOW_LIMIT";
        private const string COLUMN_NAME_RESOURCE_HIGH_LIMIT = "HIGH_LIMIT";
        private const string COLUMN_NAME_RESOURCE_FORMAT = "FORMAT";
        private const string COLUMN_NAME_RESOURCE_COMPLEMENTED = "COMPLEMENTED";
        private const string COLUMN_NAME_RESOURCE_MEASUREMENT_UNIT = "MEASUREMENT_UNIT";
        private const string COLUMN_NAME_RESOURCE_MICRONET_COMMAND = "MICRONET_COMMAND";
        private const string COLUMN_NAME_RESOURCE_MICRONET_ADDRESS = "MICRONET_ADDRESS";
        private const string COLUMN_NAME_RESOURCE_MICRONET_SIZE_SUBADDRESS = "MICRONET_SIZE_SUBADDRESS";
        private const string COLUMN_NAME_RESOURCE_MODBUS_COMMAND = "MODBUS_COMMAND";
        private const string COLUMN_NAME_RESOURCE_MODBUS_ADDRESS = "MODBUS_ADDRESS";
        private const string COLUMN_NAME_RESOURCE_FILTER = "FILTER";
        private const string COLUMN_NAME_RESOURCE_EXISTENCE = "EXISTENCE";
        private const string COLUMN_NAME_RESOURCE_TYPE = "TYPE";
        private const string COLUMN_NAME_RESOURCE_VALUE_CONDITION = "VALUE_CONDITION";
        private const string COLUMN_NAME_RESOURCE_TEST_CONDITION = "TEST_CODITION";
        private const string COLUMN_NAME_RESOURCE_TYPE_CODE = "TYPE_CODE";
        private const string COLUMN_NAME_RESOURCE_WRITE_SEQUENCE = "WRITE_SEQUENCE";
        private const string COLUMN_NAME_RESOURCE_OPTIONS = "OPTIONS";
        private const string COLUMN_NAME_RESOURCE_MARCOMM_MANUAL = "MARCOMM_MANUAL";
        private const string COLUMN_NAME_RESOURCE_EXCLUSION = "EXCLUSION";

        /// <summary>
        /// Exact, case-sensitive header text that must appear in the ParamsDefaults header row;
        /// without it the defaults scan throws before reading any data.
        /// </summary>
        private const string COLUMN_NAME_PARAMDEFAULT_CUSTOM_PM_MODEL = "Custom PM model";
        /// <summary>
        /// Searched for in the upper-cased RENVORA_PROPERTIES cell; a cell containing it marks a
        /// parameter as a string value.
        /// </summary>
        private const string COLUMN_RENVORA_PROPERTIES_TYPE_STRING = "PASSWORD";
        //parameters default
        private  const int COLUMN_INDEX_PARAMETER_DEFAULT_INDEX = 0;
        private const int COLUMN_INDEX_PARAMETER_DEFAULT_LABEL = 1;

        /// <summary>
        /// The version 3 validation rejects a parameter whose unit equals this text in any case,
        /// e.g. a unit cell of "String".
        /// </summary>
        private const string UNIT_TYPE_STRING = "STRING";

        //Models
        private const int UNDEFINED_UNIT_DESCRIPTION_INDEX = 0;
        /// <summary>
        /// Placeholder description indices given to version 4 parameters and resources at load
        /// time; normalizeUnitAndGroupIdDescriptionIndexValueForV4 replaces them once translations
        /// are attached.
        /// </summary>
        private const int UNDEFINED_GROUPID_DESCRIPTION_INDEX = 0;

        ///<summary>
        ///This enumerative holds the information about current P0435 version including undefined status
        ///</summary>
        public enum P0435Version
        {
            Unknown = 0,
            V3 = 3,
            V4 = 4,
            /// <summary>
            /// Alias of V4: both names share the value 4 and compare equal, and Enum.ToString may
            /// report either name for that value.
            /// </summary>
            v4 = V4
        }

        /// <summary>Model column name</summary>
        private const string COLUMN_NAME_MODEL_POLI = "POLI";
        /// <summary>
        /// Headers read from the Models sheet: POLI gives the integer key and MODEL_NAME the text
        /// stored for it.
        /// </summary>
        private const string COLUMN_NAME_MODEL_NAME = "MODEL_NAME";

        #region Constructor
        ///<summary>Convenince constructor which allows all needed parameters to create data ready for persistance</summary>
        public P0435(P0435Version version, string sheetNameParam, string fileFullNameP0435, string fileFullNameDictionary, 
            Dictionary<string, string> languageMapDictionary, bool isEnabledResourceSupport,
            bool isEnabledMicronetProtocol, bool isEnabledModbusProtocol)
        {
            // Only stores the arguments and creates empty collections; nothing is read until Scan.
            // The language map is kept by reference: its keys become the language codes that
            // translations are stored under, and its values name the dictionary columns read for
            // each language.
            _version = version;
            _sheetNameParam = sheetNameParam;
            _modelCollection = new Dictionary<int, string>();
            _parameterCollection = new Dictionary<int, Parameter>();
            _parameterDefaultCollection = new Dictionary<int, Dictionary<string, ParameterDefault>>();
            _resourceCollection = new Dictionary<int, Resource>();
            _languageMapDictionary = languageMapDictionary;
            _fileFullNameP0435 = fileFullNameP0435;
            _fileFullNameDictionary = fileFullNameDictionary;
            _isEnabledResourceSupport = isEnabledResourceSupport;
            _isEnabledMicronetProtocol = isEnabledMicronetProtocol;
            _isEnabledModbusProtocol = isEnabledModbusProtocol;
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised on the thread that calls Scan, once per stage and once per dictionary sheet, with
        /// a message and an overall percent.
        /// </summary>
        public event ExcelProcessingProgressEventHandler ExcelProcessingProgress;

        private void notifyExcelProcessingProgress(string message, int percent)
        {
            // The null test skips notification when nobody has subscribed, where invoking the
            // event would throw NullReferenceException.
            if (ExcelProcessingProgress != null)
            {
                ExcelProcessingProgress(message, percent);
            }
        }

        ///<summary>Maps the dictionary progress onto the share of the whole scan reserved to the dictionary</summary>
        private void notifyExcelProcessingProgressOnDictionary(string message, int percent)
        {
            if (ExcelProcessingProgress != null)
            {
                // The dictionary reports 0 to 100 across its sheets and a quarter of that is added
                // to 50. Sheet 2 of 4 (50) therefore reports 50 + 12 = 62 after 12.5 is truncated,
                // and the last sheet reports 75.
                double dictionaryShare = 0.25;
                int scaledPercent = (int)(percent * dictionaryShare);
                ExcelProcessingProgress(message, scaledPercent + PROGRESS_NOTIFICATION_PERCENT_READING_DICTIONARIES);
            }
        }
        #endregion

        #region Public method

        ///<summary>Scan p0435 and dictionary Excel files, fill all colleciton members</summary>
        ///<exception cref="P0435.InvalidP0435FileException">p0435 is not a valid file to use for scan</exception>
        ///<exception cref="P0435.InvalidDictionaryFileException">dictionary is not a valid file to use</exception>
        ///<exception cref="P0435.RegistryWriteFailureException">Excel Engine Registry settings have not succeded</exception>
        public void Scan()
        {
            // Both files (the dictionary only when one is named) are opened with no sharing and
            // closed at once. This only checks that they
            // exist and are not held by another process before the OLE DB reads start. Any
            // IOException becomes an ApplicationException carrying the same message.
            FileStream streamP0435 = null;
            FileStream streamDictionary = null;

            try
            {
                streamP0435 = File.Open(_fileFullNameP0435, FileMode.Open, FileAccess.Read, FileShare.None);
                // A whitespace-only dictionary path counts as no dictionary, the same test used
                // before the translation stage below.
                if (_fileFullNameDictionary != null && !_fileFullNameDictionary.Trim().Equals(""))
                {
                    streamDictionary = File.Open(_fileFullNameDictionary, FileMode.Open, FileAccess.Read, FileShare.None);
                }
            }
            catch (IOException e)
            {
                // Only the message is carried over, as a plain ApplicationException.
                // FileNotFoundException and sharing violations both end up here, while
                // UnauthorizedAccessException is not an IOException and propagates unchanged.
                throw new ApplicationException(e.Message);
            }
            finally
            {
                if (streamP0435 != null)
                {
                    streamP0435.Close();
                }
                if (streamDictionary != null)
                {
                    streamDictionary.Close();
                }
            }

            //set the registry key to make sure 
            ExcelHelper.SetRegistry();

            // HDR=Yes turns the first row of each sheet into column names, which the version 4
            // readers look up through GetOrdinal.
            string excelConnectionStringP0435 = getExcelConnectionString(_fileFullNameP0435, true);
            OleDbConnection excelConnectionP0435 = new OleDbConnection(excelConnectionStringP0435);
                      
            try
            {
				// One connection serves the Legenda, Models, parameter and resource readers; the
				// version 4 defaults reader opens a second connection of its own because it needs
				// headers off.
				excelConnectionP0435.Open();
                //open up the excel connection and feed up the p0435
                notifyExcelProcessingProgress(TEXT_SCAN_P0435_LEGENDA, PROGRESS_NOTIFICATION_PERCENT_READING_LEGENDA);
                scanP0435LegendaSheet(excelConnectionP0435);

                notifyExcelProcessingProgress( TEXT_SCAN_P0435_MODELS, PROGRESS_NOTIFICATION_PERCENT_READING_MODELS);
                scanP0435ModelsSheet(excelConnectionP0435);

                notifyExcelProcessingProgress(TEXT_SCAN_P0435_PARAMETER, PROGRESS_NOTIFICATION_PERCENT_READING_PARAMETERS);
                // Parameters must be loaded before resources: the resource readers compute each
                // DescriptionIndex from the largest parameter index already in
                // _parameterCollection.
                scanP0435ParametersSheet(excelConnectionP0435);

				// With resource support off, the resource sheet is not queried and the collection
				// stays empty.
				if (_isEnabledResourceSupport)
				{
                    notifyExcelProcessingProgress(TEXT_SCAN_P0435_RESOURCE, PROGRESS_NOTIFICATION_PERCENT_READING_RESOURCES);
                    scanP0435ResourcesSheet(excelConnectionP0435);
				}	            
                // Closed before the dictionary workbook is processed; the finally block closes it
                // again, which OleDbConnection allows.
                excelConnectionP0435.Close();

				// Without a dictionary path the scan ends here: no descriptions are attached and
				// unit and group indices keep their placeholder 0.
				if (_fileFullNameDictionary != null && !_fileFullNameDictionary.Trim().Equals(""))
				{
					//in order to check if the dictionary is valid
					//firstly scan p0435 in order to obtain the key needed

                    List<string> allKeys = getP0435AllDictionaryKeyCollection();
                    // Only the three-character prefixes of the keys in use are passed on. Null or
                    // short keys yield no prefix and are dropped, so the dictionary loads just the
                    // sheets those prefixes select.
                    List<string> distinctKeyPrefix = P0435Dictionary.getDistinctKeyPrefixCollection(allKeys);

					//then procede with the dictionary scan
                    notifyExcelProcessingProgress(TEXT_SCAN_DICTIONARY, PROGRESS_NOTIFICATION_PERCENT_READING_DICTIONARIES);
					P0435Dictionary dictionary = new P0435Dictionary(_fileFullNameDictionary, distinctKeyPrefix, _languageMapDictionary);
                    // The handler rescales dictionary progress into the 50 to 75 band for the
                    // duration of this dictionary scan.
                    dictionary.ExcelDictionaryProcessingProgress += new P0435Dictionary.ExcelDictionaryProcessingProgressEventHandler(notifyExcelProcessingProgressOnDictionary);
					dictionary.Scan();
                    // A new delegate over the same method and target compares equal to the one
                    // added above, so this detaches it.
                    dictionary.ExcelDictionaryProcessingProgress -= new P0435Dictionary.ExcelDictionaryProcessingProgressEventHandler(notifyExcelProcessingProgressOnDictionary);

					//put the exit value into the various object
					List<string> languagesToGenerate = new List<string>();
					// The language codes are the map keys, so translations are produced in the
					// map's enumeration order.
					foreach (string key in _languageMapDictionary.Keys)
					{
						languagesToGenerate.Add(key);
					}
                    notifyExcelProcessingProgress(TEXT_MAP_DICTIONARY_ENTRY, PROGRESS_NOTIFICATION_PERCENT_PERFORMING_TRANSLATION);
                    // A missing translation is still stored, as null, so each item gets one entry
                    // per language code. A second run over the same items would throw on the
                    // duplicate language keys.
                    insertTranslationsInParameterCollection(dictionary, languagesToGenerate);
                    // Resources are translated only when they were loaded, and their group ids are
                    // not translated.
                    if (_isEnabledResourceSupport)
                    {
                        //insert for resource too
                        insertTranslationsInResourceCollection(dictionary, languagesToGenerate);
                    }
                    //GROUPS
                    normalizeUnitAndUnitDescriptionIndexValue();
                }
            }
            finally
            {
                // Runs whether the scan succeeded or threw, writing back the TypeGuessRows value
                // that SetRegistry saved.
                ExcelHelper.RestoreRegistry();
                if (excelConnectionP0435 != null)
                {
                    excelConnectionP0435.Close();
                }
            }
        }

        ///<summary>Convenience method to fetch the excel connection string</summary>
        private static string getExcelConnectionString(string fileFullName, bool headerColumn)
        {
            // For fileFullName book.xls and headerColumn true the result is
            // Provider=Microsoft.Jet.OLEDB.4.0;Data Source=book.xls;Extended Properties='Excel
            // 8.0;HDR=Yes;IMEX=1'. The path is inserted unquoted.
            string connectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=" + fileFullName +
                                    ";Extended Properties='Excel 8.0;";
			
            if (headerColumn)
            {
                connectionString += "HDR=Yes;";
            }
            else
            {
                connectionString += "HDR=No;";
            }
            // IMEX=1 makes the provider return mixed-type columns as text, which is why the cell
            // readers accept both double and string values in numeric columns.
            connectionString += "IMEX=1'";
            return connectionString;
        }

        ///<summary>Removes the closing bracket so that a sheet name cannot leave its brackets in a query</summary>
        private static string escapeSheetName(string sheetName)
        {
            // For example "Params]X" becomes "ParamsX"; a null name returns null, which
            // concatenates into the query as nothing.
            return sheetName == null ? null : sheetName.Replace("]", "");
        }

        ///<summary>
        ///return a bean holding all key/value pair for current device. Key values are te one needed by "deviceManager-xml.properties"
        ///</summary>
        ///<param name="languageCode">the language code to use</param>
        public Dictionary<int, string> GetModelDictionary(string languageCode)
        {
            // Keys 1 to 20 are reserved with empty text. Parameter keys are the sheet index plus
            // 20, e.g. parameter 5 is key 25.
            Dictionary<int, string> generated = new Dictionary<int, string>();

            for (int keyCounter = 1; keyCounter <= 20; keyCounter++)
            {
                //Hard Coding per tenere conto dei 20 indici di  descrizione PM
                generated.Add(keyCounter, "");
            }
            foreach (Parameter parameter in _parameterCollection.Values)
            {
                //create the index mapping needed by the model import
                try
                {
                    // The entry reads label, dash, translation, e.g. "P05 - Setpoint". With no
                    // translation the text ends in " - ", because null concatenates as empty.
                    generated.Add(parameter.DescriptionIndex, parameter.Label + " - " + parameter.GetDescription(languageCode));
                }
                catch (Exception exc)
                {
                    // A duplicate key makes Add throw ArgumentException. The error is shown in a
                    // message box, and break abandons the rest of this loop but keeps the entries
                    // already added; the next loop then starts.
                    System.Windows.Forms.MessageBox.Show(string.Format("Parameter DescriptionIndex Exception: {0} {1}", exc.Message, exc.StackTrace), string.Format("Ixvoto Device Manager  - {0}", "Persistence.GetModelDictionary"),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    break;
                }
            }

            foreach (Resource resource in _resourceCollection.Values)
            {
                try
                {
                    // Resource entries carry the translated description alone, without a label
                    // prefix.
                    generated.Add(resource.DescriptionIndex, resource.GetDescription(languageCode));
                }
                catch (Exception exc)
                {
                    System.Windows.Forms.MessageBox.Show(string.Format("Resource DescriptionIndex Exception: {0}  {1} DescriptionIndex: {2} \r\n for Resource with Index:{3} Desc:{4}", exc.Message, exc.StackTrace, resource.DescriptionIndex, resource.Index, resource.Description), string.Format("Ixvoto Device Manager  - {0}", "Persistence.GetModelDictionary"),
                     System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    break;
                }
            }


            // Unit and group entries use the indices that
            // normalizeUnitAndGroupIdDescriptionIndexValueForV4 numbered after the highest
            // description index, so once translations are loaded they do not overlap the parameter
            // and resource keys.
            if (_version == P0435Version.V4)
            {
                foreach (Parameter parameter in _parameterCollection.Values)
                {
                    try
                    {
                        generated.Add(parameter.UnitDescriptionIndex, parameter.GetUnitDescription(languageCode));
                    }
                    catch (Exception exc)
                    {
                        System.Windows.Forms.MessageBox.Show(string.Format("Parameter Unit DescriptionIndex Exception: {0} {1}", exc.Message, exc.StackTrace), string.Format("Ixvoto Device Manager  - {0}", "Persistence.GetModelDictionary"),
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        break;
                    }


                }

                foreach (Resource resource in _resourceCollection.Values)
                {
                    try
                    {
                        generated.Add(resource.UnitDescriptionIndex, resource.GetUnitDescription(languageCode));
                    }
                    catch (Exception exc)
                    {
                        System.Windows.Forms.MessageBox.Show(string.Format("Resource Unit DescriptionIndex Exception: {0}  {1} UnitDescriptionIndex: {2} \r\n for Resource with Index:{3} Desc:{4}", exc.Message, exc.StackTrace, resource.UnitDescriptionIndex, resource.Index, resource.Description), string.Format("Ixvoto Device Manager  - {0}", "Persistence.GetModelDictionary"),
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        break;
                    }
                }

                foreach (Parameter parameter in _parameterCollection.Values)
                {
                    try
                    {
                        // After normalization each parameter has its own group index, so each gets
                        // an entry here. For parameters without a group the value is null, since
                        // no group translation was added for them.
                        generated.Add(parameter.GroupIdDescriptionIndex, parameter.GetGroupIdDescription(languageCode));
                    }
                    catch (Exception exc)
                    {
                        System.Windows.Forms.MessageBox.Show(string.Format("Parameter GroupId DescriptionIndex Exception: {0} {1}", exc.Message, exc.StackTrace), string.Format("Ixvoto Device Manager  - {0}", "Persistence.GetModelDictionary"),
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        break;
                    }
                }
            }


            return generated;
        }

        /// <summary>
        /// Scan the the p0435m and return all keys needed to scan the dictionary.
        /// Actually this reads the p0435a t a gross level and is useful only to perform the scan of the dictionary.
        /// </summary>
        /// <returns>the collection of parameter</returns>
        private List<string> getP0435AllDictionaryKeyCollection()
        {
            // Collects the dictionary keys the translation stage will look up, so that only their
            // prefixes are loaded. Null description keys are added here and later dropped by
            // getDistinctKeyPrefixCollection.
            List<string> results = new List<string>();

            //for each Parameter from p0435
            foreach (Parameter p in _parameterCollection.Values)
            {
                results.Add(p.DescriptionKey);

                if (_version == P0435Version.V4)
                {
                    // Unit
                    List<string> listKeyUnit = getListTranslationCodesFromColumnValueUnitV4(p.Unit);
                    // Only the first unit code is added: the codes returned all start with the VMU
                    // prefix, and only the prefix of these keys matters. The list cannot be empty
                    // because the default code is substituted.
                    results.Add(listKeyUnit[0]);
                    
                    // GroupId
                    if (!string.IsNullOrEmpty(p.GroupId))
                    {
                        results.Add(p.GroupId);
                    }
                }
            }
            //des PR mapped over the parameter
            foreach (Resource r in _resourceCollection.Values)
            {
                results.Add(r.DescriptionKey);

                if (_version == P0435Version.V4)
                {
                    // Unit
                    List<string> listKeyUnit = getListTranslationCodesFromColumnValueUnitV4(r.Unit);
                    results.Add(listKeyUnit[0]);
                    
                    // GroupId
                    if (!string.IsNullOrEmpty(r.GroupId))
                    {
                        results.Add(r.GroupId);
                    }
                }
            }
            return results;
        }

        ///<summary>
        ///Get the P0435Version information from the file selected
        ///</summary>
        ///<exception cref="P0435.InvalidP0435FileException"></exception>
        public static P0435Version GetP0435Version(string fileFullNameP0435,
            string nameSheetParamP0435v3, string nameSheetParamP0435v4, out string nameSheetParam)
        {
            // Scans the workbook's table list for either candidate sheet. The provider lists
            // worksheets with a trailing $, so "ParamManager" matches the table "ParamManager$".
            // The first match in schema order wins even when both sheets exist, and the name
            // handed back is the plain one without $.
            P0435Version tmpP0435Version = P0435Version.Unknown;
            nameSheetParam = string.Empty;

            string excelConnectionString = getExcelConnectionString(fileFullNameP0435, true);
            OleDbConnection excelConnection = new OleDbConnection(excelConnectionString);
            try
            {
                excelConnection.Open();

                //search for all sheet present
                DataTable schemaTable = excelConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                foreach (DataRow row in schemaTable.Rows)
                {
                    string tableName = row["TABLE_NAME"].ToString();
                    if (tableName.Trim().Equals(nameSheetParamP0435v3 + "$"))
                    {
                        tmpP0435Version = P0435Version.V3;
                        nameSheetParam = nameSheetParamP0435v3;
                        break;
                    }
                    else if (tableName.Trim().Equals(nameSheetParamP0435v4 + "$"))
                    {
                        tmpP0435Version = P0435Version.V4;
                        nameSheetParam = nameSheetParamP0435v4;
                        break;
                    }
                }
                if (tmpP0435Version == P0435Version.Unknown)
                {
                    // Thrown inside the try, so the finally still closes the connection.
                    throw new InvalidP0435FileException();
                }
            }
            finally
            {
                excelConnection.Close();
            }
            return tmpP0435Version;
        }

        public static void CheckEnabledProtocol(string fileFullNameP0435, string nameSheetParamP0435v4, 
            out bool isMicronetEnabled, out bool isModbusEnabled)
        {
            // Both protocols start enabled, and each is turned off once any of the first ten rows
            // read leaves its address cell empty. Blank rows count too, because no row is skipped.
            isMicronetEnabled = true;
            isModbusEnabled = true;
            string excelConnectionString = getExcelConnectionString(fileFullNameP0435, true);
            OleDbConnection excelConnection = new OleDbConnection(excelConnectionString);
            try
            {
                excelConnection.Open();

                string readParamsQuery = "SELECT * FROM [" + escapeSheetName(nameSheetParamP0435v4) + "$]";
                OleDbCommand readParamsCommand = new OleDbCommand(readParamsQuery, excelConnection);
                OleDbDataReader reader = readParamsCommand.ExecuteReader();
                // ctrlRow reaches 11 after the tenth row, so the break stops the loop after ten
                // rows.
                int ctrlRow = 1;
                int maxCtrl = 10;
                while (reader.Read())
                {
                    // The cell is upper-cased and trimmed, so a cell of spaces counts as empty. A
                    // missing header makes GetOrdinal throw instead of disabling the protocol.
                    string micronetAddress = ExcelHelper.ReadString(reader, COLUMN_NAME_PARAMETER_MICRONET_ADDRESS, true);
                    if (string.IsNullOrEmpty(micronetAddress))
                    {
                        isMicronetEnabled = false;
                    }
                    string modbusAddress = ExcelHelper.ReadString(reader, COLUMN_NAME_PARAMETER_MODBUS_ADDRESS, true);
                    if (string.IsNullOrEmpty(modbusAddress))
                    {
                        isModbusEnabled = false;
                    }
                    ctrlRow++;
                    if (ctrlRow > maxCtrl)
                    {
                        break;
                    }
                }
                reader.Close();
            }
            finally
            {
                excelConnection.Close();
            }
        }
        #endregion

        #region Private method
        ///<summary>This method will insert in givene parameter all translation needed, hloding up the key found
        ///in the dictonary a</summary>
        private void insertTranslationsInParameterCollection(P0435Dictionary p0435Dictionary, List<string> languagesToGenerate)
        {
		
            // Walks each parameter once per language code and stores the looked-up text. Scan runs
            // this before unit and group normalization, because that step overwrites Unit and
            // GroupId, the keys read here.
            foreach (Parameter p in _parameterCollection.Values)
            {
                foreach (string language in languagesToGenerate)
                {
                    // DescriptionParameter fills the {0} placeholder, e.g. entry "Output {0}" with
                    // progressive "3" gives "Output 3".
                    String translation = p0435Dictionary.GetDictionaryEntry(p.DescriptionKey, language, p.DescriptionParameter);
                    p.AddDescription(language, translation);
                    
                    // Add unit description V4
                    if(_version == P0435Version.V4)
                    {
                        // A unit cell may hold several codes. Their translations are joined with
                        // '/' in order of first appearance, so two codes translated "m" and "s"
                        // give "m/s", and a missing second translation adds nothing, giving "m/".
                        List<string> listTranslationCodesUnit = getListTranslationCodesFromColumnValueUnitV4(p.Unit);
                        String translationUnit = p0435Dictionary.GetDictionaryEntry(listTranslationCodesUnit[0], language, null);
                        for (int ctrl = 1; ctrl < listTranslationCodesUnit.Count; ctrl++)
                        {
                            translationUnit = translationUnit +  "/" + p0435Dictionary.GetDictionaryEntry(listTranslationCodesUnit[ctrl], language, null);
                        }
                        p.AddUnitDescription(language, translationUnit);
                        
                        // Add group id description
                        if(!string.IsNullOrEmpty(p.GroupId))
                        {
                            // Looked up with no placeholder value, so any {0} in the group text is
                            // left as it is.
                            string translationGroupId = p0435Dictionary.GetDictionaryEntry(p.GroupId, language, null);
                            p.AddGroupIdDescription(language, translationGroupId);
                        }
                    }
                }
            }
        }


        ///<summary>This method will insert in givene parameter all translation needed, hloding up the key found
        ///in the dictonary a</summary>
        private void insertTranslationsInResourceCollection(P0435Dictionary p0435Dictionary, List<string> languagesToGenerate)
        {

            // Same as the parameter walk, except that resource group ids are not translated.
            foreach (Resource resource in _resourceCollection.Values)
            {
                foreach (string language in languagesToGenerate)
                {
                    String translation = p0435Dictionary.GetDictionaryEntry(resource.DescriptionKey, language, resource.DescriptionParameter);
                    resource.AddDescription(language, translation);
                    
                    // Add unit description V4
                    if(_version == P0435Version.V4)
                    {
                        List<string> listTranslationCodesUnit = getListTranslationCodesFromColumnValueUnitV4(resource.Unit);
                        String translationUnit = p0435Dictionary.GetDictionaryEntry(listTranslationCodesUnit[0], language, null);
                        for (int ctrl = 1; ctrl < listTranslationCodesUnit.Count; ctrl++)
                        {
                            translationUnit = translationUnit +  "/" + p0435Dictionary.GetDictionaryEntry(listTranslationCodesUnit[ctrl], language, null);
                        }
                        resource.AddUnitDescription(language, translationUnit);                        
                    }
                }
            }
        }

        private void scanP0435LegendaSheet(OleDbConnection excelConnection)
        {
            // V3 files have no Legenda sheet and Unknown matches no case, so in both cases
            // _legenda keeps its defaults.
            switch (_version)
            {
                case P0435Version.V3:
                    //in v3 no legenda is present
                    break;
                case P0435Version.V4:
                    scanP0435LegendaSheetV4(excelConnection);
                    break;
            }
		}

        private void scanP0435LegendaSheetV4(OleDbConnection excelConnection)
        {
            // Fills a fresh Legenda and assigns it to _legenda only after the last row, so an
            // exception midway leaves the previous Legenda in place.
            string readLegendaQuery = "SELECT * FROM [" + SHEET_NAME_LEGENDA_V4 + "$]";

            OleDbCommand readParametersCommand = new OleDbCommand(readLegendaQuery, excelConnection);
            OleDbDataReader reader = readParametersCommand.ExecuteReader();

			int rowIndex = 1;
            Legenda legenda = new Legenda();
			while (reader.Read())
            {
                processLegendaTableRowV4(reader, legenda);

				rowIndex++;
			}
            reader.Close();
            _legenda = legenda;
        }

        private void processLegendaTableRowV4(OleDbDataReader dataReader, Legenda legenda)
        {
            // Column 0 holds the key and column 1 the value. The key is upper-cased and trimmed
            // before matching, so "Alarm Max Number " selects ALARM MAX NUMBER. Unknown keys are
            // ignored, and a key repeated further down overrides the earlier value.
            if (!dataReader.IsDBNull(0))
            {
                switch(ExcelHelper.ReadString(dataReader, 0, true).Trim())
                {
                    // Modbus Standard
                    case Legenda.KEY_NAME_DEVICE_BUFFER_RX:
                        // A blank value cell gives the default. Text that is not an integer makes
                        // int.Parse throw FormatException, and a numeric cell such as 20.7
                        // truncates to 20.
                        legenda.ModbusStandardDeviceBufferRX = ExcelHelper.ReadNumberAsString(dataReader, 1, Legenda.DEFAULT_MODBUS_STANDARD_DEVICE_BUFFER_RX);
                        break;
                    case Legenda.KEY_NAME_DEVICE_BUFFER_TX:
                        legenda.ModbusStandardDeviceBufferTX = ExcelHelper.ReadNumberAsString(dataReader, 1, Legenda.DEFAULT_MODBUS_STANDARD_DEVICE_BUFFER_TX);
                        break;
                    
                    // MFK
                    case Legenda.KEY_NAME_MFK_MAP_STOP_INDEX:
                        legenda.MfkMapStopIndex = ExcelHelper.ReadNumberAsString(dataReader, 1, Legenda.DEFAULT_MFK_MAP_STOP_INDEX);
                        break;
                    case Legenda.KEY_NAME_MFK_DRIVER_VERSION:
                        legenda.MfkDriverVersion = ExcelHelper.ReadNumberAsString(dataReader, 1, Legenda.DEFAULT_MFK_DRIVER_VERSION);
                        break;
                    case Legenda.KEY_NAME_MFK_PARAMETER_BASE_ADDRESS_MICRONET:
                        legenda.MfkParameterBaseAddressMicronet = ExcelHelper.ReadNumberAsString(dataReader, 1, Legenda.DEFAULT_MFK_PARAMETER_BASE_ADDRESS_MICRONET);
                        break;
                    case Legenda.KEY_NAME_MFK_PARAMETER_BASE_ADDRESS_MODBUS:
                        legenda.MfkParameterBaseAddressModbus = ExcelHelper.ReadNumberAsString(dataReader, 1, Legenda.DEFAULT_MFK_PARAMETER_BASE_ADDRESS_MODBUS);
                        break;

                    // Alarm
                    case Legenda.KEY_NAME_ALARM_START_ADDRESS_MICRONET:
                        legenda.AlarmStartAdressMicronet = ExcelHelper.ReadNumberAsString(dataReader, 1, Legenda.DEFAULT_ALARM_START_ADDRESS_MICRONET);
                        break;
                    case Legenda.KEY_NAME_ALARM_START_ADDRESS_MODBUS:
                        legenda.AlarmStartAdressModbus = ExcelHelper.ReadNumberAsString(dataReader, 1, Legenda.DEFAULT_ALARM_START_ADDRESS_MODBUS);
                        break;
                    case Legenda.KEY_NAME_ALARM_COUNTER_ADDRESS_MICRONET:
                        legenda.AlarmCounterAddressMicronet = ExcelHelper.ReadNumberAsString(dataReader, 1, Legenda.DEFAULT_ALARM_COUNTER_ADDRESS_MICRONET);
                        break;
                    case Legenda.KEY_NAME_ALARM_COUNTER_ADDRESS_MODBUS:
                        legenda.AlarmCounterAddressModbus = ExcelHelper.ReadNumberAsString(dataReader, 1, Legenda.DEFAULT_ALARM_COUNTER_ADDRESS_MODBUS);
                        break;
                    case Legenda.KEY_NAME_ALARM_MAX_NUMBER:
                        legenda.AlarmMaxNumber = ExcelHelper.ReadNumberAsString(dataReader, 1, Legenda.DEFAULT_ALARM_MAX_NUMBER);
                        break;
                        
                    // Bootloader
                    case Legenda.KEY_NAME_BOOTLOADER_ICF:
                        legenda.BootloaderICF = ExcelHelper.ReadNumberAsString(dataReader, 1, Legenda.DEFAULT_BOOTLOADER_ICF);
                        break;   
                    case Legenda.KEY_NAME_BOOTLOADER_ENCRYPTION:
                        legenda.BootloaderEncryption = ExcelHelper.ReadNumberAsString(dataReader, 1, Legenda.DEFAULT_BOOTLOADER_ENCRYPTION);
                        break;
                    case Legenda.KEY_NAME_BOOTLOADER_DRIVER:
                        legenda.BootloaderDriver = ExcelHelper.ReadNumberAsString(dataReader, 1, Legenda.DEFAULT_BOOTLOADER_DRIVER);
                        break;   
                    case Legenda.KEY_NAME_BOOTLOADER_PROCESSOR_TYPE:
                        // Text settings keep their case; a blank cell gives the matching DEFAULT_
                        // constant.
                        legenda.BootloaderProcessorType = ExcelHelper.ReadString(dataReader, 1, false, Legenda.DEFAULT_BOOTLOADER_PROCESSOR_TYPE);
                        break;
                    case Legenda.KEY_NAME_BOOTLOADER_SIZE:
                        legenda.BootloaderSize = ExcelHelper.ReadString(dataReader, 1, false, Legenda.DEFAULT_BOOTLOADER_SIZE);
                        break;
                    case Legenda.KEY_NAME_BOOTLOADER_EXTENDED_AREA_ENABLED:
                        legenda.BootloaderExtendedAreaEnabled = ExcelHelper.ReadString(dataReader, 1, false, Legenda.DEFAULT_BOOTLOADER_EXTENDED_AREA_ENABLED);
                        break;
                    case Legenda.KEY_NAME_BOOTLOADER_EXTENDED_START_ADDRESS:
                        legenda.BootloaderExtendedAreaStartAddress = ExcelHelper.ReadNumberAsString(dataReader, 1, Legenda.DEFAULT_BOOTLOADER_EXTENDED_AREA_START_ADDRESS);
                        break;
                        
                    // Equivalent
                    case Legenda.KEY_NAME_EQUIVALENT_PARAMETERS_AREA:
                        legenda.EquivalentParameterArea = ExcelHelper.ReadNumberAsString(dataReader, 1, Legenda.DEFAULT_EQUIVALENT_PARAMETER_AREA);
                        break;
                    case Legenda.KEY_NAME_EQUIVALENT_PARAMETERS_INDEX:
                        legenda.EquivalentParameterIndex = ExcelHelper.ReadNumberAsString(dataReader, 1, Legenda.DEFAULT_EQUIVALENT_PARAMETER_INDEX);
                        break;
                        
                    // Cold
                    case Legenda.KEY_NAME_COLD_PARAMETERS_AREA:
                        legenda.ColdParameterArea = ExcelHelper.ReadNumberAsString(dataReader, 1, Legenda.DEFAULT_COLD_PARAMETER_AREA);
                        break;                        
                    case Legenda.KEY_NAME_COLD_PARAMETERS_INDEX:
                        legenda.ColdParameterIndex = ExcelHelper.ReadNumberAsString(dataReader, 1, Legenda.DEFAULT_COLD_PARAMETER_INDEX);
                        break;                        
                   
                    // Modbus Standard
                    case Legenda.KEY_NAME_MODBUS_PROTOCOL:
                        legenda.ModbusProtocol = ExcelHelper.ReadString(dataReader, 1, false, Legenda.DEFAULT_MODBUS_PROTOCOL);
                        break;
                    case Legenda.KEY_NAME_MODBUS_STANDARD_WORD_MIN:
                        legenda.ModbusProtocolStandardWordMin = ExcelHelper.ReadNumberAsString(dataReader, 1, Legenda.DEFAULT_MODBUS_STANDARD_WORD_MIN);
                        break;
                    case Legenda.KEY_NAME_MODBUS_STANDARD_WORD_MAX:
                        legenda.ModbusProtocolStandardWordMax = ExcelHelper.ReadNumberAsString(dataReader, 1, Legenda.DEFAULT_MODBUS_STANDARD_WORD_MAX);
                        break;
                    
                    default:
                        // skip
                        break;
                }
            }
        }

        #region MODELS
        ///<summary>Legge la sheet "Models" per la versione 4</summary>
        private void scanP0435ModelsSheet(OleDbConnection excelConnection)
        {
            // Version 3 models are not read, so ModelCollection stays empty for those files.
            switch (_version)
            {
                case P0435Version.V3:
                    //Non viene piu' scansionata per la v3
                    break;
                case P0435Version.V4:
                    scanP0435ModelsSheetV4(excelConnection);
                    break;
            }
        }

        private void scanP0435ModelsSheetV4(OleDbConnection excelConnection)
        {
            //create a command to read data out of the excel file
            string readModelsQuery = "SELECT * FROM [" + SHEET_NAME_MODELS_V4 + "$]";

            OleDbCommand readParametersCommand = new OleDbCommand(readModelsQuery, excelConnection);
            OleDbDataReader reader = readParametersCommand.ExecuteReader();

            int rowIndex = 1;
            //actually load the data out of the spreadsheet
            while (reader.Read())
            {
                // Each row with a non-blank first cell adds one model through
                // processModelTableRowV4.
                processModelTableRowV4(reader);

                rowIndex++;
            }
            reader.Close();
        }

        private void processModelTableRowV4(OleDbDataReader dataReader)
        {
            // Rows with a blank first cell are skipped. POLI becomes the key and MODEL_NAME the
            // text; a POLI number repeated in the sheet throws ArgumentException from Add and
            // stops the scan.
            if (!dataReader.IsDBNull(0))
            {
                int index = ExcelHelper.ReadNumberAsString(dataReader, COLUMN_NAME_MODEL_POLI, 0);
                string value = ExcelHelper.ReadString(dataReader, COLUMN_NAME_MODEL_NAME, false);

                _modelCollection.Add(index, value);
            }
        }

        #endregion

        #region PARAMETERS

        private void scanP0435ParametersSheet(OleDbConnection excelConnection)
        {
            switch (_version)
            {
                case P0435Version.V3:
                    scanP0435ParametersSheetV3(excelConnection);
                    break;
                case P0435Version.V4:
                    scanP0435ParametersSheetV4(excelConnection);
                    break;
            }
        }

        /// <summary>
        /// The same command is executed twice: the first pass loads standard rows and the second
        /// attaches protection rows, so a protection row may sit above or below its parameter.
        /// </summary>
        private void scanP0435ParametersSheetV3(OleDbConnection excelConnection)
        {
            //create a command to read data out of the excel file
            string readParamsQuery = "SELECT * FROM [" + escapeSheetName(_sheetNameParam) + "$]";

            OleDbCommand readParametersCommand = new OleDbCommand(readParamsQuery, excelConnection);
            processParameterV3(readParametersCommand);
            processParameterProtectionV3(readParametersCommand);
        }

        private void processParameterV3(OleDbCommand readParametersCommand)
        {
            // Rows whose protection-type cell is blank or whitespace are standard parameters. The
            // protection pass takes exactly the opposite test, so each row with a non-blank first
            // cell is handled by one of the two passes.
            OleDbDataReader reader = readParametersCommand.ExecuteReader();
            while (reader.Read())
            {
                if (!reader.IsDBNull(0))
                {
                    if (reader.IsDBNull(COLUMN_PARAMETER_PROTECTION_TYPE) || string.IsNullOrEmpty(reader.GetValue(COLUMN_PARAMETER_PROTECTION_TYPE).ToString().Trim()))
                    {
                        processParameterTableRowStandardV3(reader);
                    }
                }
            }
            reader.Close();

        }

        private void processParameterProtectionV3(OleDbCommand readParametersCommand)
        {
            OleDbDataReader reader = readParametersCommand.ExecuteReader();
            while (reader.Read())
            {
                if (!reader.IsDBNull(0))
                {
                    if (!reader.IsDBNull(COLUMN_PARAMETER_PROTECTION_TYPE) && !string.IsNullOrEmpty(reader.GetValue(COLUMN_PARAMETER_PROTECTION_TYPE).ToString().Trim()))
                    {
                        processParameterTableRowProtectionV3(reader);
                    }
                }
            }
        }

        /// <summary>
        /// GetDouble requires column 0 to hold a number: a text cell throws InvalidCastException,
        /// and 12.7 truncates to 12.
        /// </summary>
        private void processParameterTableRowStandardV3(OleDbDataReader dataReader)
        {
            //this row contains data about the paramter, create a parameter pojo

            //parameter index
            int index = (int) dataReader.GetDouble(0);
            Parameter parameter = new Parameter(index);
            parameter.IsStringValue = false;
            // Parameter 5 gets description key 25 in GetModelDictionary.
            parameter.DescriptionIndex = index + DICTIONARY_INDEX_OFFSET_PARAMETERS;
            //label
            parameter.Label = ExcelHelper.ReadString(dataReader, COLUMN_PARAMETER_LABEL, false);
            // Limits and Modbus values are read as text. Numbers are printed with double.ToString
            // and text is upper-cased, so a limit may also be a parameter reference such as P12.
            parameter.Min = ExcelHelper.ReadStringAsNumber(dataReader, COLUMN_PARAMETER_LOW_LIM);
            parameter.Max = ExcelHelper.ReadStringAsNumber(dataReader, COLUMN_PARAMETER_HIGH_LIM);
            // Blank cells fall back as follows: unit becomes "num", value becomes empty text, and
            // byte count and word position become -1. The validation below rejects the empty value
            // and the -1s.
            parameter.Unit = ExcelHelper.ReadString(dataReader, COLUMN_PARAMETER_SCALE, false, DEFAULT_UNIT_VALUE_V3);
            parameter.DefaultValue = ExcelHelper.ReadString(dataReader, COLUMN_PARAMETER_VALUE, false, UNDEFINED_DEFAULT_VALUE);
            parameter.Format = ExcelHelper.ReadNumberAsString(dataReader, COLUMN_PARAMETER_FORMAT, DEFAULT_FORMAT_VALUE);
            parameter.Complemented = ExcelHelper.ReadBoolean(dataReader, COLUMN_PARAMETER_COMPLEMENTED);
            parameter.MicronetCommand = ExcelHelper.ReadString(dataReader, COLUMN_PARAMETER_READ_TYPE, true);
            parameter.MicronetAddress = ExcelHelper.ReadString(dataReader, COLUMN_PARAMETER_ADDRESS, true);
            parameter.Filter = ExcelHelper.ReadString(dataReader, COLUMN_PARAMETER_FILTER, true);
            parameter.BinFilter = ExcelHelper.ReadString(dataReader, COLUMN_PARAMETER_BIN_FILTER, true);
            parameter.GroupId = ExcelHelper.ReadString(dataReader, COLUMN_PARAMETER_GROUP, false);
            parameter.MicronetByteCountOrSubAddress = ExcelHelper.ReadNumberAsString(dataReader, COLUMN_PARAMETER_BYTE_COUNT, UNDEFINED_BYTE_COUNT);
            parameter.WordPosition = ExcelHelper.ReadNumberAsString(dataReader, COLUMN_PARAMETER_WORD_POSITION, UNDEFINED_WORD_POSITION);
            parameter.ModbusAddress = ExcelHelper.ReadStringAsNumber(dataReader, COLUMN_PARAMETER_MODBUS_ADDRESS);
            parameter.ModBusBitSizeV3 = ExcelHelper.ReadStringAsNumber(dataReader, COLUMN_PARAMETER_MODBUS_BITSIZE);
            parameter.DescriptionKey = ExcelHelper.ReadString(dataReader, COLUMN_PARAMETER_DICTIONARY_KEY, true);
            parameter.DescriptionParameter = ExcelHelper.ReadStringAsNumber(dataReader, COLUMN_PARAMETER_DICTIONARY_PARAMETER);
            // Cells holding TRUE, YES, VERO, SI, Y or S in any case set the flag; anything else
            // clears it.
            parameter.CustomModel = ExcelHelper.ReadBoolean(dataReader, COLUMN_PARAMETER_CUSTOM_MODEL_FLAG);
            parameter.Dam_Categ = ExcelHelper.ReadString(dataReader, COLUMN_PARAMETER_DAM_CATEG, true);
            //Hp19 specific data
            parameter.ModbusCommand = "P";

            //BEGIN - Validation max value, min value and filter pass correctly
            if ((parameter.Min == null || parameter.Max == null) || parameter.DefaultValue.Equals(UNDEFINED_DEFAULT_VALUE) || parameter.MicronetAddress == null || parameter.WordPosition == UNDEFINED_WORD_POSITION || parameter.MicronetByteCountOrSubAddress == UNDEFINED_BYTE_COUNT || UNIT_TYPE_STRING.Equals(parameter.Unit.ToUpper()))
            {
                // Reached when min, max, default, Micronet address, word position or byte count is
                // missing, or when the unit is STRING in any case. The message lists the values
                // read, with null shown as empty, and the exception stops the whole scan. A row
                // that passes is added, and a repeated index throws ArgumentException at Add.
                string message = System.Environment.NewLine + System.Environment.NewLine + "PARAMETER [" + parameter.Index + "]"  + System.Environment.NewLine + " - Min: " + parameter.Min + System.Environment.NewLine + " - Max: " + parameter.Max + System.Environment.NewLine + " - DefaultValue: " + parameter.DefaultValue + System.Environment.NewLine + " - Address: " + parameter.MicronetAddress + System.Environment.NewLine + " - WordPosition: " + parameter.WordPosition + System.Environment.NewLine + " - ByteCount: " + parameter.MicronetByteCountOrSubAddress + System.Environment.NewLine + " - Unit: " + parameter.Unit;
                throw new InvalidParameterDefinitionException(message);
            }
            //END - Validation max value, min value and filter pass correctly

            _parameterCollection.Add(index, parameter);
        }

        private void processParameterTableRowProtectionV3(OleDbDataReader dataReader)
        {
            // Column 18 names the parameter this protection belongs to. A blank cell throws here;
            // a whitespace-only cell reads as -1 and throws InvalidProtectionReferenceException
            // below; non-numeric text throws FormatException.
            if (dataReader.IsDBNull(COLUMN_PARAMETER_PROTECTION_PARAMETER))

            {
                throw new ProtectionParameterIndexEmptyException();
            }
            int parameterIndex = ExcelHelper.ReadNumberAsString(dataReader, COLUMN_PARAMETER_PROTECTION_PARAMETER, UNDEFINED_PARAMETER_INDEX);
            if (UNDEFINED_PARAMETER_INDEX == parameterIndex)
            {
                throw new InvalidProtectionReferenceException();
            }

            Parameter parameter;
            // Standard rows were loaded in the first pass, so this fails only when no standard row
            // carries the referenced index. A second protection row for the same parameter
            // overwrites the first, since the fields are assigned.
            if (!_parameterCollection.TryGetValue(parameterIndex, out parameter))
            {
                //exception: protezioni arrivano prima del parametro
                throw new ProtectionDeclaredBeforeParameterException();
            }

            //fill the protection data
            parameter.HasProtection = true;
            //default
            parameter.ProtectionDefaultValue = ExcelHelper.ReadNumberAsString(dataReader, COLUMN_PARAMETER_VALUE, DEFAULT_PROTECTION_VALUE);
            //reading type
            parameter.ProtectionReadType = ExcelHelper.ReadString(dataReader, COLUMN_PARAMETER_READ_TYPE, true);
            //address
            parameter.ProtectionAddress = ExcelHelper.ReadString(dataReader, COLUMN_PARAMETER_ADDRESS, true);
            //byte count
            parameter.MicronetProtectionByteSizeOrSubAddress = ExcelHelper.ReadNumberAsString(dataReader, COLUMN_PARAMETER_BYTE_COUNT, UNDEFINED_BYTE_COUNT);
            //filter
            parameter.ProtectionFilter = ExcelHelper.ReadString(dataReader, COLUMN_PARAMETER_FILTER, true);
            //word
            parameter.ProtectionWordPosition = ExcelHelper.ReadNumberAsString(dataReader, COLUMN_PARAMETER_WORD_POSITION, UNDEFINED_WORD_POSITION);
            //bin filter
            parameter.ProtectionBinFilter = ExcelHelper.ReadString(dataReader, COLUMN_PARAMETER_BIN_FILTER, true);
            // The protection row reuses the value columns at the same positions, so its address,
            // filter and Modbus cells describe the protection rather than the value.
            parameter.ModbusProtectionAddress = ExcelHelper.ReadStringAsNumber(dataReader, COLUMN_PARAMETER_MODBUS_ADDRESS);
            parameter.ModbusProtectionBitSizeV3 = ExcelHelper.ReadStringAsNumber(dataReader, COLUMN_PARAMETER_MODBUS_BITSIZE);
            //Hp19 specific data
            parameter.ModbusCommand = "P";
        }
         
        private void scanP0435ParametersSheetV4(OleDbConnection excelConnection)
        {
            // Defaults are read first, because both the standard and the protection readers attach
            // the per-model defaults for their index from _parameterDefaultCollection.
            scanP0435ParametersSheetV4_Defaults();
            scanP0435ParametersSheetV4_Parameters(excelConnection);
        }

        private void scanP0435ParametersSheetV4_Defaults()
        {
            // Uses HDR=No on a separate connection, because the header row holds model numbers
            // that must be read as data to find the model columns.
            string excelConnectionString = getExcelConnectionString(_fileFullNameP0435, false);
            OleDbConnection excelConnection = new OleDbConnection(excelConnectionString);
            try
            {
                excelConnection.Open();
                //create a command to read data out of the excel file
                string readParamsQuery = "SELECT * FROM [" + SHEET_NAME_PARAMETERS_DEFAULTS_V4 + "$]";

                OleDbCommand readParametersCommand = new OleDbCommand(readParamsQuery, excelConnection);
                OleDbDataReader reader = readParametersCommand.ExecuteReader();
                // With headers off, this first row is the header row.
                reader.Read();

                bool bFoundCustomPmModel = false;
                Dictionary<int, string> listCustomModelNumbers = new Dictionary<int, string>();
                // Each header that parses as an integer marks a model column: the model's default
                // is read in that column and its custom flag in the next one. E.g. header 12 in
                // column 5 maps key "0012" to default column 5 and flag column 6.
                for (int ctrl = 0; ctrl < reader.FieldCount; ctrl++)
                {
                    string colName = ExcelHelper.ReadString(reader, ctrl, false);
                    int modelNumber;
                    if (int.TryParse(colName, out modelNumber))
                    {
                        // The "0000" format pads to four digits, e.g. 7 becomes "0007"; larger
                        // numbers keep all their digits.
                        listCustomModelNumbers.Add(ctrl, modelNumber.ToString("0000"));
                    }
                    else
                    {
                        if (colName == COLUMN_NAME_PARAMDEFAULT_CUSTOM_PM_MODEL)
                        {
                            bFoundCustomPmModel = true;
                        }
                    }
                }
                if (!bFoundCustomPmModel)
                {
                    throw new ApplicationException("Column 'Custom PM model' not defined in ParamDefaults!");
                }
                // The row after the header is read and discarded; data starts on the third row.
                reader.Read();

                while (reader.Read())
                {
                    // A blank index cell gives -1 and the row is skipped. A non-numeric index
                    // throws FormatException, and a repeated index throws ArgumentException at the
                    // Add below.
                    int parameterIndex = ExcelHelper.ReadNumberAsString(reader, 0, UNDEFINED_PARAMETER_INDEX);
                    if (parameterIndex != UNDEFINED_PARAMETER_INDEX)
                    {
                        string parameterLabel = ExcelHelper.ReadString(reader, 1, false);
                        Dictionary<string, ParameterDefault> modelsDefaults = new Dictionary<string, ParameterDefault>();
                        foreach (KeyValuePair<int, string> model in listCustomModelNumbers)
                        {
                            ParameterDefault defaults = new ParameterDefault();
                            defaults.Index = parameterIndex;
                            defaults.Label = parameterLabel;
                            defaults.DefaultValue = ExcelHelper.ReadString(reader, model.Key, false);
                            // model.Key+1 is the column to the right of the model's default
                            // column.
                            defaults.CustomModel = ExcelHelper.ReadBoolean(reader, model.Key+1);
                            modelsDefaults.Add(model.Value, defaults);
                        }
                        _parameterDefaultCollection.Add(parameterIndex, modelsDefaults);
                    }
                }
                reader.Close();
            }
            finally
            {
                ExcelHelper.RestoreRegistry();
                if (excelConnection != null)
                {
                    excelConnection.Close();
                }
            }
        }

        private void scanP0435ParametersSheetV4_Parameters(OleDbConnection excelConnection)
        {
            //create a command to read data out of the excel file
            string readParamsQuery = "SELECT * FROM [" + escapeSheetName(_sheetNameParam) + "$]";

            OleDbCommand readParametersCommand = new OleDbCommand(readParamsQuery, excelConnection);
            // Two passes over the same command: standard rows first, so that protection rows can
            // find the parameters they name, then protections. normalizeMinMaxValueFromV4ToV3 runs
            // last because it resolves labels against the complete collection.
            processParametersTableStandardV4(readParametersCommand);
                       
            processParametersTableProtectionV4(readParametersCommand);

            normalizeMinMaxValueFromV4ToV3();
        }

        private void processParametersTableStandardV4(OleDbCommand readParametersCommand)
        {
            OleDbDataReader reader = readParametersCommand.ExecuteReader();
            while (reader.Read())
            {
                if (!reader.IsDBNull(0))
                {
                    // A row is a standard parameter when VISIBILITY_LEVEL is blank or contains
                    // NONE. Other text is a Params(...) formula naming the parameters this row
                    // protects, and the second pass handles it.
                    bool bProtectionAddressFound = isParameterStandardV4(ExcelHelper.ReadString(reader, COLUMN_NAME_PARAMETER_VISIBILITY_LEVEL, false));
                    if (bProtectionAddressFound)
                    {
                        processParameterStandardV4(reader);
                    }
                }
            }
            reader.Close();
        }

        private void processParametersTableProtectionV4(OleDbCommand readParametersCommand)
        {
            OleDbDataReader reader = readParametersCommand.ExecuteReader();
            while (reader.Read())
            {
                if (!reader.IsDBNull(0))
                {
                    bool bProtectionAddressFound = isParameterStandardV4(ExcelHelper.ReadString(reader, COLUMN_NAME_PARAMETER_VISIBILITY_LEVEL, false));
                    // Rows failing the standard test are protections; their Micronet and Modbus
                    // cells describe the protection of each parameter they name.
                    if (!bProtectionAddressFound)
                    {
                        processParameterProtectionV4(reader);
                    }
                }
            }
        }

        private void processParameterProtectionV4(OleDbDataReader dataReader)
        {
            // The row's own INDEX selects the defaults to copy, while its VISIBILITY_LEVEL
            // formula, e.g. Params(P01;P02), names by label the parameters that receive the same
            // protection data.
            int indexParameterWithDefault = ExcelHelper.ReadNumberAsString(dataReader, COLUMN_NAME_PARAMETER_INDEX, UNDEFINED_PARAMETER_INDEX);
            List<int> listReferencedParamIndex = getIndexReferencedParameterListFromFormulaV4(ExcelHelper.ReadString(dataReader, COLUMN_NAME_PARAMETER_VISIBILITY_LEVEL, false));
            foreach (int parameterIndex in listReferencedParamIndex)
            {
                if (UNDEFINED_PARAMETER_INDEX == parameterIndex)
                {
                    throw new InvalidProtectionReferenceException();
                }

                Parameter parameter;
                // The indices come from labels matched in _parameterCollection; a label that
                // matches no parameter is left out of the list rather than reported.
                if (!_parameterCollection.TryGetValue(parameterIndex, out parameter))
                {
                    //exception: protezioni arrivano prima del parametro
                    throw new ProtectionDeclaredBeforeParameterException();
                }

                //fill the protection data
                parameter.HasProtection = true;
                Dictionary<string, ParameterDefault> defaults;
                if (_parameterDefaultCollection.TryGetValue(indexParameterWithDefault, out defaults))
                {
                    // The inner map is assigned by reference, so it is the same object held in
                    // _parameterDefaultCollection.
                    parameter.ProtectionDefaultValues = defaults;
                } else {
                    // Without defaults for the row's index the protection gets an empty map rather
                    // than null.
                    parameter.ProtectionDefaultValues = new Dictionary<string,ParameterDefault>();
                }

                //reading type
                parameter.ProtectionReadType = ExcelHelper.ReadString(dataReader, COLUMN_NAME_PARAMETER_MICRONET_COMMAND, true, "");
                
                //address
                parameter.ProtectionAddress = ExcelHelper.ReadString(dataReader, COLUMN_NAME_PARAMETER_MICRONET_ADDRESS, true);

                //byte count
                string micronetSubAddressOrByteSize = ExcelHelper.ReadString(dataReader, COLUMN_NAME_PARAMETER_MICRONET_SIZE_SUBADDRESS, true);

                //filter
                int filterBitSize;
                // filterBitSize becomes 8 or 16 from the FILTER conversion and later gives the
                // Modbus byte size: 8 gives 1, 16 gives 2.
                parameter.ProtectionFilter = getColumnValueFilterV3FromColumnValueFilterV4(ExcelHelper.ReadString(dataReader, COLUMN_NAME_PARAMETER_FILTER, true), out filterBitSize);
                parameter.ModbusProtectionCommand = ExcelHelper.ReadString(dataReader, COLUMN_NAME_PARAMETER_MODBUS_COMMAND, true);
                parameter.ModbusProtectionAddress = ExcelHelper.ReadStringAsNumber(dataReader, COLUMN_NAME_PARAMETER_MODBUS_ADDRESS);

                //word
                parameter.ProtectionWordPosition = ExcelHelper.ReadNumberAsString(dataReader, COLUMN_NAME_PARAMETER_WORD_INDEX, UNDEFINED_WORD_POSITION);
                //bin filter
                int binFilterBitSize = 0;
                parameter.ProtectionBinFilter = getColumnValueFilterV3FromColumnValueFilterV4(ExcelHelper.ReadString(dataReader, COLUMN_NAME_PARAMETER_WORD_FILTER, true), out binFilterBitSize);
                // The word filter must convert with a 16-bit size. A blank cell qualifies, while B
                // with at most eight digits or H with at most two digits gives 8 and throws here.
                if (binFilterBitSize != 16)
                {
                    throw new ProtectionBinFilterNotExpressedAsWord();
                }

                parameter.ModbusProtectionBitSizeV3 = filterBitSize.ToString();

                //Micronet SubAdress
                if (_isEnabledMicronetProtocol)
                {
                    // Accepts decimal text or an H-prefixed hex value, e.g. "H1A" gives 26, so the
                    // cell needs a value whenever Micronet is enabled.
                    parameter.MicronetProtectionByteSizeOrSubAddress = ConvertStringToInt(micronetSubAddressOrByteSize);
                }
                
                if (_isEnabledModbusProtocol)
                {
                    parameter.ModbusProtectionByteSize = filterBitSize / 8;
                }
            }
        }

        private void processParameterStandardV4(OleDbDataReader dataReader)
        {
            if (!dataReader.IsDBNull(0))
            {

                //this row contains data about the paramter, create a parameter pojo

                //parameter index
                int index = ExcelHelper.ReadNumberAsString(dataReader, COLUMN_NAME_PARAMETER_INDEX, 0);
                Parameter parameter = new Parameter(index);
                parameter.DescriptionIndex = index + DICTIONARY_INDEX_OFFSET_PARAMETERS;
                //label
                parameter.Label = ExcelHelper.ReadString(dataReader, COLUMN_NAME_PARAMETER_LABEL, false);

                // Upper-cased so its first three characters match the upper-cased prefixes of the
                // dictionary sheets.
                parameter.DescriptionKey = ExcelHelper.ReadString(dataReader, COLUMN_NAME_PARAMETER_DESCRIPTION_CODE, true);
                parameter.DescriptionParameter = ExcelHelper.ReadStringAsNumber(dataReader, COLUMN_NAME_PARAMETER_PROGRESSIVE);
                parameter.Dam_Categ = ExcelHelper.ReadString(dataReader, COLUMN_NAME_PARAMETER_CATEGORY, true);
                parameter.GroupId = ExcelHelper.ReadString(dataReader, COLUMN_NAME_PARAMETER_GROUPS, false);
                parameter.GroupIdDescriptionIndex = UNDEFINED_GROUPID_DESCRIPTION_INDEX;
                // Kept as raw text so that a Params(...) reference survives until
                // normalizeMinMaxValueFromV4ToV3 turns it into a P-number.
                parameter.Min = ExcelHelper.ReadString(dataReader, COLUMN_NAME_PARAMETER_LOW_LIMIT, false);
                parameter.Max = ExcelHelper.ReadString(dataReader, COLUMN_NAME_PARAMETER_HIGH_LIMIT, false);
                // FIX(02) gives format 2; FIX(3) gives 0, because the two characters after FIX(
                // are "3)".
                parameter.Format = getColumnValueFormatV3FromColumnValueFormatV4(ExcelHelper.ReadString(dataReader, COLUMN_NAME_PARAMETER_FORMAT, true));
                parameter.Complemented = ExcelHelper.ReadBoolean(dataReader, COLUMN_NAME_PARAMETER_COMPLEMENTED);
                // A blank unit falls back to "num" here. For translation, "num" holds no VMU code,
                // so the default VMU code is looked up instead.
                parameter.Unit = ExcelHelper.ReadString(dataReader, COLUMN_NAME_PARAMETER_MEASUREMENT_UNIT, false, DEFAULT_UNIT_VALUE_V3);
                parameter.UnitDescriptionIndex = UNDEFINED_UNIT_DESCRIPTION_INDEX;
                parameter.MicronetCommand = ExcelHelper.ReadString(dataReader, COLUMN_NAME_PARAMETER_MICRONET_COMMAND, true, "");
                parameter.MicronetAddress = ExcelHelper.ReadString(dataReader, COLUMN_NAME_PARAMETER_MICRONET_ADDRESS, true);
                //byte count
                string micronetSubAddressOrByteSize = ExcelHelper.ReadString(dataReader, COLUMN_NAME_PARAMETER_MICRONET_SIZE_SUBADDRESS, true);

                parameter.ModbusCommand = ExcelHelper.ReadString(dataReader, COLUMN_NAME_PARAMETER_MODBUS_COMMAND, true);
                parameter.ModbusAddress = ExcelHelper.ReadStringAsNumber(dataReader,COLUMN_NAME_PARAMETER_MODBUS_ADDRESS);
                int filterBitSize;
                // FILTER is read upper-cased, so lowercase h or b prefixes match the conversion
                // too.
                parameter.Filter = getColumnValueFilterV3FromColumnValueFilterV4(ExcelHelper.ReadString(dataReader, COLUMN_NAME_PARAMETER_FILTER, true), out filterBitSize);
                parameter.WordPosition = ExcelHelper.ReadNumberAsString(dataReader, COLUMN_NAME_PARAMETER_WORD_INDEX, UNDEFINED_WORD_POSITION);

                //bin filter
                int binIbitfildSize = 0;
                parameter.BinFilter = getColumnValueFilterV3FromColumnValueFilterV4(ExcelHelper.ReadString(dataReader, COLUMN_NAME_PARAMETER_WORD_FILTER, true), out binIbitfildSize);
                if (binIbitfildSize != 16)
                {
                    throw new ParameterBinFilterNotExpressedAsWord();
                }

                Dictionary<string, ParameterDefault> defaults;
                // Parameters with no ParamsDefaults row get an empty map instead of null.
                if (_parameterDefaultCollection.TryGetValue(index, out defaults))
                {
                    parameter.DefaultValues = defaults;
                }
                else
                {
                    parameter.DefaultValues = new Dictionary<string, ParameterDefault>();
                }
                // A PASSWORD marker in the renvora properties makes the parameter a string value.
                // Its Modbus reference then uses Max as the size.
                parameter.IsStringValue = isParameterTypeStringV4(ExcelHelper.ReadString(dataReader, COLUMN_NAME_PARAMETER_RENVORA_PROPERTIES, true));

                // Stored as text, e.g. "16"; the Modbus byte size below divides the same value by
                // 8.
                parameter.ModBusBitSizeV3 = filterBitSize.ToString();
                //Micronet SubAdress
                if (_isEnabledMicronetProtocol)
                {
                    parameter.MicronetByteCountOrSubAddress = ConvertStringToInt(micronetSubAddressOrByteSize);
                }
                if (_isEnabledModbusProtocol)
                {
                    parameter.ModbusByteSize = filterBitSize / 8;
                }

                //BEGIN - Validation max value, min value and filter pass correctly
                bool hasValidSubAddress = false;
                // hasValidSubAddress is set when Micronet is enabled and the address is missing or
                // the size equals -1. Together with missing limits or word index it rejects the
                // row, and the message lists the values read.
                if (_isEnabledMicronetProtocol)
                {
                    hasValidSubAddress = (parameter.MicronetAddress == null || parameter.MicronetByteCountOrSubAddress == UNDEFINED_BYTE_COUNT);
                }
                if ((parameter.Min == null || parameter.Max == null) || parameter.WordPosition == UNDEFINED_WORD_POSITION || hasValidSubAddress)
                {
                    string message = System.Environment.NewLine + System.Environment.NewLine + "PARAMETER [" + parameter.Index + "]" + System.Environment.NewLine + " - Min: " + parameter.Min + System.Environment.NewLine + " - Max: " + parameter.Max + System.Environment.NewLine + " - DefaultValue: " + parameter.DefaultValue + System.Environment.NewLine + " - Address: " + parameter.MicronetAddress + System.Environment.NewLine + " - WordPosition: " + parameter.WordPosition + System.Environment.NewLine + " - ByteCount: " + parameter.MicronetByteCountOrSubAddress; ;
                    throw new InvalidParameterDefinitionException(message);
                }
                //END - Validation max value, min value and filter pass correctly

                _parameterCollection.Add(index, parameter);
            }
        }
        #endregion

        #region Resources
        private void scanP0435ResourcesSheet(OleDbConnection excelConnection)
        {
            // Unknown matches no case, so no resources are read.
            switch (_version)
            {
                case P0435Version.V3:
                    scanP0435ResourcesSheetV3(excelConnection);
                    break;
                case P0435Version.V4:
                    scanP0435ResourcesSheetV4(excelConnection);
                    break;
            }
        }

        private void scanP0435ResourcesSheetV3(OleDbConnection excelConnection)
        {
            //create a command to read data out of the excel file
            string readResourcesQuery = "SELECT * FROM [" + SHEET_NAME_RESOURCES_V3 + "$]";

            // Reads the Client sheet with headers on; version 3 resource cells are still addressed
            // by position, not by those headers.
            OleDbCommand readResourceCommand = new OleDbCommand(readResourcesQuery, excelConnection);
            OleDbDataReader reader = readResourceCommand.ExecuteReader();

            int rowIndex = 1;
            //actually load the data out of the spreadsheet
            while (reader.Read())
            {
                processResourcesTableRowV3(reader);

                rowIndex++;
            }
            reader.Close();
        }

        private void processResourcesTableRowV3(OleDbDataReader dataReader)
        {
            // Rows with a blank first cell are skipped. The resource is added to the collection
            // before its fields are read, and a repeated index throws ArgumentException at that
            // Add.
            if (!dataReader.IsDBNull(0))
            {
                //this row contains data about the paramter, create a parameter pojo

                //resource index
                int index = (int) dataReader.GetDouble(0);
                Resource resource = new Resource(index);
                _resourceCollection.Add(index, resource);

                //=================Calc descriptionIndex Begin================//
                int max = 0;
                // The highest parameter index is recomputed for each row. With parameters up to
                // 150, resource 3 gets 3 + 20 + 100 + 150 = 273, above parameter 150's key 170;
                // this places resource keys above every parameter key for resource indices of 0 or
                // more.
                foreach (KeyValuePair <int,Parameter> pair  in ParameterCollection)
                {
                    Parameter param = pair.Value;
                    if (param.Index > max) max = param.Index;
                }
                resource.DescriptionIndex = index + DICTIONARY_INDEX_OFFSET_PARAMETERS + DICTIONARY_INDEX_EDGE_OFFSET + max;
                //=================Calc descriptionIndex End==================================================//

    
                string description = "";
                // Label and description are joined with " - "; when only the description is
                // present the text starts with " - ".
                if (!dataReader.IsDBNull(1))
                {
                    description = dataReader.GetString(1);
                }
                if (!dataReader.IsDBNull(2))
                {
                    description = description + " - " + dataReader.GetString(2);
                }

                resource.Description = description;
                // Numeric limits become text via double.ToString; text limits are upper-cased.
                resource.Min = ExcelHelper.ReadStringAsNumber(dataReader, COLUMN_RESOURCE_LOW_LIM); ;
                resource.Max = ExcelHelper.ReadStringAsNumber(dataReader, COLUMN_RESOURCE_HIGH_LIM); ;
                resource.Unit = ExcelHelper.ReadString(dataReader, COLUMN_RESOURCE_SCALE, false, DEFAULT_UNIT_VALUE_V3);
                resource.Format = ExcelHelper.ReadNumberAsString(dataReader, COLUMN_RESOURCE_FORMAT, DEFAULT_FORMAT_VALUE);
                resource.Complemented = ExcelHelper.ReadBoolean(dataReader, COLUMN_RESOURCE_COMPLEMENTED);
                resource.ReadType = ExcelHelper.ReadString(dataReader, COLUMN_RESOURCE_READ_TYPE, true);
                resource.Address = ExcelHelper.ReadString (dataReader, COLUMN_RESOURCE_ADDRESS, true);
                resource.Filter = ExcelHelper.ReadString(dataReader, COLUMN_RESOURCE_FILTER, true);
                // A blank byte count reads as -1; version 3 resources pass through no validation.
                resource.ByteCount = ExcelHelper.ReadNumberAsString(dataReader, COLUMN_RESOURCE_BYTE_COUNT, UNDEFINED_BYTE_COUNT);
                resource.DescriptionKey = ExcelHelper.ReadString(dataReader, COLUMN_RESOURCE_DICTIONARY_KEY, true);
                resource.DescriptionParameter = ExcelHelper.ReadStringAsNumber(dataReader, COLUMN_RESOURCE_DICTIONARY_PARAMETER);
                resource.ResourceType = ExcelHelper.ReadString(dataReader, COLUMN_RESOURCE_RESOURCE_TYPE, false);
                resource.ModbusAddress = ExcelHelper.ReadStringAsNumber(dataReader, COLUMN_RESOURCE_MODBUS_ADDRESS);
                resource.ModbusBitSize = ExcelHelper.ReadStringAsNumber(dataReader, COLUMN_RESOURCE_MODBUS_BITSIZE);
                resource.CustomModel = ExcelHelper.ReadBoolean(dataReader, COLUMN_RESOURCE_CUSTOM_MODEL_FLAG);
            }
        }

        ///<summary>
        /// Legge tutte le righe del foglio Client; legge tutte le righe dei 
        /// per l'inserimento delle risorse.
        ///</summary>
        private void scanP0435ResourcesSheetV4(OleDbConnection excelConnection)
        {
            //create a command to read data out of the excel file
            string readResourcesQuery = "SELECT * FROM [" + SHEET_NAME_RESOURCES_V4 + "$]";

            OleDbCommand readResourceCommand = new OleDbCommand(readResourcesQuery, excelConnection);
            OleDbDataReader reader = readResourceCommand.ExecuteReader();

            int rowIndex = 1;
            //actually load the data out of the spreadsheet
            while (reader.Read())
            {
                processResourcesTableRowV4(reader);

                rowIndex++;
            }
            reader.Close();
        }

        ///<summary>
        /// Processa le righe del foglio Client senza considerare le righe .
        ///</summary>
        private void processResourcesTableRowV4(OleDbDataReader dataReader)
        {  
            // Rows with a blank first cell are skipped, then includeResourceV4 filters by TYPE and
            // EXCLUSION before anything is created.
            if (!dataReader.IsDBNull(0))
            {
                bool bIncludeResource = includeResourceV4(ExcelHelper.ReadString(dataReader, COLUMN_NAME_RESOURCE_EXCLUSION, true),
                        ExcelHelper.ReadString(dataReader, COLUMN_NAME_RESOURCE_TYPE, true));

                if (bIncludeResource)
                {
                    //this row contains data about the resource, create a resource pojo

                    //resource index
                    int index = ExcelHelper.ReadNumberAsString(dataReader, COLUMN_NAME_RESOURCE_INDEX, UNDEFINED_RESOURCE_INDEX);
                    Resource resource = new Resource(index);
                    _resourceCollection.Add(index, resource);

                    //=================Calc descriptionIndex Begin================//
                    string description = "";
                    if (!ExcelHelper.IsDBNull(dataReader, COLUMN_NAME_RESOURCE_LABEL))
                    {
                        description = ExcelHelper.ReadString(dataReader, COLUMN_RESOURCE_LABEL, false);
                    }
                    if (!ExcelHelper.IsDBNull(dataReader, COLUMN_NAME_RESOURCE_DESCRIPTION))
                    {
                        description = description + " - " + ExcelHelper.ReadString(dataReader, COLUMN_NAME_RESOURCE_DESCRIPTION, false);
                    }
                    resource.Description = description;
                    
                    // Same numbering as version 3: resource index + 20 + 100 + highest parameter
                    // index.
                    int max = 0;
                    foreach (KeyValuePair<int, Parameter> pair in ParameterCollection)
                    {
                        Parameter param = pair.Value;
                        if (param.Index > max) max = param.Index;
                    }
                    resource.DescriptionIndex = index + DICTIONARY_INDEX_OFFSET_PARAMETERS + DICTIONARY_INDEX_EDGE_OFFSET + max;
                    //=================Calc descriptionIndex End==================================================//

                    resource.DescriptionKey = ExcelHelper.ReadString(dataReader, COLUMN_NAME_RESOURCE_DESCRIPTION_CODE, true);

                    resource.DescriptionParameter = ExcelHelper.ReadStringAsNumber(dataReader, COLUMN_NAME_RESOURCE_PROGRESSIVE);
                    resource.GroupId = ExcelHelper.ReadString(dataReader, COLUMN_NAME_RESOURCE_GROUPS, false);

                    resource.Min = ExcelHelper.ReadStringAsNumber(dataReader, COLUMN_NAME_RESOURCE_LOW_LIMIT); ;
                    resource.Max = ExcelHelper.ReadStringAsNumber(dataReader, COLUMN_NAME_RESOURCE_HIGH_LIMIT); ;

                    resource.Format = getColumnValueFormatV3FromColumnValueFormatV4(ExcelHelper.ReadString(dataReader, COLUMN_NAME_RESOURCE_FORMAT, false));
                    resource.Complemented = ExcelHelper.ReadBoolean(dataReader, COLUMN_NAME_RESOURCE_COMPLEMENTED);

                    // A blank unit becomes the default VMU code, which the translation stage looks
                    // up like any other code.
                    resource.Unit = ExcelHelper.ReadString(dataReader, COLUMN_NAME_RESOURCE_MEASUREMENT_UNIT, false, DEFAULT_UNIT_VALUE_V4);
                    resource.UnitDescriptionIndex = UNDEFINED_UNIT_DESCRIPTION_INDEX;

                    resource.ReadType = ExcelHelper.ReadString(dataReader, COLUMN_NAME_RESOURCE_MICRONET_COMMAND, true);
                    resource.Address = ExcelHelper.ReadString(dataReader, COLUMN_NAME_RESOURCE_MICRONET_ADDRESS, true);
                    //New
                    string micronetSubAddressOrByteSize = ExcelHelper.ReadString(dataReader, COLUMN_NAME_RESOURCE_MICRONET_SIZE_SUBADDRESS, true);

                    // Decimal or H-prefixed hex text; left at 0 when Micronet is disabled.
                    if (_isEnabledMicronetProtocol)
                    {
                        resource.ByteCount = ConvertStringToInt(micronetSubAddressOrByteSize);
                    }

                    resource.ModbusCommand = ExcelHelper.ReadString(dataReader, COLUMN_NAME_RESOURCE_MODBUS_COMMAND, false);
                    resource.ModbusAddress = ExcelHelper.ReadStringAsNumber(dataReader, COLUMN_NAME_RESOURCE_MODBUS_ADDRESS);

                    //filter is in word form expressed as formula...
                    int modbusBitSize; // bit size as returned by the conversion function
                    // The FILTER conversion also yields the bit size stored as ModbusBitSize, e.g.
                    // S[1] gives "8".
                    resource.Filter = getColumnValueFilterV3FromColumnValueFilterV4(ExcelHelper.ReadString(dataReader, COLUMN_NAME_RESOURCE_FILTER, true), out modbusBitSize);
                    resource.ModbusBitSize = modbusBitSize.ToString();
                    // TYPE is read without upper-casing; the mapping upper-cases it for matching
                    // and returns unrecognised text unchanged.
                    resource.ResourceType = getColumnValueResourceTypeV3FromColumnValueResourceTypeV4(ExcelHelper.ReadString(dataReader, COLUMN_NAME_RESOURCE_TYPE, false));
                    // Version 4 resources are marked custom unconditionally, while version 3 reads
                    // a flag column.
                    resource.CustomModel = true;
                }
            }
        }
        #endregion
		#endregion
        #region Conversion function
        /// <summary>
        /// Tells whether the renvora properties column marks the parameter as a string value
        /// </summary>
        /// <param name="columnValueFormatV4">the value of the column</param>
        /// <returns>true for a string parameter</returns>
        private bool isParameterTypeStringV4(string columnValueFormatV4)
        {
            // The caller upper-cases the cell, so a lowercase password marker also matches. The
            // test is a substring search, so PASSWORD may appear among other properties.
            bool isStringParam = false;
            if (!string.IsNullOrEmpty(columnValueFormatV4))
            {
                if (columnValueFormatV4.Contains(COLUMN_RENVORA_PROPERTIES_TYPE_STRING))
                {
                    isStringParam = true;
                }
            }
           return isStringParam;
        }

        /// <summary>
        /// Converts the value of column from vesion 4 format to the one needed by version 3
        /// </summary>
        /// <param name="columnValueFormatV4">the value to convert</param>
        /// <returns>the format expected by version 3</returns>
        private int getColumnValueFormatV3FromColumnValueFormatV4(string columnValueFormatV4)
        {
            // Parses the two characters at positions 4 and 5 as an integer: "FIX(02)" gives 2 and
            // "FIX(12)" gives 12, while "FIX(3)" yields "3)", which fails to parse, so 0. Blank
            // input or text without FIX( also gives 0.
            int column_value_format = 0;
            if (!string.IsNullOrEmpty(columnValueFormatV4))
            {
                if(columnValueFormatV4.Contains("FIX("))
                {
                    string formatToConvert = columnValueFormatV4.Substring(4, 2);
                    int converted;
                    if (int.TryParse(formatToConvert, out converted))
                    {
                        column_value_format = converted;
                    }
                }
                
            }        
            return column_value_format;
        }

        /// <summary>
        /// Converts the value of column from vesion 4 format to the one needed by version 3
        /// </summary>
        /// <param name="columnValueFilterV4">the value to convert</param>
        /// <returns>the format expected by version 3</returns>
        public static string getColumnValueFilterV3FromColumnValueFilterV4(string columnValueFilterV4, out int bitSize)
        {
            // The out bitSize starts at 16; blank input returns empty text with that size, meaning
            // no filter.
            string column_value_filter = "";
            bitSize = 16;//default, maschera a 16 bits piena
            if (!string.IsNullOrEmpty(columnValueFilterV4))
            {
                // SPECIALREV is rejected before the REV test below.
                if (columnValueFilterV4.StartsWith("SPECIALREV"))
                {
                    //prepare to throw an execption indicating this filter is not supported
                    throw new NotSupportedException();
                }

                // Binary mask: "B00001111" has eight digits, so 8 bits, and value 15 renders as
                // "XB(X&H000F)". Sixteen digits such as "B1111000000000000" keep 16 bits and give
                // "XB(X&HF000)". Non-binary digits make Convert.ToInt32 throw FormatException.
                if (columnValueFilterV4.StartsWith("B"))
                {
                    if (columnValueFilterV4.Substring(1).Length <= 8)//max bit size case
                    {
                        bitSize = 8;
                    }

                    int parsedValue = Convert.ToInt32(columnValueFilterV4.Substring(1), 2);

                    string hexString = parsedValue.ToString("X4");
                    hexString = hexString.PadLeft(4, '0');
                    return "XB(X&H" + hexString + ")";
                }
                // Hex mask passed through with its H: "HFF" has two digits, so 8 bits, and gives
                // "XB(X&HFF)"; "HFF00" keeps 16 bits and gives "XB(X&HFF00)".
                if (columnValueFilterV4.StartsWith("H"))
                {
                    if (columnValueFilterV4.Substring(1).Length <= 2)//max bit size case
                    {
                        bitSize = 8;
                    }

                    return "XB(X&" + columnValueFilterV4 + ")";
                }
                // "REV(HFF00)" loses its wrapper parentheses and becomes "REV(XB(X&HFF00))", which
                // detectFilterFormulaOptions later reads back as the byte-swapped mask FF00.
                if (columnValueFilterV4.StartsWith("REV"))
                {
                    bitSize = 16;
                    string strLsMask = columnValueFilterV4.Replace("REV(", "");
                    strLsMask = strLsMask.Replace(")", "");
                    return "REV(XB(X&" + strLsMask + "))";
                }
                // S[1] selects a full byte and S[2] a full word; any other S[n] also gets the full
                // word mask.
                if (columnValueFilterV4.Contains("S[1]"))
                {
                    bitSize = 8;
                    return "XB(X&HFF)";
                }
                if (columnValueFilterV4.Contains("S[2]"))
                {
                    bitSize = 16;
                    return "XB(X&HFFFF)";
                }
                if (columnValueFilterV4.StartsWith("S["))
                {
                    bitSize = 16;//per tutte le S che non siano <=8 larghezza 16 bit
                    return "XB(X&HFFFF)";
                }
            }
            else
            {
                return column_value_filter;//nessun filtro
            }
            // Non-blank text that matches none of the forms above is not supported.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Both arguments arrive upper-cased. TYPE SUPPORT, COMMAND or RTCCOMMAND excludes the row;
        /// otherwise the row is excluded only when EXCLUSION contains NO_DEVICE_MANAGER. NET
        /// COMMAND and RTC COMMAND, written with a space, are included and later mapped to Net
        /// Command.
        /// </summary>
        private bool includeResourceV4(string resourceExclusion, string resourceType)
        {
            // MarComm and RTC resource and Support resource are not managed by device manager
            if (!string.IsNullOrEmpty(resourceType) && ( resourceType == "SUPPORT" || resourceType == "COMMAND" || resourceType == "RTCCOMMAND") )
            {
                return false;
            }
            // Not managed resource exclusion is empty
            else if (string.IsNullOrEmpty(resourceExclusion))
            {
                return true;
            }
            // Not managed resource exclusion is not empty
            else
            {
                // Device Manager exclusion
                if (resourceExclusion.Contains("NO_DEVICE_MANAGER"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Tells whether a row is a standard parameter rather than a protection.
        /// Returns true if the visibility_level column is empty or contains NONE
        /// </summary>
        private bool isParameterStandardV4(string columnValue)
        {
            // The cell arrives with its own case; ToUpper makes "none" and "None" count, and
            // because it is a substring match, text such as "NONE;X" counts too.
            if (string.IsNullOrEmpty(columnValue))
            {
                return true;
            }
            else if (columnValue.ToUpper().Contains("NONE"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private string getColumnValueResourceTypeV3FromColumnValueResourceTypeV4(string columnValueResourceType)
        {
            // Accepts short codes and spelled-out forms with or without a space, e.g. "Analog
            // Input" gives "AI"; unrecognised text is returned unchanged in its original case.
            switch(columnValueResourceType.ToUpper())
            {
                case  "AI":
                case "ANALOG INPUT":
                case "ANALOGINPUT":
                    return "AI";
                case "DI":
                case "DIGITAL INPUT":
                case "DIGITALINPUT":
                    return "DI";
                case "AO":
                case "ANALOG OUTPUT":
                case "ANALOGOUTPUT":
                    return "AO";
                case "DO":
                case "DIGITAL OUTPUT":
                case "DIGITALOUTPUT":
                    return "DO";
                case "COMMAND":
                case "NET COMMAND":
                case "NETCOMMAND":
                case "RTC COMMAND":
                case "RTCCOMMAND":
                    return "Net Command";
                default:
                    return columnValueResourceType;
            }
        }

        /// <summary>Replaces the Params(...) references in min and max values with the version 3 parameter reference</summary>
        private void normalizeMinMaxValueFromV4ToV3()
        {
            // Min and Max are not null here, because processParameterStandardV4 rejects rows
            // without them. A reference such as "Params(P07)" is resolved by label to the matching
            // parameter's index, e.g. 7, and stored as "P7", which PmxMin later turns into "$F$7".
            // Only the first referenced index is kept.
            foreach (KeyValuePair<int, Parameter> parameterPair in _parameterCollection)
            {
                Parameter parameter = parameterPair.Value;
                if (parameter.Min.Contains("Params("))
                {
                    List<int> indexPListInParameter = getIndexReferencedParameterListFromFormulaV4(parameter.Min);
                    parameter.Min = "P" + indexPListInParameter[0].ToString();
                }
                if (parameter.Max.Contains("Params("))
                {
                    List<int> indexPListInParameter = getIndexReferencedParameterListFromFormulaV4(parameter.Max);
                    parameter.Max = "P" + indexPListInParameter[0].ToString();
                }
            }
        }

        /// <summary>
        /// Returns the integer indices represented in a formula
        /// </summary>
        private List<int> getIndexReferencedParameterListFromFormulaV4(string formula)
        {
            List<int> indexList = new List<int>();
            // Drops the first seven characters (the length of "Params(") and the last one without
            // checking what they are, then splits on ',' or ';', so "Params(P01;P02)" gives "P01"
            // and "P02".
            int idxInitCharToRemove = "Params(".Length;
            int numbersOfChars = formula.Length-idxInitCharToRemove-1;
            string formulaCleaned = formula.Substring(idxInitCharToRemove, numbersOfChars);

            string[] indexInFormulaAsString = formulaCleaned.Split(new char[] { ',', ';' });
            foreach (string indexAsString in indexInFormulaAsString)
            {
                // Each piece is compared to the parameter labels exactly, including case and
                // spaces, so " P02" after "; " would not match. The first matching parameter wins,
                // and unmatched pieces add nothing.
                foreach (KeyValuePair<int, Parameter> parameterPair in _parameterCollection)
                {
                    if (parameterPair.Value.Label == indexAsString)
                    {
                        indexList.Add(parameterPair.Value.Index);
                        break;
                    }
                }
            }
            return indexList;
        }

        /// <summary>Converts Unit to the one needed by version 4</summary>
        /// <param name="columnValueUnit">the value to convert</param>
        /// <returns>the format expected by version 4</returns>
        private List<string> getListTranslationCodesFromColumnValueUnitV4(string columnValueUnit)
        {
            List<string> unitList = new List<string>();

            if (!string.IsNullOrEmpty(columnValueUnit))
            {
                // Searches again eight characters past each match: "VMU00001/VMU00002" yields both
                // codes, and a code repeated in the same cell is kept once.
                for (int index = columnValueUnit.IndexOf(PREFIX_UNIT_VALUE_V4); index != -1; index = columnValueUnit.IndexOf(PREFIX_UNIT_VALUE_V4, index + 8))
                {
                    string unit = columnValueUnit.Substring(index, 8);
                    if (!unitList.Contains(unit))
                    {
                        unitList.Add(unit);
                    }
                }
            }

            // If no unit found, set list with default value
            if(unitList.Count == 0)
            {
                unitList.Add(DEFAULT_UNIT_VALUE_V4); 
            }
            return unitList;
        }

        private void normalizeUnitAndUnitDescriptionIndexValue()
        {
            // Only version 4 items get unit and group description indices; other versions keep the
            // values read.
            switch (_version)
            {
                case P0435Version.V3:
                    // Not managed for v3
                    break;
                case P0435Version.V4:
                    normalizeUnitAndGroupIdDescriptionIndexValueForV4();
                    break;
            }
        }

        private void normalizeUnitAndGroupIdDescriptionIndexValueForV4()
        {
            // Find last used key
            int currentDictionaryKey = 0;
            // With the highest description index 273, two parameters and one resource, the
            // parameter units get 274 and 275, the resource unit 276, and the parameter groups 277
            // and 278, following each collection's enumeration order.
            foreach (KeyValuePair<int, Parameter> parameterPair in ParameterCollection)
            {
                Parameter parameter = parameterPair.Value;
                if (parameter.DescriptionIndex > currentDictionaryKey) currentDictionaryKey = parameter.DescriptionIndex;
            }
            foreach (KeyValuePair<int, Resource> parameterPair in ResourceCollection)
            {
                Resource resource = parameterPair.Value;
                if (resource.DescriptionIndex > currentDictionaryKey) currentDictionaryKey = resource.DescriptionIndex;
            }
            currentDictionaryKey = currentDictionaryKey + 1;
            
            foreach (KeyValuePair<int, Parameter> parameterPair in ParameterCollection)
            {
                Parameter parameter = parameterPair.Value;
                parameter.UnitDescriptionIndex = currentDictionaryKey;
                // Unit and GroupId are overwritten with an @ reference to their new index, e.g.
                // "@274", which PmxUnit then reports; this is why translations must be attached
                // before this step.
                parameter.Unit = "@" + currentDictionaryKey;
                currentDictionaryKey = currentDictionaryKey + 1;
            }

            foreach (KeyValuePair<int, Resource> parameterPair in ResourceCollection)
            {
                Resource resource = parameterPair.Value;
                resource.UnitDescriptionIndex = currentDictionaryKey;
                resource.Unit = "@" + currentDictionaryKey;
                currentDictionaryKey = currentDictionaryKey + 1;
            } 
            
            foreach (KeyValuePair<int, Parameter> parameterPair in ParameterCollection)
            {
                Parameter parameter = parameterPair.Value;
                parameter.GroupIdDescriptionIndex = currentDictionaryKey;
                // Parameters without a group also receive a group index and an @ reference.
                parameter.GroupId = "@" + currentDictionaryKey;
                currentDictionaryKey = currentDictionaryKey + 1;
            }
        }

        /// <summary>
        /// "H1F" or "h1f" is read as hex and gives 31; any other text goes to int.Parse, so "12"
        /// gives 12 and "1F" throws FormatException. The first character is indexed directly, so
        /// the text must be neither null nor empty.
        /// </summary>
        private int ConvertStringToInt(string numberAsString)
        {
            // Integer
            if(numberAsString[0]!='H' && numberAsString[0]!='h')
            {
                return int.Parse(numberAsString);
            }
            // Hexadecimal
            else
            {
                numberAsString = numberAsString.Substring(1, numberAsString.Length-1);
                return Convert.ToInt32(numberAsString, 16);
            }
        }
        #endregion

        #region Properties
        internal P0435Version Version
        {
            get
            {
                return _version;
            }
        }

        internal bool IsEnabledMicronetProtocol
        {
            get
            {
                return _isEnabledMicronetProtocol;
            }
        }

        internal bool IsEnabledModbusProtocol
        {
            get
            {
                return _isEnabledModbusProtocol;
            }
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so callers that modify it modify the scan
        /// result.
        /// </summary>
        internal Dictionary<int, Parameter> ParameterCollection
        {
            get
            {
                return _parameterCollection;
            }
        }

        internal Dictionary<int, Resource> ResourceCollection
        {
            get
            {
                return _resourceCollection;
            }
        }

        internal Dictionary<int, string> ModelCollection
        {
            get
            {
                return _modelCollection;
            }
        }

        /// <summary>
        /// Holds the declared defaults until a version 4 scan reads the Legenda sheet.
        /// </summary>
        internal Legenda P0435Legenda
        {
            get
            {
                return _legenda;
            }
        }
        #endregion

		#region Exception P0435
        /// <summary>This is thrown when the file holds no known parameter sheet.</summary>
        public class InvalidP0435FileException : ApplicationException
        {
            public InvalidP0435FileException()
            {}
        }

        /// <summary>This is thrown when the dictionary file lacks the languages sheet.</summary>
        public class InvalidDictionaryFileException : ApplicationException
        {
            public InvalidDictionaryFileException()
            {}
        }

        ///<summary>Thrown when the registry fails to be set</summary>
        public class RegistryWriteFailureException : ApplicationException
        {
            public RegistryWriteFailureException()
            {}
        }

        ///<summary>this is thrwon when pm default protection is empty</summary>
        public class ProtectionParameterIndexEmptyException : ApplicationException
        {
            /// <summary>
            /// Raised by the version 3 protection reader when column 18 is blank.
            /// </summary>
            public ProtectionParameterIndexEmptyException()
            {}
        }

        ///<summary>thrwon when a protection points to a non existing parameter</summary>
        public class InvalidProtectionReferenceException : ApplicationException
        {
            /// <summary>
            /// Raised when a protection's parameter index reads as -1.
            /// </summary>
            public InvalidProtectionReferenceException()
            {}
        }

        ///<summary>this is thrown when a protection is declared in the excel file before a parameter</summary>
        public class ProtectionDeclaredBeforeParameterException : ApplicationException
        {
            /// <summary>
            /// Raised when no loaded parameter matches the index a protection names, whatever the
            /// row order.
            /// </summary>
            public ProtectionDeclaredBeforeParameterException()
            {}
        }

        /// <summary>Thrown when a a parameter has filter not expressed as FFFF mask... which is needed by PMX files generator... silly coded and should be fixed in the future!</summary>
        public class ParameterBinFilterNotExpressedAsWord : ApplicationException
        {
            /// <summary>
            /// Raised when a parameter's WORD_FILTER converts to an 8-bit size.
            /// </summary>
            public ParameterBinFilterNotExpressedAsWord()
            {}
        }
        
        /// <summary>Thrown when a a protection has filter not expressed as FFFF mask... which is needed by PMX files generator... silly coded and should be fixed in the future!</summary>
        public class ProtectionBinFilterNotExpressedAsWord : ApplicationException
        {
            public ProtectionBinFilterNotExpressedAsWord()
            {}
        }

        /// <summary>Thrown when a parameter is defined without min / max or wordIndex or filter</summary>
        public class InvalidParameterDefinitionException : ApplicationException
        {
            /// <summary>
            /// The message built from the row's values becomes Exception.Message.
            /// </summary>
            public InvalidParameterDefinitionException(string message) : base(message)
            {}
        }
        #endregion

        #region Dictionary
        /// <summary>
        /// Loads translation rows from a dictionary workbook into one SingleSheetDictionary per
        /// three-character key prefix in use, and answers lookups by key and language code. Scan
        /// must run before GetDictionaryEntry, which reads _sheetCollection.
        /// </summary>
        public class P0435Dictionary
        {
            /// <summary>
            /// Keys longer than three characters have a prefix, e.g. "PAR001" gives "PAR"; a key of
            /// exactly three characters has none.
            /// </summary>
            private const int DICTIONARY_KEY_PREFIX_LENGHT = 3;
            private const int DICTIONARY_COLUMN_KEY = 0;
            /// <summary>
            /// A workbook without a LINGUE sheet is rejected before any data is read.
            /// </summary>
            private const string SHEET_NAME_DICTIONARY_MUST_HAVE = "LINGUE";
            private const string TEXT_SCAN_EXCEL_SHEET = "Scan Excel Sheet ";

            //path assoluto al file del dizionario
            private string _fileFullName;
            //contiene la lista di tutte le sigle2 solo tradotte
            private Dictionary<string, string> _languageCodeColumnMapping = null;
            //list of all prefix to use (ignoring all other entries)
            private List<string> _prefixCollection;
            // key= prefix ex.PR3 value = SingleSheetDictionary
            private Dictionary<string, SingleSheetDictionary> _sheetCollection;

            ///<summary>Constructor of this class; it is initiated with a set of values telling wich prefixes are to be 
            ///managed, and wich languages must be included</summary>
            public P0435Dictionary(string fileFullName, List<string> prefixCollection, Dictionary<string, string> languageCodeColumnMapping)
            {
                _fileFullName = fileFullName;
                // Nothing is read here; the prefixes and the language map are kept by reference
                // for Scan.
                _prefixCollection = prefixCollection;
                _languageCodeColumnMapping = languageCodeColumnMapping;
            }


            internal delegate void ExcelDictionaryProcessingProgressEventHandler(string currentActivityDescription, int percent);
            internal event P0435Dictionary.ExcelDictionaryProcessingProgressEventHandler ExcelDictionaryProcessingProgress;

            private void notifyExcelDictionaryProgress(string message, int sheetNumber)
            {
                if (ExcelDictionaryProcessingProgress != null)
                {
                    // Sheet number over sheet count as a percent: sheet 1 of 4 gives 25, and the
                    // last sheet gives 100.
                    int progressPercent = (int)((double)sheetNumber / (double)_sheetCollection.Count * 100);
                    ExcelDictionaryProcessingProgress(message, progressPercent);
                }
            }

            #region Public methods
            ///<summary>Reads all dictionary sheets whose prefix is in use</summary>
            ///<exception cref="P0435.InvalidDictionaryFileException">Thrown when the file is not a valid dictionary.</exception>
            public void Scan()
            {
                // Resets the sheet map, so a repeated Scan starts from nothing.
                _sheetCollection = new Dictionary<string, SingleSheetDictionary>();

                // Uses HDR=Yes and IMEX=1 as getExcelConnectionString does; the validity check
                // opens and closes this connection before the main Open below.
                OleDbConnection excelConnection = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;" +
                                            "Data Source=" + _fileFullName + ";" +
                                            "Extended Properties='Excel 8.0;HDR=Yes;IMEX=1'");

                //is the file a valid dictionary?
                if (!isValidDictionaryFile(excelConnection))
                {
                    // Raised outside the try, after isValidDictionaryFile has closed the
                    // connection.
                    throw new InvalidDictionaryFileException();
                }

                try
                {
                    //open up the excel connection and feed up the p0435
                    excelConnection.Open();

                    //initialize the sheetCollection to only contain the used prefix (no data will be added)
                    initializeSheetCollectionFromUsedPrefix(_prefixCollection, excelConnection);

                    int counter = 0;
                    //fill with all data needed by the device manager
                    foreach (SingleSheetDictionary sheet in _sheetCollection.Values)
                    {
                        counter++;
                        // Table names end in $, which TrimEnd drops for the progress message.
                        this.notifyExcelDictionaryProgress(TEXT_SCAN_EXCEL_SHEET + sheet._sheetName.TrimEnd('$'), counter);
                        fillSingleSheet(sheet, excelConnection);
                    }
                }
                finally
                {
                    excelConnection.Close();
                }
            }

            ///<summary>method to verify if the file has the languages sheet as expected by device manager</summary>
            public bool isValidDictionaryFile(OleDbConnection excelConnection)
            {
                // Opens the connection, searches the table list for LINGUE$ and closes it again in
                // finally, leaving the connection closed for the caller.
                bool isValid = false;
                try
                {
                    excelConnection.Open();

                    //search for all sheet present
                    DataTable schemaTable = excelConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                    foreach (DataRow row in schemaTable.Rows)
                    {
                        string tableName = row["TABLE_NAME"].ToString();
                        if (tableName.Trim().Equals(SHEET_NAME_DICTIONARY_MUST_HAVE + "$"))
                        {
                            isValid = true;
                        }                    
                    }
                }
                finally
                {
                    excelConnection.Close();
                }
                return isValid;
            }

            internal static List<string> getDistinctKeyPrefixCollection(List<string> allKeyCollection)
            {
                List<string> distinctPrefix = new List<string>();
                // Keeps prefixes in order of first appearance without duplicates: PAR001, PAR002
                // and VMU00020 give PAR and VMU.
                foreach (string key in allKeyCollection)
                {
                    string prefix = P0435Dictionary.getPrefixFromKey(key);
                    if (prefix != null)
                    {
                        if (!distinctPrefix.Contains(prefix))
                        {
                            distinctPrefix.Add(prefix);
                        }
                    }
                }
                return distinctPrefix;
            }

            private static string getPrefixFromKey(string key)
            {
                string prefix = null;
                if ((key != null) && (key.Length > DICTIONARY_KEY_PREFIX_LENGHT))
                {
                    prefix = key.Substring(0, DICTIONARY_KEY_PREFIX_LENGHT);
                }
                return prefix;
            }
            #endregion

            #region Private methods
            ///<summary>Retruns the correct dictionayry entry given a key and a language code</summary>
            internal string GetDictionaryEntry(string key, String languageCode, String parameter)
            {
                //initialize all structure the method need
                SingleSheetDictionary sheet = null;
                string entry = null;
                // Returns null for a blank key, a key with no prefix, a prefix whose sheet was not
                // loaded, or a key or language missing from that sheet. Otherwise it returns the
                // text with each {0} replaced by the parameter when one is given.
                if (key != null && !key.Trim().Equals(""))
                {
                    string prefix = getPrefixFromKey(key);
                    if (prefix != null)
                    {
                        _sheetCollection.TryGetValue(prefix, out sheet);
                    }
                    
                    //test if a sheet was effectively found
                    if (sheet == null)
                    {
                        entry = null;
                    }
                    else
                    {
                        //if language is not found entry is set to null
                        entry = sheet.getDictionaryEntry(key, languageCode);

                        if (parameter != null && entry != null)
                        {
                            entry = entry.Replace("{0}", parameter);
                        }
                    }
                }
                return entry;
            }

            /// <summary>This method initiated the sheetCollection based only on prefixes we use; it will also
            /// create the objects containing all sheet readers</summary>
            private void initializeSheetCollectionFromUsedPrefix(List<string> prefixCollection, OleDbConnection excelConnection)
            {
                //search for all sheet present
                DataTable schemaTable = excelConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                // A sheet is kept when the first cell of its first data row starts with a wanted
                // prefix. ExecuteScalar returns the first column of the first row, which under
                // HDR=Yes is the first data row, and the prefix is upper-cased before matching.
                List<string> allSheetName  = new List<string>();
                foreach (DataRow row in schemaTable.Rows)
                {
                    string tableName = row["TABLE_NAME"].ToString();
                    if (tableName != null && !tableName.Trim().Equals(""))
                    {
                        //need to verify if the first column contains à prefix of two letter and three digits

                        string sqlSheetFisrtColumn = "SELECT * FROM [" + escapeSheetName(tableName) + "]";
                        // Table names from the schema already end in $, so only brackets are
                        // added.
                        OleDbCommand command = new OleDbCommand(sqlSheetFisrtColumn, excelConnection);
                        string firstColumnFirstValueText = "";
                        try
                        {
                            // An empty sheet makes ExecuteScalar return null and ToString throw;
                            // the empty catch turns that, or any query failure, into empty text,
                            // so the sheet is skipped. A DBNull first cell also gives empty text.
                            firstColumnFirstValueText = command.ExecuteScalar().ToString();
                        }
                        catch
                        {

                        }
                        firstColumnFirstValueText = firstColumnFirstValueText.Trim();
                        if (firstColumnFirstValueText.Length > 3)
                        {
                            string prefix = firstColumnFirstValueText.Substring(0, 3);
                            prefix = prefix.ToUpper();
                            if (prefixCollection.Contains(prefix))
                            {
                                // default structure for a sheet
                                SingleSheetDictionary dictionarySheet = new SingleSheetDictionary(prefix, tableName, _languageCodeColumnMapping.Count);
                                // Two sheets whose first cells share a prefix make Add throw
                                // ArgumentException.
                                _sheetCollection.Add(prefix, dictionarySheet);
                            }
                        }
                    }
                }
            }


            /// <summary>This method fills the needed single sheet collection</summary>
            private void fillSingleSheet(SingleSheetDictionary sheet, OleDbConnection excelConnection)
            {
                string sheetName = sheet.SheetName;
                //first create a command to read data out of the excel file
                string readParamsQuery = "SELECT * FROM [" + escapeSheetName(sheetName) + "]";

                OleDbCommand readParametersCommand = new OleDbCommand(readParamsQuery, excelConnection);
                OleDbDataReader reader = readParametersCommand.ExecuteReader();

                //actually load the data out of the spreadsheet
                while (reader.Read())
                {
                    // The key from column 0 is upper-cased and trimmed, matching the upper-cased
                    // description keys read from the parameter workbook.
                    string key = ExcelHelper.ReadString(reader, 0, true);
                    Dictionary<string, string> entries = new Dictionary<string, string>();
                    //if all entries of all languages are empty the entries will not be insterted
                    bool hasData = false;
                    //iterate over the language dictionary, adding a new entry for the current language
                    foreach (KeyValuePair<string, string> pair in _languageCodeColumnMapping)
                    {
                        // The map value names the column for this language; a header missing from
                        // this sheet makes GetOrdinal throw.
                        string value = ExcelHelper.ReadString(reader, pair.Value, false);
                        if (value != null && value.Trim() != "")
                        {
                            hasData = true;
                            //the map is allready mapped on piindex, PE usages, etc.
                            //hence we need just to push values in memory
                            entries.Add(pair.Key, value);
                        }
                    }
                    // Rows without text in any language are not stored, so lookups for those keys
                    // return null; a key stored twice throws ArgumentException in addEntry.
                    if (hasData)
                    {
                        //add the entry to the grid
                        sheet.addEntry(key, entries);
                    }
                }
            }

            #endregion
        }
        
        /// <summary>Bean that holds the readdata from select sheet</summary>
        public class SingleSheetDictionary
        {	
            //the sheet prefix, i.e.: PE2, PA1, etc.
            internal string _sheetPrefix;
            /// <summary>
            /// Table name including its $, used as written in the query.
            /// </summary>
            internal string _sheetName;
            //all hash entries
            private Dictionary<string, Dictionary<string, string>> _sheetDictionary;

            internal SingleSheetDictionary(string sheetPrefix, string sheetName, int totalLanguage)
            {
                this._sheetPrefix = sheetPrefix;
                this._sheetName = sheetName;
                _sheetDictionary = new Dictionary<string, Dictionary<string, string>>();
            }

            ///<summary>this method will add an entry associated to a know key</summary>
            internal void addEntry(string key, Dictionary<string, string> entries)
            {
                // Uses Dictionary.Add, so a key repeated within one sheet throws
                // ArgumentException.
                _sheetDictionary.Add(key, entries);
            }
            
            ///<summary>Return null if something is wrong</summary>
            internal string getDictionaryEntry(string key, string languageCode)
            {
                // Returns null when the key is absent or has no text for that language.
                string returnValue = null;
                Dictionary<string, string> hashLine = null;
                _sheetDictionary.TryGetValue(key, out hashLine);
                if (hashLine != null)
                {
                    hashLine.TryGetValue(languageCode, out returnValue);
                }
                return returnValue;			
            }

            internal string Prefix
            {
                get { return _sheetPrefix; }
            }
            internal string SheetName
            {
                get { return _sheetName; }
            }
        }
        #endregion

		#region Parameter
        /// <summary>
        /// This bean contains all data needed by PM about Parameter class
        /// </summary>
        public class Parameter
        {
            //used to store the parameter int value
            private int _index = 0;

            //this flag will assume custom values of pm 
            private bool _customModel = false;
		
            //fixed parameters
            private string _label = null;
            /// <summary>
            /// Key of this parameter's entry in GetModelDictionary: the sheet index plus 20.
            /// </summary>
            private int _descriptionIndex = 0;
            private string _descriptionKey = null;
            private string _descriptionParameter = null;
            private Dictionary<string, String> _descriptionCollection = null;
            /// <summary>
            /// Limits as text: a number, or after version 4 normalization a reference such as "P7"
            /// that PmxMin rewrites.
            /// </summary>
            private string _min;
            private string _max;
            private string _unit = null;
            /// <summary>
            /// Decimal digits from the format column; 0 when blank.
            /// </summary>
            private int _format = 0;
            private string _defaultValue = null;
            private bool _isComplemented = false;

		    //connect info
            private string _micronetCommand = null;
            /// <summary>
            /// Micronet size or sub-address: -1 when a version 3 cell is blank, 0 when Micronet is
            /// disabled in version 4.
            /// </summary>
            private int _micronetByteCountOrSubAddress = 0;
            private string _micronetAddress = null;
            private string _filter = null;
            private string _binFilter = null;
            /// <summary>
            /// Word position from the sheet; -1 when blank, which both validations reject.
            /// </summary>
            private int _wordPosition = 0;

            //concetto di protezione
            private bool _hasProtection = false;
            private int _protectionType = 0;
            private int _protectionDefaultValue = 0;
            private string _protectionFilter = null;
            private string _protectionBinFilter = null;
            private int _protectionWordPosition = 0;
            private string _protectionReadType = null;
            private int _micronetProtectionByteSizeOrSubAddress = 0;
            private string _protectionAddress = null;
		
            // added for 5.15.3 Settori Speciali
            private string _groupId = null;

            //Hp19 nuovi parametri
            private string _dam_Categ = null;

            //Hp22 Outlk (modbus) Nuovi parametri
            private string _modbusAddress = null;
            /// <summary>
            /// Bit size as text, e.g. "16"; version 3 reads it from a column, version 4 derives it
            /// from the filter.
            /// </summary>
            private string _modbusBitSizeV3 = null;
            /// <summary>
            /// Version 4 Modbus size in bytes, the bit size divided by 8; stays 0 when Modbus is
            /// disabled.
            /// </summary>
            private int _modbusByteSize;

            private string _modbusProtectionAddress = null;
            private string _modbusProtectionBitSizeV3 = null;
            private int _modbusProtectionByteSize;


            //modbusCommand ; modbusProtectionCommand
            private string _modbusCommand = null;
            /// <summary>
            /// Per-model defaults keyed by four-digit model number, shared by reference with the
            /// scanner's defaults map.
            /// </summary>
            private Dictionary<string, ParameterDefault> _defaultValues;
            private Dictionary<string, ParameterDefault> _protectionDefaultValues;
            private string _modbusProtectionCommand = null;
            

            // added for 5.15.3 Settori Speciali
            private Dictionary<string, String> _unitDescriptionCollection = null;
            private int _unitDescriptionIndex = 0;
            /// <summary>
            /// Set from the PASSWORD marker; for version 4 it switches the Modbus reference size to
            /// Max.
            /// </summary>
            private bool _isStringValue;
            private Dictionary<string, String> _groupIdDescriptionCollection = null;
            /// <summary>
            /// Key of the group entry in GetModelDictionary, assigned after the unit indices.
            /// </summary>
            private int _groupIdDescriptionIndex = 0;

            /// <summary>
            /// Private, so each parameter is created with its index.
            /// </summary>
            private Parameter()
            {}

            /// <summary>
            /// Each map starts empty, so the getters return null for a missing language instead of
            /// failing.
            /// </summary>
            public Parameter(int index)
            {
                _index = index;
                _descriptionCollection = new Dictionary<string, string>();
                _defaultValues = new Dictionary<string, ParameterDefault>();
                _protectionDefaultValues = new Dictionary<string, ParameterDefault>();

                // added for 5.15.3 Settori Speciali
                _unitDescriptionCollection = new Dictionary<string, string>();
                _groupIdDescriptionCollection = new Dictionary<string, string>();
            }

            public void AddDescription(string languageCode, string description)
            {
                // Add throws ArgumentException when the language already has a description.
                _descriptionCollection.Add(languageCode, description);
            }

            public string GetDescription(string languageCode)
            {
                string description = null;
                _descriptionCollection.TryGetValue(languageCode, out description);
                // Null when no description was stored for the language, including when no
                // dictionary was scanned.
                return description;
            }

            // added for 5.15.3 Settori Speciali
            public void AddUnitDescription(string languageCode, string description)
            {
                _unitDescriptionCollection.Add(languageCode, description);
            }

            public string GetUnitDescription(string languageCode)
            {
                string description = null;
                _unitDescriptionCollection.TryGetValue(languageCode, out description);
                return description;
            }

            public void AddGroupIdDescription(string languageCode, string description)
            {
                _groupIdDescriptionCollection.Add(languageCode, description);
            }

            public string GetGroupIdDescription(string languageCode)
            {
                string description = null;
                _groupIdDescriptionCollection.TryGetValue(languageCode, out description);
                return description;
            }

            public int Index
            {
                get
                {
                    return _index;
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

            public int DescriptionIndex
            {
                get
                {
                    return _descriptionIndex;
                }
                set
                {
                    _descriptionIndex = value;
                }
            }

            // added for 5.15.3 Settori Speciali
            public int UnitDescriptionIndex
            {
                get
                {
                    return _unitDescriptionIndex;
                }
                set
                {
                    _unitDescriptionIndex = value;
                }
            }

            public string DescriptionKey
            {
                get
                {
                    return _descriptionKey;
                }
                set
                {
                    _descriptionKey = value;
                }
            }

            public string DescriptionParameter
            {
                get
                {
                    return _descriptionParameter;
                }
                set
                {
                    _descriptionParameter = value;
                }
            }

            // added for 5.15.3 Settori Speciali
            public string GroupId
            {
                get
                {
                    return _groupId;
                }
                set
                {
                    _groupId = value;
                }
            }

            // added for 5.15.3 Settori Speciali
            public int GroupIdDescriptionIndex
            {
                get
                {
                    return _groupIdDescriptionIndex;
                }
                set
                {
                    _groupIdDescriptionIndex = value;
                }
            }

            public string Min
            {
                get
                {
                    return _min;
                }
                set
                {
                    _min = value;
                }
            }

            public string Max
            {
                get
                {
                    return _max;
                }
                set
                {
                    _max = value;
                }
            }

            public string Unit
            {
                get
                {
                    return _unit;
                }
                set
                {
                    _unit = value;
                }
            }

            public int Format
            {
                get
                {
                    return _format;
                }
                set
                {
                    _format = value;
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

            public bool Complemented
            {
                set
                {
                    _isComplemented = value;
                }
            }

            public string MicronetCommand
            {
                set
                {
                    _micronetCommand = value;
                }
            }

            public string MicronetAddress
            {
                get
                {
                    return _micronetAddress;
                }
                set
                {
                    _micronetAddress = value;
                }
            }

            public int MicronetByteCountOrSubAddress
            {
                get
                {
                    return _micronetByteCountOrSubAddress;
                }
                set
                {
                    _micronetByteCountOrSubAddress = value;
                }
            }
            public string Filter
            {
                set
                {
                    _filter = value;
                }
            }

            public string BinFilter
            {
                set
                {
                    _binFilter = value;
                }
            }

            public int WordPosition
            {
                get
                {
                    return _wordPosition;
                }
                set
                {
                    _wordPosition = value;
                }
            }

            public bool HasProtection
            {
                get
                {
                    return _hasProtection;
                }
                set
                {
                    _hasProtection = value;
                }
            }

            public int ProtectionType
            {
                set
                {
                    _protectionType = value;
                }
            }

            public int ProtectionWordPosition
            {
                get
                {
                    return _protectionWordPosition;
                }
                set
                {
                    _protectionWordPosition = value;
                }
            }

            public string ProtectionReadType
            {
                set
                {
                    _protectionReadType = value;
                }
            }

            public int ProtectionDefaultValue
            {
                get
                {
                    return _protectionDefaultValue;
                }
                set
                {
                    _protectionDefaultValue = value;
                }
            }

            public string ProtectionAddress
            {
                set
                {
                    _protectionAddress = value;
                }
            }

            public string ProtectionFilter
            {
                set
                {
                    _protectionFilter = value;
                }
            }	

            public string ProtectionBinFilter
            {
			            set
			            {
				            _protectionBinFilter = value;
			            }
		            }
		
             public int MicronetProtectionByteSizeOrSubAddress	
             {
			            set 
			            {
				            _micronetProtectionByteSizeOrSubAddress = value;
			            }
		            }
            
             public string Dam_Categ
            {
                get
                {
                    return _dam_Categ;
                }
                set
                {
                    _dam_Categ = value;
                }
            }

            public string ModbusAddress
            {
                set
                {
                    _modbusAddress = value;
                }
            }
            public string ModBusBitSizeV3
            {
                set
                {
                    _modbusBitSizeV3 = value;
                }
            }

            public int ModbusByteSize
            {
                set
                {
                    _modbusByteSize = value;
                }
            }

            public string ModbusProtectionAddress
            {
                set
                {
                    _modbusProtectionAddress = value;
                }
            }

            public string ModbusProtectionBitSizeV3
            {
                set
                {
                    _modbusProtectionBitSizeV3 = value;
                }
            }

            public int ModbusProtectionByteSize
            {
                set
                {
                    _modbusProtectionByteSize = value;
                }
            }

            /// <summary>
            /// Replaces each P with $F$, turning a reference such as "P7" into "$F$7"; a plain
            /// number passes unchanged.
            /// </summary>
            public string PmxMin
            {
                get
                {
                    return _min.Replace("P", "$F$");
                }
            }

            public string PmxMax
            {
                get
                {
                    return _max.Replace("P", "$F$");
                }
            }

            public string PmxUnit
            {
                get
                {
                    return _unit;
                }
            }

            public string GetPmxValueReference()
            {
                // Joins command, address and size with semicolons, e.g. "L;H0010;2".
                return PmxHelper.GetReference(_micronetCommand, _micronetAddress, _micronetByteCountOrSubAddress);
            }

            public string GetPmxProtectionReference()
            {
                return PmxHelper.GetReference(_protectionReadType, _protectionAddress, _micronetProtectionByteSizeOrSubAddress);
            }

            /// <param name="p0435Version">The P0435 version of excel file the value was obtained from</param>
            public string GetPmxValueFilterRead(P0435Version p0435Version)
            {
                // Version 3 filters are used as written in the sheet, while version 4 filters were
                // converted at load time into the same XB/REV syntax; the version 4 call passes
                // false for ignoreREV, keeping any byte swap.
                if (p0435Version == P0435Version.V3)
                {
                    return PmxHelper.GetGenericFormulaV3(_filter, _micronetCommand, _micronetByteCountOrSubAddress, _isComplemented, true, false, false);
                }
                else
                {
                    return PmxHelper.GetGenericFormulaV4(_filter, _micronetCommand, _micronetByteCountOrSubAddress, _isComplemented, true, false);
                }
            }

            /// <param name="p0435Version">The P0435 version of excel file the value was obtained from</param>
            public string GetPmxValueFilterWrite(P0435Version p0435Version)
            {
                if (p0435Version == P0435Version.V3)
                {
                    return PmxHelper.GetGenericFormulaV3(_filter, _micronetCommand, _micronetByteCountOrSubAddress, _isComplemented, false, false, false);
                }
                else
                {
                    return PmxHelper.GetGenericFormulaV4(_filter, _micronetCommand, _micronetByteCountOrSubAddress, _isComplemented, false, false);
                }
            }


            /// <param name="p0435Version">The P0435 version of excel file the value was obtained from</param>
            public string GetPmxBinValueFilterRead(P0435Version p0435Version)
            {
                if (p0435Version == P0435Version.V3)
                {
                    return PmxHelper.GetGenericFormulaV3(_binFilter, _micronetCommand, _micronetByteCountOrSubAddress, _isComplemented, true, true, false);
                }
                else
                {
                    // The version 4 word filter had to convert with a 16-bit size at load time, so
                    // a fixed two-byte width is used instead of the Micronet size.
                    return PmxHelper.GetGenericFormulaV4(_binFilter, _micronetCommand, 2, _isComplemented, true, false);
                }
            }

            /// <param name="p0435Version">The P0435 version of excel file the value was obtained from</param>

            public string GetPmxBinValueFilterWrite(P0435Version p0435Version)
            {
                if (p0435Version == P0435Version.V3)
                {
                    return PmxHelper.GetGenericFormulaV3(_binFilter, _micronetCommand, _micronetByteCountOrSubAddress, _isComplemented, false, true, false);
                }
                else
                {
                    return PmxHelper.GetGenericFormulaV4(_binFilter, _micronetCommand, 2, _isComplemented, false, false);
                }
            }
            /// <param name="p0435Version">The P0435 version of excel file the value was obtained from</param>
            public string GetPmxProtectionFilterRead(P0435Version p0435Version)
            {
                if (p0435Version == P0435Version.V3)
                {
                    // The protection flag makes GetGenericFormulaV3 use two bytes and no
                    // complement, whatever size and complement are passed.
                    return PmxHelper.GetGenericFormulaV3(_protectionFilter, _micronetCommand, _micronetProtectionByteSizeOrSubAddress, _isComplemented, true, false, true);
                }
                else
                {
                    // Version 4 protection formulas go through GetGenericFormulaProtectionV4,
                    // which passes no complement.
                    return PmxHelper.GetGenericFormulaProtectionV4(_protectionFilter, _micronetCommand, _micronetProtectionByteSizeOrSubAddress, true, false);
                }
            }

            /// <param name="p0435Version">The P0435 version of excel file the value was obtained from</param>

            public string GetPmxProtectionFilterWrite(P0435Version p0435Version)
            {
                if (p0435Version == P0435Version.V3)
                {
                    // Passes the value's Micronet size, but the protection flag overrides it with
                    // two bytes.
                    return PmxHelper.GetGenericFormulaV3(_protectionFilter, _micronetCommand, _micronetByteCountOrSubAddress, _isComplemented, false, false, true);
                }
                else
                {
                    return PmxHelper.GetGenericFormulaProtectionV4(_protectionFilter, _micronetCommand, _micronetProtectionByteSizeOrSubAddress, false, false);
                }
            }

            public string PmxProtectionWordPos
            {
                get
                {
                    // Word position as text; -1 when a protection word cell was blank.
                    return _protectionWordPosition.ToString();
                }
            }

            /// <param name="p0435Version">The P0435 version of excel file the value was obtained from</param>
            public string GetPmxBinProtectionFilterRead(P0435Version p0435Version)
            {
                if (p0435Version == P0435Version.V3)
                {
                    return PmxHelper.GetGenericFormulaV3(_protectionBinFilter, _micronetCommand, _micronetByteCountOrSubAddress, _isComplemented, true, true, true);

                }
                else
                {
                    return PmxHelper.GetGenericFormulaProtectionV4(_protectionBinFilter, _micronetCommand, 2, true, false);
                }
            }

            /// <param name="p0435Version">The P0435 version of excel file the value was obtained from</param>
            public string GetPmxBinProtectionFilterWrite(P0435Version p0435Version)
            {
                if (p0435Version == P0435Version.V3)
                {
                    return PmxHelper.GetGenericFormulaV3(_protectionBinFilter, _micronetCommand, _micronetByteCountOrSubAddress, _isComplemented, false, true, true);
                }
                else
                {
                    return PmxHelper.GetGenericFormulaProtectionV4(_protectionBinFilter, _micronetCommand, 2, false, false);
                }
            }



            /// <param name="p0435Version">The P0435 version of excel file the value was obtained from</param>
            public string GetPmxModbusReference(P0435Version p0435Version)
            {
                if (p0435Version == P0435Version.V3)
                {
                    // Version 3 references use size "2"; version 4 uses the byte size derived from
                    // the filter, e.g. 16 bits giving "2", or Max for string values.
                    return PmxHelper.GetParameterModbusReference(_modbusAddress, _modbusCommand, "2");
                }
                else
                {
                    if (_isStringValue)
                    {
                        // Nel caso di parametri di tipo stringa la size per il protocollo modbus e' sempre max
                        return PmxHelper.GetParameterModbusReference(_modbusAddress, _modbusCommand, _max);
                    }
                    else
                    {
                        return PmxHelper.GetParameterModbusReference(_modbusAddress, _modbusCommand, _modbusByteSize.ToString());
                    }
                }
            }



            /// <param name="p0435Version">The P0435 version of excel file the value was obtained from</param>
            public string GetPmxModbusFilterRead(P0435Version p0435Version, bool ignoreRevInV4)
            {
                string filter = null;
                if (p0435Version == P0435Version.V3)
                {
                    // Version 3 returns null when no Modbus address was read. Version 4 builds the
                    // formula from the Micronet filter with an empty read type, so the width comes
                    // from the Micronet size field.
                    if (_modbusAddress != null && !_modbusAddress.Trim().Equals(""))
                    {
                        filter = PmxHelper.GetModbusFormulaV3(_modbusAddress, _modbusBitSizeV3, _isComplemented, true);
                    }
                }
                else
                {
                    // ignoreRevInV4 set to true drops the REV byte swap from the formula.
                    filter = PmxHelper.GetGenericFormulaV4(_filter, "", _micronetByteCountOrSubAddress, _isComplemented, true, ignoreRevInV4);
                }
                return filter;
            }

            /// <param name="p0435Version">The P0435 version of excel file the value was obtained from</param>
            public string GetPmxModbusFilterWrite(P0435Version p0435Version, bool ignoreRevOnlyV4)
            {
                if (p0435Version == P0435Version.V3)
                {
                    string filter = null;
                    if (_modbusAddress != null && !_modbusAddress.Trim().Equals(""))
                    {
                        filter = PmxHelper.GetModbusFormulaV3(_modbusAddress, _modbusBitSizeV3, _isComplemented, false);
                    }
                    return filter;
                }
                else
                {
                    return PmxHelper.GetGenericFormulaV4(_filter, "", _micronetByteCountOrSubAddress, _isComplemented, false, ignoreRevOnlyV4);
                }
            }

            /// <param name="p0435Version">The P0435 version of excel file the value was obtained from</param>
            public string GetPmxModbusProtectionFilterRead(P0435Version p0435Version, bool ignoreRevOnlyV4)
            {
                if (p0435Version == P0435Version.V3)
                {
                    // Version 3 protection formulas are built without complement.
                    return PmxHelper.GetModbusFormulaV3(_modbusProtectionAddress, _modbusProtectionBitSizeV3, false, true);
                }
                else
                {
                    return PmxHelper.GetGenericFormulaProtectionV4(_protectionFilter, "", _micronetProtectionByteSizeOrSubAddress, true, ignoreRevOnlyV4);
                }
            }

            /// <param name="p0435Version">The P0435 version of excel file the value was obtained from</param>
            public string GetPmxModbusProtectionFilterWrite(P0435Version p0435Version, bool ignoreRev)
            {
                if (p0435Version == P0435Version.V3)
                {
                    return PmxHelper.GetModbusFormulaV3(_modbusProtectionAddress, _modbusProtectionBitSizeV3, false, false);
                }
                else
                {
                    return PmxHelper.GetGenericFormulaProtectionV4(_protectionFilter, "", _micronetProtectionByteSizeOrSubAddress, false, ignoreRev);
                }
            }

            /// <param name="p0435Version">The P0435 version of excel file the value was obtained from</param>
            public string GetPmxModbusProtectionReference(P0435Version p0435Version)
            {
                if (p0435Version == P0435Version.V3)
                {
                    // Same size rule as GetPmxModbusReference: "2" for version 3, the derived byte
                    // size for version 4.
                    return PmxHelper.GetParameterModbusReference(_modbusProtectionAddress, _modbusProtectionCommand, "2");
                }
                else
                {
                    return PmxHelper.GetParameterModbusReference(_modbusProtectionAddress, _modbusProtectionCommand, _modbusProtectionByteSize.ToString());
                }
            }

            public string ModbusCommand
            {
                set
                {
                    _modbusCommand = value;
                }
            }
            public Dictionary<string, ParameterDefault> DefaultValues
            {
                get
                {
                    return _defaultValues;
                }
                set
                {
                    _defaultValues = value;
                }
            }

            public Dictionary<string, ParameterDefault> ProtectionDefaultValues
            {
                get
                {
                    return _protectionDefaultValues;
                }
                set
                {
                    _protectionDefaultValues = value;
                }
            }

            public string ModbusProtectionCommand
            {
                set
                {
                    _modbusProtectionCommand = value;
                }
            }

            public bool IsStringValue
            {
                get
                {
                    return _isStringValue;
                }
                set
                {
                    _isStringValue = value;
                }
            }
        }
        #endregion

		#region Resource
        /// <summary>
        /// This bean contains all data needed by PM about Resource class 
        /// </summary>
        public class Resource
        {
            private int _index = 0;

            //this flag will assume custom values of pm 
            private bool _customModel = false;

            //fixed parameters
            private string _description = null;
            /// <summary>
            /// Key in GetModelDictionary: index + 20 + 100 + the highest parameter index at load
            /// time.
            /// </summary>
            private int _descriptionIndex = 0;
            private string _descriptionKey = null;
            private string _descriptionParameter = null;
            private Dictionary<string, String> _descriptionCollection = null;
            private string _min;
            private string _max;
            private string _unit = null;
            private int _format = 0;
            private int _value = 0;
            private bool _isComplemented = false;

            //connect info
            private string _readType = null;
            /// <summary>
            /// Micronet byte count: -1 for a blank version 3 cell, 0 when Micronet is disabled in
            /// version 4.
            /// </summary>
            private int _byteCount = 0;
            private string _address = null;
            private string _filter = null;

            //Hp19
            private string _resourceType = null;

            // added for 5.15.3 Settori Speciali
            private string _groupId = null;
            private string _modbusAddress = null;
            /// <summary>
            /// Bit size as text: read from a column in version 3, derived from the filter in
            /// version 4.
            /// </summary>
            private string _modbusBitSize = null;
            private string _modbusCommand = null;
            private Dictionary<string, String> _unitDescriptionCollection = null;
            private int _unitDescriptionIndex = 0;

            /// <summary>
            /// Description maps start empty, so the getters return null for missing languages.
            /// </summary>
            public Resource(int resourceIndex)
            {
                _index = resourceIndex;
                _descriptionCollection = new Dictionary<string, string>();

                // added for 5.15.3 Settori Speciali
                _unitDescriptionCollection = new Dictionary<string, string>();
            }

            public void AddDescription(string languageCode, string description)
            {
                // Throws ArgumentException when the language already has a description.
                _descriptionCollection.Add(languageCode, description);
            }

            public string GetDescription(string languageCode)
            {
                string description = null;
                _descriptionCollection.TryGetValue(languageCode, out description);
                return description;
            }

            // added for 5.15.3 Settori Speciali
            public void AddUnitDescription(string languageCode, string description)
            {
                _unitDescriptionCollection.Add(languageCode, description);
            }

            public string GetUnitDescription(string languageCode)
            {
                string description = null;
                _unitDescriptionCollection.TryGetValue(languageCode, out description);
                return description;
            }

            public int Index
            {
                get
                {
                    return _index;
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

            public string Description
            {
                get
                {
                    return _description;
                }
                set
                {
                    _description = value;
                }
            }

            public int DescriptionIndex
            {
                get
                {
                    return _descriptionIndex;
                }
                set
                {
                    _descriptionIndex = value;
                }
            }

            // added for 5.15.3 Settori Speciali
            public int UnitDescriptionIndex
            {
                get
                {
                    return _unitDescriptionIndex;
                }
                set
                {
                    _unitDescriptionIndex = value;
                }
            }

            public string DescriptionKey
            {
                get
                {
                    return _descriptionKey;
                }
                set
                {
                    _descriptionKey = value;
                }
            }

            public string DescriptionParameter
            {
                get
                {
                    return _descriptionParameter;
                }
                set
                {
                    _descriptionParameter = value;
                }
            }

            public string Min
            {
                get
                {
                    return _min;
                }
                set
                {
                    _min = value;
                }
            }

            public string Max
            {
                get
                {
                    return _max;
                }
                set
                {
                    _max = value;
                }
            }

            public string Unit
            {
                get
                {
                    return _unit;
                }
                set
                {
                    _unit = value;
                }
            }

            public int Format
            {
                get
                {
                    return _format;
                }
                set
                {
                    _format = value;
                }
            }

            public int Value
            {
                get
                {
                    return _value;
                }
                set
                {
                    _value = value;
                }
            }

            public bool Complemented
            {
                get
                {
                    return _isComplemented;
                }
                set
                {
                    _isComplemented = value;
                }
            }

            public string ReadType
            {
                get
                {
                    return _readType;
                }
                set
                {
                    _readType = value;
                }
            }

            public string Address
            {
                get
                {
                    return _address;
                }
                set
                {
                    _address = value;
                }
            }

            public int ByteCount
            {
                get
                {
                    return _byteCount;
                }
                set
                {
                    _byteCount = value;
                }
            }

            public string Filter
            {
                get
                {
                    return _filter;
                }
                set
                {
                    _filter = value;
                }
            }

            public string ModbusAddress
            {
                get
                {
                    return _modbusAddress;
                }
                set
                {
                    _modbusAddress = value;
                }
            }

            public string ModbusBitSize
            {
                get
                {
                    return _modbusBitSize;
                }
                set
                {
                    _modbusBitSize = value;
                }
            }

            public string ResourceType
            {
                get
                {
                    return _resourceType;
                }
                set
                {
                    _resourceType= value;
                }
            }

            // added for 5.15.3 Settori Speciali
            public string GroupId
            {
                get
                {
                    return _groupId;
                }
                set
                {
                    _groupId= value;
                }
            }

            public string ModbusCommand
            {
                get
                {
                    return _modbusCommand;
                }
                set
                {
                    _modbusCommand = value;
                }
            }

            /// <param name="p0435Version">The P0435 version of excel file the value was obtained from</param>
            public string GetPmxValueFilterRead(P0435Version p0435Version)
            {
                if (p0435Version == P0435Version.V3)
                {
                    // Same formula builder as Parameter uses, driven by the resource read type and
                    // byte count.
                    return PmxHelper.GetGenericFormulaV3(_filter, _readType, _byteCount, _isComplemented, true, false, false);
                }
                else
                {
                    return PmxHelper.GetGenericFormulaV4(_filter, _readType, _byteCount, _isComplemented, true, false);
                }
            }

            /// <param name="p0435Version">The P0435 version of excel file the value was obtained from</param>
            public string GetPmxValueFilterWrite(P0435Version p0435Version)
            {
                if (p0435Version == P0435Version.V3)
                {
                    return PmxHelper.GetGenericFormulaV3(_filter, _readType, _byteCount, _isComplemented, false, false, false);
                }
                else
                {
                    return PmxHelper.GetGenericFormulaV4(_filter, _readType, _byteCount, _isComplemented, false, false);
                }
            }

            /// <param name="p0435Version">The P0435 version of excel file the value was obtained from</param>
            public string GetPmxModbusValueFilterRead(P0435Version p0435Version)
            {
                if (p0435Version == P0435Version.V3)
                {
                    string filter = null;
                    // Version 3 needs a Modbus address to build a formula; otherwise the result is
                    // null.
                    if (_modbusAddress != null)
                    {
                        filter = PmxHelper.GetModbusFormulaV3(_modbusAddress, _modbusBitSize, _isComplemented, true);
                    }
                    return filter;
                }
                else
                {
                    string filter = null;
                    // Version 4 also requires a Modbus address, but builds the formula from the
                    // Micronet filter with an empty read type.
                    if (_modbusAddress != null)
                    {

                        filter = PmxHelper.GetGenericFormulaV4(_filter, "", _byteCount, _isComplemented, true, false);
                    }
                    return filter;
                }
            }

            /// <param name="p0435Version">The P0435 version of excel file the value was obtained from</param>
            public string GetPmxModbusValueFilterWrite(P0435Version p0435Version)
            {
                if (p0435Version == P0435Version.V3)
                {
                    string filter = null;
                    if (_modbusAddress != null)
                    {
                        filter = PmxHelper.GetModbusFormulaV3(_modbusAddress, _modbusBitSize, _isComplemented, false);
                    }
                    return filter;
                }
                else
                {
                    string filter = null;
                    if (_modbusAddress != null)
                    {

                        filter = PmxHelper.GetGenericFormulaV4(_filter, _readType, _byteCount, _isComplemented, false, false);
                    }
                    return filter;
                }
            }

            public string GetPmxValueReference()
            {
                // Same "type;address;count" layout as PmxHelper.GetReference, e.g. "L;H0010;2".
                System.Text.StringBuilder destination = new System.Text.StringBuilder();
                destination.Append(_readType);
                destination.Append(';');
                destination.Append(_address);
                destination.Append(';');
                destination.Append(_byteCount.ToString());
                return destination.ToString();
            }
            public string GetPmxModbusValueReference()
            {
                // Null when no Modbus address was read.
                return PmxHelper.GetResourceModbusReference(_modbusAddress);
            }
            
		}
		#endregion
		
        #region Pmx Helper

        /// <summary>Generator class allows to generate needed PMX mask formulas</summary>
        internal class PmxHelper
        {
            /// <param name="p0435Version">The P0435 version of excel file the value was obtained from</param>
            public static string GetGenericFormulaV3(
                string filterToUse, string micronetReadType,
                int byteCount, bool isComplemented, bool isReadFormula, bool isBinFilter, bool isProtectionFilter)
            {
                // Returns null for a null or blank filter. Otherwise the byte width is 2 for
                // protections and for read types L, M and D, and byteCount for any other type; a
                // null type also goes to default, since a null switch value matches no case.
                string destination = null;
                if (filterToUse != null && (!filterToUse.Trim().Equals("")))
                {
                    ushort mask;
                    int byteCountForFilterFormula;
                    bool flagREV;

                    if (isProtectionFilter)
                    {
                        // In this branch the complement is dropped and the width is two bytes
                        // regardless of the arguments.
                        byteCountForFilterFormula = 2;
                        //force normal mode no compl
                        isComplemented = false;
                    }
                    else
                    {
                        switch (micronetReadType)
                        {
                            case "L":
                            case "M":
                            case "D":
                                byteCountForFilterFormula = 2;
                                break;
                            case "F":
                            case "":
                                byteCountForFilterFormula = byteCount;
                                break;
                            default :
                                byteCountForFilterFormula = byteCount;
                                break;
                        }
                    }
                    // Recovers the mask and REV flag from the stored filter text, or a full mask
                    // for the width when the text is neither XB nor REV.
                    detectFilterFormulaOptions(filterToUse, byteCountForFilterFormula, out mask, out flagREV);

                    int realfilterNByte = byteCountForFilterFormula;
                    if (isBinFilter)
                    {
                        // Bin filters are formatted as two bytes even though the mask was detected
                        // with the item's width.
                        realfilterNByte = 2;
                    }
                                                            
                    if (isReadFormula)
                    {
                        destination = getStringReadFilter(realfilterNByte, mask, isComplemented, flagREV);
                    }
                    else
                    {
                        destination = getStringWriteFilter(realfilterNByte, mask, isComplemented, flagREV);
                    }
                }
                return destination;
            }

            /// <param name="p0435Version">The P0435 version of excel file the value was obtained from</param>
            public static string GetGenericFormulaProtectionV4(string filterToUse, string micronetReadType, int byteCount, bool isReadFormula, bool ignoreREV)
            {
                return GetGenericFormulaV4(filterToUse, micronetReadType, byteCount, false, isReadFormula, ignoreREV);
            }

            /// <param name="p0435Version">The P0435 version of excel file the value was obtained from</param>
            public static string GetGenericFormulaV4(
                string filterToUse, string micronetReadType,
                int byteCount, bool isComplemented, bool isReadFormula, bool ignoreREV)
            {
                // Same width rule as GetGenericFormulaV3 without the protection and bin-filter
                // cases; protections arrive here through GetGenericFormulaProtectionV4 with
                // complement off.
                string destination = null;
                if (filterToUse != null && (!filterToUse.Trim().Equals("")))
                {
                    ushort mask;
                    int byteCountForFilterFormula;
                    bool flagREV;

                    switch (micronetReadType)
                    {
                        case "L":
                        case "M":
                        case "D":
                            byteCountForFilterFormula = 2;
                            break;
                        case "F":
                        case "":
                            byteCountForFilterFormula = byteCount;
                            break;
                        default:
                            byteCountForFilterFormula = byteCount;
                            break;
                    }

                    detectFilterFormulaOptions(filterToUse, byteCountForFilterFormula, out mask, out flagREV);
                    if (ignoreREV)
                    {
                        // ignoreREV drops the byte swap while keeping the detected mask.
                        flagREV = false;
                    }
                    if (isReadFormula)
                    {
                        destination = getStringReadFilter(byteCountForFilterFormula, mask, isComplemented, flagREV);
                    }
                    else
                    {
                        destination = getStringWriteFilter(byteCountForFilterFormula, mask, isComplemented, flagREV);
                    }
                }
                return destination;
            }

            /// <param name="p0435Version">The P0435 version of excel file the value was obtained from</param>
            public static string GetModbusFormulaV3(string modbusAddress, string modbusBitSize, bool isComplemented, bool isReadFormula)
            {
                string destination = null;

                // The address is "register,bitPosition": "40,4" with bit size "3" gives position 4
                // and mask 0x0070. Without a position the mask starts at bit 0, and a blank bit
                // size means 16 bits, a full-word mask whose read formula is null or SE(X).
                string[] args = modbusAddress.Split(',');
                short position;
                if (args.Length > 1)
                {
                    // short.Parse throws FormatException for a non-numeric position.
                    position = short.Parse(args[1]);
                }
                else
                {
                    position = 0;
                }
                short bitSize;
                if (modbusBitSize != null && (!modbusBitSize.Equals("")))
                {
                    bitSize = short.Parse(modbusBitSize);
                }
                else
                {
                    bitSize = 16;
                }
                ushort mask = getMask(position, bitSize);

                if (isReadFormula)
                {
                    // Modbus values here are 16-bit, so the width is fixed at two bytes and REV is
                    // not applied.
                    destination = getStringReadFilter(2, mask, isComplemented, false);
                }
                else
                {
                    destination = getStringWriteFilter(2, mask, isComplemented, false);
                }
                return destination;
            }

            private static void detectFilterFormulaOptions(string filter, int byteCount, out ushort mask, out bool isREV)
            {
                isREV = false;
                string args = filter;
                // "XB(X&HFF00)" drops six characters and the closing parenthesis, leaving "FF00".
                if (args.StartsWith("XB"))
                {
                    args = args.Substring(6);
                    args = args.Remove(args.Length - 1);
                    mask = Convert.ToUInt16(args, 16);
                }
                else if (filter.StartsWith("REV"))
                {
                    // "REV(XB(X&HFF00))" takes the four characters after "REV(XB(X&H", i.e.
                    // "FF00".
                    isREV = true;
                    args = args.Substring(10, 4);
                    mask = Convert.ToUInt16(args, 16);
                }
                else
                {
                    // Any other filter text means the whole width: 0x00FF for one byte, 0xFFFF
                    // otherwise.
                    if (byteCount == 1)
                    {
                        mask = 0x00FF;
                    }
                    else
                    {
                        mask = 0xFFFF;
                    }
                }
            }

            /// <summary>
            /// Builds the read formula from X, the raw value: the mask selects the bits and RS
            /// shifts them down to bit 0. For mask 0x0F00 on two bytes, start is 8 and length 4,
            /// giving "RS((X&amp;H0F00);8;0)", wrapped as "SEB(...)" when complemented since the
            /// length is at most 8.
            /// </summary>
            private static string getStringReadFilter(int nByte, ushort mask, bool isComplemented, bool flagREV)
            {
                string destination = null;
                string finalMaskHaxLabel;

                //ottimizzazione maschere max value
                int maskStart = -1;
                int maskLength = 0;
                getMaskStartAndLength(mask, out maskStart, out maskLength);

                if (!flagREV)
                {
                    // A mask covering the whole width needs no masking: the result is null, or
                    // SE(X) or SEB(X) when complemented.
                    if ((nByte == 1 && maskLength == 8) || (nByte == 2 && maskLength == 16)) 
                    {
                        //maschera esatta nessuna maschera da fare!
                        destination = wrapFormulaWithSE(null, isComplemented, maskLength);                        
                        return destination;
                    }
                }

                ushort negMask = mask;
                ushort negNoMask = (ushort)(~mask & 0xFFFF);
                ushort maskUsed = (ushort)((mask >> 16 - (maskStart + maskLength)) & 0xFFFF); 

                if (!flagREV)
                {
                    if (nByte == 1)
                    {
                        // One-byte values print the mask as two hex digits, e.g. 0x00F0 as "F0".
                        finalMaskHaxLabel = negMask.ToString("X2");
                    }
                    else
                    {
                        finalMaskHaxLabel = negMask.ToString("X4");
                    }
                    destination = "(X&H" + finalMaskHaxLabel + ")";

                    // offset
                    if (maskStart > 0) {
                        destination = "RS(" + destination + ";" + maskStart + ";0)";
                    }
                }
                else
                {
                    //non si verifica mai in questi parametri
                    if (maskLength == 16)
                    {
                        // REV swaps the two bytes of X; a full 16-bit mask needs only the swap,
                        // while a narrower mask is applied after it.
                        destination = "RS(X&HFF00;8;0)|LS(X&H00FF;8;0)";
                    }
                    else
                    {
                        finalMaskHaxLabel = negMask.ToString("X4");
                        destination = "(RS(X&HFF00;8;0)|LS(X&H00FF;8;0))&(H" + finalMaskHaxLabel + ")";
                    }
                }
                destination = wrapFormulaWithSE(destination, isComplemented, maskLength);                
                return destination;
            }

            /// <summary>
            /// Builds the write formula that merges a new value Y into the old value X. For mask
            /// 0x0F00 on two bytes the kept bits are 0xF0FF, and Y is limited to 0x000F and shifted
            /// left 8, giving "(X&amp;HF0FF)|(LS((Y&amp;H000F);8;0))". Write formulas carry no
            /// sign-extension wrapper; isComplemented does not affect them.
            /// </summary>
            private static string getStringWriteFilter(int nByte, ushort mask, bool isComplemented, bool flagREV)
            {
                string destination = null;
                string negMaskHaxLabel;
                string negNoMaskHaxLabel;
                string hexOffsetString;
                
                //ottimizzazione maschere max value
                int maskStart = -1;
                int maskLength = 0;
                getMaskStartAndLength(mask, out maskStart, out maskLength);

                if (!flagREV)
                {
                    // A mask covering the whole width replaces X entirely, so no write formula is
                    // needed and null is returned.
                    if ((nByte == 1 && maskLength == 8) || (nByte == 2 && maskLength == 16)) 
                    {
                        //maschera esatta nessuna maschera da fare!
                        destination = null;                        
                        return destination;
                    }
                }

                ushort negMask = mask;
                ushort negNoMask = (ushort)(~mask & 0xFFFF);
                // The mask shifted down to bit 0, e.g. 0x0F00 >> 8 gives 0x000F, limits Y before
                // it is shifted back into place.
                ushort maskUsed = (ushort)((mask >> maskStart) & 0xFFFF); 

                if (!flagREV)
                {
                    if (nByte == 1)
                    {
                        negMaskHaxLabel = negMask.ToString("X2");
                        negNoMaskHaxLabel = negNoMask.ToString("X2");
                        hexOffsetString = maskUsed.ToString("X2");
                    }
                    else
                    {
                        negMaskHaxLabel = negMask.ToString("X4");
                        negNoMaskHaxLabel = negNoMask.ToString("X4");
                        hexOffsetString = maskUsed.ToString("X4");
                    }
                    destination = "(Y&H" + hexOffsetString + ")";

                    if (maskStart > 0)
                    {
                        destination = "LS(" + destination + ";" + maskStart + ";0)";
                    }

                    destination = "(X&H" + negNoMaskHaxLabel + ")|(" + destination + ")";
                }
                else
                {
                    if (maskLength == 16)
                    {
                        destination = "RS(Y&HFF00;8;0)|LS(Y&H00FF;8;0)"; //used for different masks
                    }
                    else
                    {
                        // Swapping the two array elements swaps the high and low bytes of the
                        // kept-bits mask on either endianness, e.g. 0xFF0F becomes 0x0FFF,
                        // matching the byte-swapped layout that REV writes.
                        byte[] bytes = BitConverter.GetBytes(negNoMask);   // Converting to byte[]
                        byte Val = bytes[0];
                        bytes[0] = bytes[1];
                        bytes[1] = Val;
                        negNoMask = BitConverter.ToUInt16(bytes, 0);    // Converting byte[] to u16
                        negNoMaskHaxLabel = negNoMask.ToString("X4");

                        negMaskHaxLabel = negMask.ToString("X4");
                        destination = "(X&" + negNoMaskHaxLabel + ")|(RS(Y&" + negMaskHaxLabel + ";8;0)|LS(Y&" + negMaskHaxLabel + ";8;0))";
                    }
                }
                return destination;
            }
            /// <summary>
            /// With complement set, widths up to 8 bits use SEB and wider ones SE, wrapping the
            /// formula, or bare X when there is none; without complement the input, possibly null,
            /// is returned.
            /// </summary>
            private static string wrapFormulaWithSE(string formula, bool complemented, int maskLength)
            {
                string destination = formula;

                if (complemented)
                {
                    if (maskLength <= 8)
                    {
                        if (formula != "" && formula != null)
                        {
                            destination = "SEB(" + formula + ")";
                        }
                        else
                        {
                            destination = "SEB(X)";
                        }
                    }
                    else if (maskLength > 8)
                    {
                        if (formula != "" && formula != null)
                        {
                            destination = "SE(" + formula + ")";
                        }
                        else
                        {
                            destination = "SE(X)";
                        }
                    }
                }
                return destination;
            }

            /// <summary>
            /// Counts the set bits and records the position of the lowest one, scanning the
            /// 16-digit binary text from the right: 0x0F00 gives start 8 and length 4. The length
            /// counts bits, not their span, so 0x0101 gives start 0 and length 2; a zero mask
            /// leaves start -1 and length 0.
            /// </summary>
            private static void getMaskStartAndLength(ushort mask, out int maskStart, out int maskLength)
            {
                maskLength = 0;
                maskStart = -1;
                string maskLabel = System.Convert.ToString(mask, 2);
                maskLabel = maskLabel.PadLeft(16, '0');
                char[] maskLabelCharArray = maskLabel.ToCharArray();
                for (int i = maskLabelCharArray.Length - 1; i >= 0; i--)
                {
                    if (maskLabelCharArray[i] == '1')
                    {
                        maskLength++;
                        if (maskStart == -1) {
                            maskStart = maskLabelCharArray.Length - 1 - i;
                        }
                    }
                }

            }

            /// <summary>
            /// Inverse of getMaskStartAndLength for contiguous masks: start 4 and length 3 give
            /// "111", padded right to "1110000" and left to sixteen digits, i.e. 0x0070.
            /// </summary>
            private static ushort getMask(int maskStart, int maskLength)
            {
                ushort mask;
                string maskLabel = new string('1', maskLength);
                maskLabel = maskLabel.PadRight(maskLength + maskStart, '0');
                maskLabel = maskLabel.PadLeft(16, '0');
                mask = System.Convert.ToUInt16(maskLabel, 2);
                return mask;
            }

            /// <summary>
            /// Null parts append nothing, so a missing address gives "L;;2".
            /// </summary>
            public static string GetReference(string readType, string address, int byteCountOrSubAddress)
            {
                string destination = null;

                System.Text.StringBuilder destinationBuffer = new System.Text.StringBuilder();
                destinationBuffer.Append(readType);
                destinationBuffer.Append(';');
                destinationBuffer.Append(address);
                destinationBuffer.Append(';');
                destinationBuffer.Append(byteCountOrSubAddress);
                destination = destinationBuffer.ToString();
                return destination;
            }

            /// <summary>
            /// Converts the decimal register before any comma to four hex digits, with the fixed
            /// command P and size 2: "40,2" gives "P;H0028;2". A null or blank address returns
            /// null; a value that is not a number from 0 to 65535 shows a message box and returns
            /// null.
            /// </summary>
            public static string GetResourceModbusReference(string modbusAddress)
            {
                string destination = null;
                if (modbusAddress != null && !modbusAddress.Trim().Equals(""))
                {
                    System.Text.StringBuilder destinationBuffer = new System.Text.StringBuilder();
                    destinationBuffer.Append("P");
                    destinationBuffer.Append(';');

                    string[] args = modbusAddress.Split(new char[] { ',' });
                    if (args.Length == 0)
                        return null;

                    try
                    {
                        ushort bitmask = ushort.Parse(args[0]);
                        string hexString = bitmask.ToString("X4");
                        hexString = hexString.PadLeft(4, '0');                        
                        destinationBuffer.Append('H');
                        destinationBuffer.Append(hexString);
                        destinationBuffer.Append(";2");
                    }
                    catch(Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(string.Format("Exception: {0} - {1} - VALUE: {2}", ex.Message,  ex.StackTrace, args[0]), string.Format("Ixvoto Device Manager  - {0}" , System.Reflection.MethodBase.GetCurrentMethod().Name),
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        return null;
                    }

                    destination = destinationBuffer.ToString();
                }

                return destination;
            }

            /// <summary>
            /// Same conversion with a caller-supplied command and size: ("40", "P", "2") gives
            /// "P;H0028;2".
            /// </summary>
            public static string GetParameterModbusReference(string modbusAddress, string command, string size)
            {
                string destination = null;
                if (modbusAddress != null && !modbusAddress.Trim().Equals(""))
                {
                    System.Text.StringBuilder destinationBuffer = new System.Text.StringBuilder();
                    destinationBuffer.Append(command);
                    destinationBuffer.Append(';');

                    string[] args = modbusAddress.Split(new char[] { ',' });
                    if (args.Length == 0)
                        return null;

                    try
                    {
                        ushort bitmask = ushort.Parse(args[0]);
                        string hexString = bitmask.ToString("X4");
                        hexString = hexString.PadLeft(4, '0');                        
                        destinationBuffer.Append('H');
                        destinationBuffer.Append(hexString);
                        destinationBuffer.Append(";"+size);
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(string.Format("Exception: {0} - {1} - VALUE: {2}", ex.Message, ex.StackTrace, args[0]), string.Format("Ixvoto Device Manager  - {0}", System.Reflection.MethodBase.GetCurrentMethod().Name),
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        return null;
                    }

                    destination = destinationBuffer.ToString();
                }

                return destination;
            }
        }
        #endregion

        #region ParameterDefault
        /// <summary>
        /// This bean contains all data needed by PM about ParameterDefault class
        /// </summary>
        public class ParameterDefault
        {
            /// <summary>
            /// One model's default for one parameter, as read from a ParamsDefaults row and model
            /// column.
            /// </summary>
            private int _index = 0;
            private string _label = null;
            private string _defaultValue;
            /// <summary>
            /// Read from the column to the right of the model's default column.
            /// </summary>
            private bool _customModel = false;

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
        #endregion

        #region EXCEL HELPER

		/// <summary>Convenience class to read properly excel cells.</summary>
        private class ExcelHelper
        {
            /// <summary>
            /// TypeGuessRows tells the Jet Excel driver how many rows to sample when guessing a
            /// column's type; 0 makes it sample far more than the default of 8.
            /// </summary>
            private const string EXCEL_REGISTRY_KEY = @"HKEY_LOCAL_MACHINE\Software\Microsoft\Jet\4.0\Engines\Excel";
            private const string EXCEL_REGISTRY_ENTRY = "TypeGuessRows";
            /// <summary>
            /// Static, so it holds the value saved by the most recent SetRegistry call and is
            /// shared by every scan in the process.
            /// </summary>
            private static int _originalRegistryValue;

            
            public static void SetRegistry()
            {
                // Reads the current value (8 when the value is absent), writes 0 and reads it
                // back; a value other than 0 afterwards raises RegistryWriteFailureException. The
                // key lies under HKEY_LOCAL_MACHINE, so writing it needs rights to that hive.
                _originalRegistryValue = (int) Registry.GetValue(EXCEL_REGISTRY_KEY, EXCEL_REGISTRY_ENTRY, 8);
                Registry.SetValue(EXCEL_REGISTRY_KEY, EXCEL_REGISTRY_ENTRY, 0);

                int currentRegistryValue = (int)Registry.GetValue(EXCEL_REGISTRY_KEY, EXCEL_REGISTRY_ENTRY, 8);

                if (currentRegistryValue != 0)
                {
                    throw new RegistryWriteFailureException();
                }
            }

            public static void RestoreRegistry()
            {
                // Writes back the value saved by SetRegistry.
                Registry.SetValue(EXCEL_REGISTRY_KEY, EXCEL_REGISTRY_ENTRY, _originalRegistryValue);
            }


            /// <summary>
            /// Null for a blank cell. A numeric cell becomes double.ToString() in the current
            /// culture, so 12.5 may read "12,5" under a comma-decimal culture; a text cell is
            /// upper-cased and trimmed.
            /// </summary>
            public static string ReadStringAsNumber(OleDbDataReader dataReader, int columnIndex)
            {
                string returnValue = null;
                if (!dataReader.IsDBNull(columnIndex))
                {
                    if (dataReader.GetValue(columnIndex) is double)
                    {
                        returnValue = dataReader.GetDouble(columnIndex).ToString();
                    }
                    else
                    {
                        string strVal = dataReader.GetString(columnIndex);
                        strVal = strVal.ToUpper();
                        strVal = strVal.Trim();
                        returnValue = strVal;
                    }
                }
                return returnValue;
            }

            /// <summary>
            /// Text is trimmed and parsed as an integer: blank text gives the default and "12.5"
            /// throws FormatException. A numeric cell is truncated, so 12.9 gives 12.
            /// </summary>
            public static int ReadNumberAsString(OleDbDataReader dataReader, int columnIndex, int defaultValue)
            {
                int returnValue = defaultValue;
                if (!dataReader.IsDBNull(columnIndex))
                {
                    if (dataReader.GetValue(columnIndex) is String)
                    {
                        string strValue = dataReader.GetString(columnIndex);
                        strValue = strValue.Trim();
                        if (!string.IsNullOrEmpty(strValue))
                        {
                            returnValue = int.Parse(strValue);
                        }
                        else
                        {
                            returnValue = defaultValue;
                        }
                    }
                    else
                    {
                        returnValue = (int)dataReader.GetDouble(columnIndex);
                    }
                }
                return returnValue;
            }

            /// <summary>
            /// TRUE, YES, VERO, SI, Y and S, in any case and trimmed, give true; a Boolean cell
            /// prints as True and also counts, while "1" gives false.
            /// </summary>
            public static Boolean ReadBoolean(OleDbDataReader dataReader, int columnIndex)
            {
                Boolean returnValue = false;
                if (!dataReader.IsDBNull(columnIndex))
                {
                    string columnValue = dataReader.GetValue(columnIndex).ToString();
                    columnValue = columnValue.ToUpper().Trim();

                    if (columnValue == "TRUE" || columnValue == "YES" || columnValue == "VERO" || columnValue == "SI"|| columnValue == "Y" || columnValue == "S")
                    {
                        returnValue = true;
                    }
                    else
                    {
                        returnValue = false;
                    }
                }
                return returnValue;
            }

            /// <summary>
            /// Null for a blank cell; otherwise the value's text, optionally upper-cased, then
            /// trimmed, so a numeric 12 gives "12".
            /// </summary>
            public static string ReadString(OleDbDataReader dataReader, int columnIndex, Boolean upperCase)
            {
                string returnValue = null;
                if (!dataReader.IsDBNull(columnIndex))
                {
                    returnValue = dataReader.GetValue(columnIndex).ToString();
                    if (upperCase)
                    {
                        returnValue = returnValue.ToUpper();
                    }
                    returnValue = returnValue.Trim();
                }
                return returnValue;
            }

            /// <summary>
            /// A blank or whitespace cell gives the default, e.g. an empty unit cell yields "num".
            /// </summary>
            public static string ReadString(OleDbDataReader dataReader, int columnIndex, Boolean upperCase, string defaultValue)
            {
                string returnValue = null;
                string currentValue = ReadString(dataReader, columnIndex, upperCase);
                if (currentValue == null || currentValue.Trim()=="")
                {
                    returnValue = defaultValue;
                }
                else
                {
                    returnValue = currentValue;
                }
                return returnValue;
            }

            /// <summary>
            /// The by-name overloads resolve the header with GetOrdinal, which throws
            /// IndexOutOfRangeException when the header is missing, then delegate to the
            /// by-position readers.
            /// </summary>
            public static string ReadString(OleDbDataReader dataReader, string columnName, Boolean upperCase)
            {
                string returnValue = null;
                int columnIndex = dataReader.GetOrdinal(columnName);
                returnValue = ReadString(dataReader, columnIndex, upperCase);      
                return returnValue;
            }

            public static string ReadString(OleDbDataReader dataReader, string columnName, Boolean upperCase, string defaultValue)
            {
                string returnValue = null;
                int columnIndex = dataReader.GetOrdinal(columnName);
                returnValue = ReadString(dataReader, columnIndex, upperCase, defaultValue);
                return returnValue;
            }

            public static int ReadNumberAsString(OleDbDataReader dataReader, string columnName, int defaultValue)
            {
                int returnValue = defaultValue;
                int columnIndex = dataReader.GetOrdinal(columnName);
                returnValue = ReadNumberAsString(dataReader, columnIndex, defaultValue);
                return returnValue;
            }


            public static string ReadStringAsNumber(OleDbDataReader dataReader, string columnName)
            {
                string returnValue = null;
                int columnIndex = dataReader.GetOrdinal(columnName);
                returnValue = ReadStringAsNumber(dataReader, columnIndex);
                return returnValue;
            }


            public static Boolean ReadBoolean(OleDbDataReader dataReader, string columnName)
            {
                Boolean returnValue = false;
                int columnIndex = dataReader.GetOrdinal(columnName);
                returnValue = ReadBoolean(dataReader, columnIndex);
                return returnValue;
            }

            public static Boolean IsDBNull(OleDbDataReader dataReader, string columnName)
            {
                bool returnValue = false;
                int columnIndex = dataReader.GetOrdinal(columnName);
                returnValue = dataReader.IsDBNull(columnIndex);
                return returnValue;
            }
        }
        #endregion

        #region Object Legenda
        /// <summary>
        /// This object contains all data needed by PM about Legenda class
        /// </summary>
        internal class Legenda
        {
            /// <summary>
            /// Key texts are upper case because processLegendaTableRowV4 upper-cases the cell
            /// before comparing.
            /// </summary>
            public const string KEY_NAME_DEVICE_BUFFER_RX = "DEVICE BUFFER RX (BYTES)";
            public const string KEY_NAME_DEVICE_BUFFER_TX = "DEVICE BUFFER TX (BYTES)";

            public const string KEY_NAME_MFK_MAP_STOP_INDEX = "MAP STOP INDEX";
            public const string KEY_NAME_MFK_DRIVER_VERSION = "DRIVER VERSION";
            public const string KEY_NAME_MFK_PARAMETER_BASE_ADDRESS_MICRONET = "PARAMETERS BASE ADDRESS MICRONET";
            public const string KEY_NAME_MFK_PARAMETER_BASE_ADDRESS_MODBUS = "PARAMETERS BASE ADDRESS MODBUS";
            
            public const string KEY_NAME_ALARM_START_ADDRESS_MICRONET = "ALARM START ADDRESS MICRONET";
            public const string KEY_NAME_ALARM_START_ADDRESS_MODBUS = "ALARM START ADDRESS MODBUS";
            public const string KEY_NAME_ALARM_COUNTER_ADDRESS_MICRONET = "ALARM COUNTER ADDRESS MICRONET";
            public const string KEY_NAME_ALARM_COUNTER_ADDRESS_MODBUS = "ALARM COUNTER ADDRESS MODBUS";
            public const string KEY_NAME_ALARM_MAX_NUMBER = "ALARM MAX NUMBER";

            public const string KEY_NAME_BOOTLOADER_ICF = "ICF";
            public const string KEY_NAME_BOOTLOADER_ENCRYPTION = "ENCRYPTION";
            public const string KEY_NAME_BOOTLOADER_DRIVER = "DRIVER";
            public const string KEY_NAME_BOOTLOADER_PROCESSOR_TYPE = "PROCESSOR TYPE";
            public const string KEY_NAME_BOOTLOADER_SIZE = "BOOTLOADER SIZE";
            public const string KEY_NAME_BOOTLOADER_EXTENDED_AREA_ENABLED = "APPLICATION EXTENDED AREA ENABLED";
            public const string KEY_NAME_BOOTLOADER_EXTENDED_START_ADDRESS = "EXTENDED AREA START ADDRESS";

            public const string KEY_NAME_EQUIVALENT_PARAMETERS_AREA = "EQUIVALENT PARAMETERS AREA";
            public const string KEY_NAME_EQUIVALENT_PARAMETERS_INDEX = "EQUIVALENT PARAMETERS INDEX";

            public const string KEY_NAME_COLD_PARAMETERS_AREA = "COLD PARAMETERS AREA";
            public const string KEY_NAME_COLD_PARAMETERS_INDEX = "COLD PARAMETERS INDEX";

            public const string KEY_NAME_MODBUS_PROTOCOL = "MODBUS PROTOCOL";
            public const string KEY_NAME_MODBUS_STANDARD_WORD_MIN = "MODBUS STANDARD WORD MIN";
            public const string KEY_NAME_MODBUS_STANDARD_WORD_MAX = "MODBUS STANDARD WORD MAX";
            
            /// <summary>
            /// Defaults used both when a Legenda value cell is blank and for files whose Legenda
            /// sheet is not read.
            /// </summary>
            public const int DEFAULT_MODBUS_STANDARD_DEVICE_BUFFER_RX = 20;
            public const int DEFAULT_MODBUS_STANDARD_DEVICE_BUFFER_TX = 20;

            public const int DEFAULT_MFK_MAP_STOP_INDEX = 1024;
            public const int DEFAULT_MFK_DRIVER_VERSION = 0;
            public const int DEFAULT_MFK_PARAMETER_BASE_ADDRESS_MICRONET = 0;
            public const int DEFAULT_MFK_PARAMETER_BASE_ADDRESS_MODBUS = 0;

            public const int DEFAULT_ALARM_START_ADDRESS_MICRONET = 0;
            public const int DEFAULT_ALARM_START_ADDRESS_MODBUS = 0;
            public const int DEFAULT_ALARM_COUNTER_ADDRESS_MICRONET = 0;
            public const int DEFAULT_ALARM_COUNTER_ADDRESS_MODBUS = 0;
            public const int DEFAULT_ALARM_MAX_NUMBER = 0;

            public const int DEFAULT_BOOTLOADER_ICF = 0;
            public const int DEFAULT_BOOTLOADER_ENCRYPTION = 0;
            public const int DEFAULT_BOOTLOADER_DRIVER = 0;
            public const string DEFAULT_BOOTLOADER_PROCESSOR_TYPE = "ATMEL";
            public const string DEFAULT_BOOTLOADER_SIZE = "2KB";
            public const string DEFAULT_BOOTLOADER_EXTENDED_AREA_ENABLED = "Non Selezionato";
            public const int DEFAULT_BOOTLOADER_EXTENDED_AREA_START_ADDRESS = 0;

            public const int DEFAULT_EQUIVALENT_PARAMETER_AREA = 0;
            public const int DEFAULT_EQUIVALENT_PARAMETER_INDEX = 0;

            public const int DEFAULT_COLD_PARAMETER_AREA = 0;
            public const int DEFAULT_COLD_PARAMETER_INDEX = 0;

            public const  string DEFAULT_MODBUS_PROTOCOL = "Standard";
            public const int DEFAULT_MODBUS_STANDARD_WORD_MIN = 0;
            public const int DEFAULT_MODBUS_STANDARD_WORD_MAX = 65535;

            // Modbus Standard
            private int _modbusStandardDeviceBufferRX = DEFAULT_MODBUS_STANDARD_DEVICE_BUFFER_RX;
            private int _modbusStandardDeviceBufferTX = DEFAULT_MODBUS_STANDARD_DEVICE_BUFFER_TX;

            // MFK
            private int _mfkMapStopIndex = DEFAULT_MFK_MAP_STOP_INDEX;
            private int _mfkDriverVersion = DEFAULT_MFK_DRIVER_VERSION;
            private int _mfkParameterBaseAddressMicronet = DEFAULT_MFK_PARAMETER_BASE_ADDRESS_MICRONET;
            private int _mfkParameterBaseAddressModbus = DEFAULT_MFK_PARAMETER_BASE_ADDRESS_MODBUS;

            // Alarm
            private int _alarmStartAdressMicronet = DEFAULT_ALARM_START_ADDRESS_MICRONET;
            private int _alarmStartAdressModbus = DEFAULT_ALARM_START_ADDRESS_MODBUS;
            private int _alarmCounterAddressMicronet = DEFAULT_ALARM_COUNTER_ADDRESS_MICRONET;
            private int _alarmCounterAddressModbus = DEFAULT_ALARM_COUNTER_ADDRESS_MODBUS;
            private int _alarmMaxNumber = DEFAULT_ALARM_MAX_NUMBER;

            // Bootloader
            private int _bootloaderICF = DEFAULT_BOOTLOADER_ICF;
            private int _bootloaderEncryption = DEFAULT_BOOTLOADER_ENCRYPTION;
            private int _bootloaderDriver = DEFAULT_BOOTLOADER_DRIVER;
            private string _bootloaderProcessorType = DEFAULT_BOOTLOADER_PROCESSOR_TYPE;
            private string _bootloaderSize = DEFAULT_BOOTLOADER_SIZE;
            private string _bootloaderExtendedAreaEnabled = DEFAULT_BOOTLOADER_EXTENDED_AREA_ENABLED;
            private int _bootloaderExtendedAreaStartAddress = DEFAULT_BOOTLOADER_EXTENDED_AREA_START_ADDRESS;

            // Equivalent
            private int _equivalentParameterArea = DEFAULT_EQUIVALENT_PARAMETER_AREA;
            private int _equivalentParameterIndex = DEFAULT_EQUIVALENT_PARAMETER_INDEX;

            // Cold
            private int _coldParameterArea = DEFAULT_COLD_PARAMETER_AREA;
            private int _coldParameterIndex = DEFAULT_COLD_PARAMETER_INDEX;

            // Modbus Standard
            private string _modbusProtocol = DEFAULT_MODBUS_PROTOCOL;
            private int _modbusProtocolStandardWordMin = DEFAULT_MODBUS_STANDARD_WORD_MIN;
            private int _modbusProtocolStandardWordMax = DEFAULT_MODBUS_STANDARD_WORD_MAX;

            // Modbus Standard
            public int ModbusStandardDeviceBufferRX
            {
                get
                {
                    return _modbusStandardDeviceBufferRX;
                }
                set
                {
                    _modbusStandardDeviceBufferRX = value;
                }
            }

            public int ModbusStandardDeviceBufferTX
            {
                get
                {
                    return _modbusStandardDeviceBufferTX;
                }
                set
                {
                    _modbusStandardDeviceBufferTX = value;
                }
            }

            // MFK
            public int MfkMapStopIndex
            {
                get
                {
                    return _mfkMapStopIndex;
                }
                set
                {
                    _mfkMapStopIndex = value;
                }
            }

            public int MfkDriverVersion
            {
                get
                {
                    return _mfkDriverVersion;
                }
                set
                {
                    _mfkDriverVersion = value;
                }
            }

            public int MfkParameterBaseAddressMicronet
            {
                get
                {
                    return _mfkParameterBaseAddressMicronet;
                }
                set
                {
                    _mfkParameterBaseAddressMicronet = value;
                }
            }

            public int MfkParameterBaseAddressModbus
            {
                get
                {
                    return _mfkParameterBaseAddressModbus;
                }
                set
                {
                    _mfkParameterBaseAddressModbus = value;
                }
            }

            // Alarm
            public int AlarmStartAdressMicronet
            {
                get
                {
                    return _alarmStartAdressMicronet;
                }
                set
                {
                    _alarmStartAdressMicronet = value;
                }
            }

            public int AlarmStartAdressModbus
            {
                get
                {
                    return _alarmStartAdressModbus;
                }
                set
                {
                    _alarmStartAdressModbus = value;
                }
            }

            public int AlarmCounterAddressMicronet
            {
                get
                {
                    return _alarmCounterAddressMicronet;
                }
                set
                {
                    _alarmCounterAddressMicronet = value;
                }
            }

            public int AlarmCounterAddressModbus
            {
                get
                {
                    return _alarmCounterAddressModbus;
                }
                set
                {
                    _alarmCounterAddressModbus = value;
                }
            }

            public int AlarmMaxNumber
            {
                get
                {
                    return _alarmMaxNumber;
                }
                set
                {
                    _alarmMaxNumber = value;
                }
            }
            
            // Bootloader
            public int BootloaderICF
            {
                get
                {
                    return _bootloaderICF;
                }
                set
                {
                    _bootloaderICF = value;
                }
            }

            public int BootloaderEncryption
            {
                get
                {
                    return _bootloaderEncryption;
                }
                set
                {
                    _bootloaderEncryption = value;
                }
            }

            public int BootloaderDriver
            {
                get
                {
                    return _bootloaderDriver;
                }
                set
                {
                    _bootloaderDriver = value;
                }
            }

            public string BootloaderProcessorType
            {
                get
                {
                    return _bootloaderProcessorType;
                }
                set
                {
                    _bootloaderProcessorType = value;
                }
            }

            public string BootloaderSize
            {
                get
                {
                    return _bootloaderSize;
                }
                set
                {
                    _bootloaderSize = value;
                }
            }
            public string BootloaderExtendedAreaEnabled
            {
                get
                {
                    return _bootloaderExtendedAreaEnabled;
                }
                set
                {
                    _bootloaderExtendedAreaEnabled = value;
                }
            }
            public int BootloaderExtendedAreaStartAddress
            {
                get
                {
                    return _bootloaderExtendedAreaStartAddress;
                }
                set
                {
                    _bootloaderExtendedAreaStartAddress = value;
                }
            }
            
            // Equivalent
            public int EquivalentParameterArea
            {
                get
                {
                    return _equivalentParameterArea;
                }
                set
                {
                    _equivalentParameterArea = value;
                }
            }

            public int EquivalentParameterIndex
            {
                get
                {
                    return _equivalentParameterIndex;
                }
                set
                {
                    _equivalentParameterIndex = value;
                }
            }
            
            // Cold
            public int ColdParameterArea
            {
                get
                {
                    return _coldParameterArea;
                }
                set
                {
                    _coldParameterArea = value;
                }
            }

            public int ColdParameterIndex
            {
                get
                {
                    return _coldParameterIndex;
                }
                set
                {
                    _coldParameterIndex = value;
                }
            }

            // ModbusStandard
            public string ModbusProtocol
            {
                get
                {
                    return _modbusProtocol;
                }
                set
                {
                    _modbusProtocol = value;
                }
            }

            public int ModbusProtocolStandardWordMin
            {
                get
                {
                    return _modbusProtocolStandardWordMin;
                }
                set
                {
                    _modbusProtocolStandardWordMin = value;
                }
            }

            public int ModbusProtocolStandardWordMax
            {
                get
                {
                    return _modbusProtocolStandardWordMax;
                }
                set
                {
                    _modbusProtocolStandardWordMax = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// Signature of ExcelProcessingProgress: a stage message and an overall percent from 5 to
        /// 75.
        /// </summary>
        public delegate void ExcelProcessingProgressEventHandler(string currentActivityDescription, int percent);

    }
}
