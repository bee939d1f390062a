/*
 * Loads application settings from a DeviceManager.cfg INI-style file in a given folder, keeps
 * every value as text, and writes the whole file back on demand. The constructor builds the file
 * path and calls scanCfgFile. scanCfgFile reads each value through getIniValueOrDefault and falls
 * back to the constant defaults when a value, a section or the whole file is missing. LanguageMap
 * entries pass through normalizeLanguageMapIniSection so that culture codes are stored in .NET's
 * canonical form. Settable properties update their field and then call Save, which rebuilds every
 * section from the current fields and overwrites the file. Read-only properties expose the loaded
 * values, and some of them parse the text to int or bool.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.IO;
using System.Globalization;

namespace Ixvoto.DeviceManager.Persistence
{
    /// <summary>
    /// Classe prototipo
    /// </summary>
    public class CFG
    {
        #region Parametri di configurazione

        /// <summary>
        /// File name appended to the folder passed to the constructor.
        /// </summary>
        private const string CFG_FILE_NAME = "DeviceManager.cfg";

        /// <summary>
        /// Section names of the file. Each is used both when reading in scanCfgFile and when
        /// rebuilding the section in Save, so renaming one changes where both the read and the
        /// write look.
        /// </summary>
        private const string INI_KEY_NETWORK        = "Network";
        private const string INI_KEY_LOCALIZATION   = "Localization";
        private const string INI_KEY_LOG            = "Log";
        private const string INI_KEY_LANGUAGE_MAP   = "LanguageMap";
        private const string INI_KEY_P0435          = "P0435";
        private const string INI_KEY_HEX            = "HEX";
        private const string INI_KEY_GRAPH          = "Graph";
        private const string INI_KEY_DATFILES       = "DatFileEnabledModels";
        private const string INI_KEY_MODBUS_STANDARD= "ModbusStandard";
            
        /// <summary>
        /// Value names within the sections. DefaultSelected shares the LanguageMap section with the
        /// per-culture entries and is told apart from them only by this exact name.
        /// </summary>
        private const string INI_VALUE_NETWORK_PORT_NAME                = "PortName";
        private const string INI_VALUE_NETWORK_PORT_NAME_DIRECT_SERIAL  = "PortNameDirectSerial";
        private const string INI_VALUE_APPLICATION_LANGUAGE             = "ApplicationLanguage";
        private const string INI_VALUE_MODEL_DEFAULT_LANGUAGE           = "ModelDefaultLanguage";
        private const string INI_VALUE_NETWORK_PROTOCOL_TYPE            = "ProtocolType";
        private const string INI_VALUE_NETWORK_PARITY_TYPE              = "ParityType";
        private const string INI_VALUE_NETWORK_ADDRESS_DEVICE_MIN       = "NetworkAddressDeviceMin";
        private const string INI_VALUE_NETWORK_ADDRESS_DEVICE_MAX       = "NetworkAddressDeviceMax";
        private const string INI_VALUE_NETWORK_ADDRESS_FAMILY_MIN       = "NetworkAddressFamilyMin";
        private const string INI_VALUE_NETWORK_ADDRESS_FAMILY_MAX       = "NetworkAddressFamilyMax";
        private const string INI_VALUE_NETWORK_BAUD_RATES               = "BaudRates";
        private const string INI_VALUE_NETWORK_BAUD_RATE_MODEL          = "BaudRateModel";
        private const string INI_VALUE_NETWORK_DEVICE_BLOCK_SIZE_MAX    = "DeviceBlockSizeMax";
        private const string INI_VALUE_LOG_TIMESTAMP_FORMAT             = "LogTimestampFormat";
        private const string INI_VALUE_DEFAULT_LANGUAGE_SELECTED        = "DefaultSelected";
        private const string INI_VALUE_TABLE_PARAM_P0435_V3             = "TableParamV3";
        private const string INI_VALUE_TABLE_PARAM_P0435_V4             = "TableParamV4";
        private const string INI_VALUE_HEX_SIZE_LIMIT_KB                = "SizeLimitKB";
        private const string INI_VALUE_NETWORK_IGNORE_REV_INMODBUS      = "IgnoreRevInModbus";
        private const string INI_VALUE_GRAPH_X_AXIS_SECONDS             = "GraphXAxisSeconds";

        private const string INI_VALUE_DATFILE_MODELS                   = "DatFileModels";
        private const string INI_VALUE_MODBUS_STANDARD_MAX_NR_REGISTRI_READ   = "MaxRegistersRead";
        private const string INI_VALUE_MODBUS_STANDARD_MAX_NR_REGISTRI_WRITE  = "MaxRegistersWrite";

        /// <summary>
        /// Fallback text used when the file is missing or a value is absent. They are strings
        /// because every setting is held as text. The two Modbus register defaults are also parsed
        /// back to int by their getters when the stored text is not a number.
        /// </summary>
        private const string INI_DEFAULT_PORT_NAME                  = "COM2";
        private const string INI_DEFAULT_PORT_NAME_DIRECT_SERIAL    = "COM3";
        private const string INI_DEFAULT_APPLICATION_LANGUAGE       = "en-GB";
        private const string INI_DEFAULT_MODEL_DEFAULT_LANGUAGE     = "it-IT";
        private const string INI_DEFAULT_NETWORK_BAUD_RATE_MODEL    = "19200";
        private const string INI_DEFAULT_NETWORK_PROTOCOL_TYPE      = "Micronet";
        private const string INI_DEFAULT_PARITY_TYPE                = "Even";
        private const string INI_DEFAULT_NETWORK_ADDRESS_FAMILY_MIN = "0";
        private const string INI_DEFAULT_NETWORK_ADDRESS_FAMILY_MAX = "0";
        private const string INI_DEFAULT_NETWORK_ADDRESS_DEVICE_MIN = "0";
        private const string INI_DEFAULT_NETWORK_ADDRESS_DEVICE_MAX = "0";
        private const string INI_DEFAULT_NETWORK_BAUD_RATES         = "9600";
        private const string INI_DEFAULT_NETWORK_DEVICE_BLOCK_SIZE_MAX = "8";
        private const string INI_DEFAULT_LOG_TIMESTAMP_FORMAT   = "Relative";
        private const string INI_DEFAULT_SELECTED_LANGUAGE      = "";
        private const string INI_DEFAULT_TABLE_PARAM_P0435_V3   = "ParamManager";
        private const string INI_DEFAULT_TABLE_PARAM_P0435_V4   = "Params";
        private const string INI_DEFAULT_HEX_SIZE_LIMIT_KB      = "1024";
        private const string INI_DEFAULT_NETWORK_IGNORE_REV_IN_MODBUS       = "Yes";
        private const string INI_DEFAULT_GRAPH_X_AXIS_SECONDS               = "200";

        private const string INI_DEFAULT_DATFILE_MODELS              = "";
        private const string INI_DEFAULT_MODBUS_STANDARD_MAX_NR_REGISTRI_READ  = "10";
        private const string INI_DEFAULT_MODBUS_STANDARD_MAX_NR_REGISTRI_WRITE = "10";

        /// <summary>
        /// Code page passed to Encoding.GetEncoding for both reading and writing, so the file is
        /// read back with the same encoding it was saved in.
        /// </summary>
        private const int CFG_FILE_ENCODING = 28591;        

        #endregion

        #region Costruttore e Salvataggio

        /// <summary>
        /// Full path of the configuration file, set once by the constructor and reused by every
        /// Save.
        /// </summary>
        private string _fileFullName = null;                    
        /// <summary>
        /// Settings are kept as the raw text from the file or its default. Conversion to int or
        /// bool happens only in the property getters, so a bad value is stored without complaint.
        /// </summary>
        private string _portName = null;                        
        private string _portNameDirectSerial = null;
        private string _applicationCultureCode = null;          
        private string _modelDefaultCultureCode = null;     
        private string _modelBaudrate = null;                   
        private string _protocolType = null;                    
        private string _parityType = null;

        private string _networkAddressDeviceMin = null;
        private string _networkAddressDeviceMax = null;
        private string _networkAddressFamilyMin = null;
        private string _networkAddressFamilyMax = null;

        private string _networkBaudrates = null;
        private string _deviceBlockSizeMax = null;

        private string _logTimestampFormat = null;
        /// <summary>
        /// Maps a normalized culture name to its LanguageMap value. It is filled only by
        /// normalizeLanguageMapIniSection and written back entry by entry in Save.
        /// </summary>
        private Dictionary<string, string> _languageMap = new Dictionary<string, string>();
        /// <summary>
        /// Normalized culture names, each followed by ';', as built in
        /// normalizeLanguageMapIniSection.
        /// </summary>
        private string _defaultLanguageSelected = null;
        private string _tableNameParamP0435_v3 = null;
        private string _tableNameParamP0435_v4 = null;
        private string _hexSizeLimit = null;
        private string _ignoreRevInModbus = null;
        private string _graphXAxisSeconds = null;

        private string _datFileModels = null;
        private string _modbusStandardMaxRegistersRead = null;
        private string _modbusStandardMaxRegistersWrite = null;

        #endregion

        /// <summary>
        /// Private, so no instance can be created from outside without a folder to read from and
        /// save to.
        /// </summary>
        private CFG()
        {
        }

        /// <summary>
        /// Example: filePath C:\Data gives C:\Data\DeviceManager.cfg. The file is read at once, and
        /// nothing is written until Save or a property setter runs.
        /// </summary>
        public CFG(string filePath)
        {         
            // The separator is always appended, even when filePath already ends with one.
            _fileFullName = filePath + "\\" + CFG_FILE_NAME;            

            scanCfgFile(_fileFullName);
        }
                
        /// <summary>
        /// Salva il contenuto delle proprietà della classe del file di configurazione.
        /// </summary>
        public void Save()
        {
            // Rebuilds the whole file from the current fields rather than only changed values.
            // Opening the writer with append false truncates the file before anything is built.
            // The writer is opened before the try, so a failure to open propagates without
            // reaching Close. Once the writer is open, finally closes it even if writing fails.
            TextWriter streamWriter = new StreamWriter(_fileFullName, false, Encoding.GetEncoding(CFG_FILE_ENCODING));
            // A fresh, empty helper is used, so sections or values present in the old file but not
            // added below are lost on save.
            IniSortedFileHelper iniFileWriter = new IniSortedFileHelper();

            try
            {
                #region Scrittura "Network"
									
                //"Network"
                iniFileWriter.AddKey(INI_KEY_NETWORK);
                // Values for a section are added only after AddKey has created it, using the
                // dictionary GetValues returns for that section.
                IDictionary networkValues = iniFileWriter.GetValues(INI_KEY_NETWORK);
                    
                // IDictionary.Add rejects a name that is already present, so each value name is
                // added once per section.
                networkValues.Add(INI_VALUE_NETWORK_PORT_NAME, _portName);
                networkValues.Add(INI_VALUE_NETWORK_PORT_NAME_DIRECT_SERIAL, _portNameDirectSerial);
                networkValues.Add(INI_VALUE_NETWORK_PROTOCOL_TYPE, _protocolType);
                networkValues.Add(INI_VALUE_NETWORK_PARITY_TYPE, _parityType);

                networkValues.Add(INI_VALUE_NETWORK_ADDRESS_DEVICE_MIN, _networkAddressDeviceMin);
                networkValues.Add(INI_VALUE_NETWORK_ADDRESS_DEVICE_MAX, _networkAddressDeviceMax);
                networkValues.Add(INI_VALUE_NETWORK_ADDRESS_FAMILY_MIN, _networkAddressFamilyMin);
                networkValues.Add(INI_VALUE_NETWORK_ADDRESS_FAMILY_MAX, _networkAddressFamilyMax);

                networkValues.Add(INI_VALUE_NETWORK_BAUD_RATES, _networkBaudrates);
                networkValues.Add(INI_VALUE_NETWORK_DEVICE_BLOCK_SIZE_MAX, _deviceBlockSizeMax);                                                   
                networkValues.Add(INI_VALUE_NETWORK_BAUD_RATE_MODEL, _modelBaudrate);

                // Written as the raw text that was loaded, e.g. "Yes", not as the bool the
                // IgnoreRevInModbus getter computes.
                networkValues.Add(INI_VALUE_NETWORK_IGNORE_REV_INMODBUS, _ignoreRevInModbus);                

                #endregion

                #region Scrittura "Localization"

                // "Localization"
                iniFileWriter.AddKey(INI_KEY_LOCALIZATION);
                // Both culture codes are written exactly as held. The setters store whatever text
                // they are given, without normalization.
                IDictionary localizationValues = iniFileWriter.GetValues(INI_KEY_LOCALIZATION);

                localizationValues.Add(INI_VALUE_APPLICATION_LANGUAGE, _applicationCultureCode);
                localizationValues.Add(INI_VALUE_MODEL_DEFAULT_LANGUAGE, _modelDefaultCultureCode);

                #endregion

                #region Scrittura "Log"

                // "Log"
                iniFileWriter.AddKey(INI_KEY_LOG);
                IDictionary logValues = iniFileWriter.GetValues(INI_KEY_LOG);

                // Log section holds only the timestamp format text.
                logValues.Add(INI_VALUE_LOG_TIMESTAMP_FORMAT, _logTimestampFormat);

                #endregion

                #region Scrittura "LanguageMap"

                // "LanguageMap"
                iniFileWriter.AddKey(INI_KEY_LANGUAGE_MAP);
                IDictionary languageMapValues = iniFileWriter.GetValues(INI_KEY_LANGUAGE_MAP);
                // DefaultSelected goes into the same section as the culture entries, written as
                // the normalized list, such as "it-IT;en-GB;".
                languageMapValues.Add(INI_VALUE_DEFAULT_LANGUAGE_SELECTED, _defaultLanguageSelected);
                // Fetched again for the same section, so the culture entries land beside
                // DefaultSelected. A culture key equal to a name already added to the section
                // would make Add throw.
                IDictionary languageMapIniSectionValues = iniFileWriter.GetValues(INI_KEY_LANGUAGE_MAP);
                foreach (KeyValuePair<string, string> languageElement in _languageMap)
                {
                    languageMapIniSectionValues.Add(languageElement.Key, languageElement.Value);
                }

                #endregion

                #region Scrittura "P0435"

                // "P0435"
                iniFileWriter.AddKey(INI_KEY_P0435);
                // Both table names come from the file or their defaults and are written back
                // unchanged, since no setter exists for them.
                IDictionary p0435Values = iniFileWriter.GetValues(INI_KEY_P0435);
                p0435Values.Add(INI_VALUE_TABLE_PARAM_P0435_V3, _tableNameParamP0435_v3);
                p0435Values.Add(INI_VALUE_TABLE_PARAM_P0435_V4, _tableNameParamP0435_v4);

                #endregion

                #region Scrittura "HEX"

                // "HEX"
                iniFileWriter.AddKey(INI_KEY_HEX);
                IDictionary hexValues = iniFileWriter.GetValues(INI_KEY_HEX);
                // Written as text. The KB unit appears only in the value name and is not checked
                // here.
                hexValues.Add(INI_VALUE_HEX_SIZE_LIMIT_KB, _hexSizeLimit);

                #endregion

                #region Scrittura "Graph"

                iniFileWriter.AddKey(INI_KEY_GRAPH);
                IDictionary graphValues = iniFileWriter.GetValues(INI_KEY_GRAPH);
                // Saved as the raw text, even when the GraphXAxisSeconds getter cannot parse it
                // and reports 0.
                graphValues.Add(INI_VALUE_GRAPH_X_AXIS_SECONDS, _graphXAxisSeconds); 

                #endregion

                #region Scrittura "DatFileEnabledModels"
                
                iniFileWriter.AddKey(INI_KEY_DATFILES);
                IDictionary datFileValues = iniFileWriter.GetValues(INI_KEY_DATFILES);
                // Carried through as a single text value, with no splitting into model names.
                datFileValues.Add(INI_VALUE_DATFILE_MODELS, _datFileModels); 

                #endregion
                
                #region Scrittura "ModbusStandard"
                iniFileWriter.AddKey(INI_KEY_MODBUS_STANDARD);
                IDictionary modbusStandardValues = iniFileWriter.GetValues(INI_KEY_MODBUS_STANDARD);
                // The register limits are written as loaded, not as the int the getters return
                // after falling back to 10.
                modbusStandardValues.Add(INI_VALUE_MODBUS_STANDARD_MAX_NR_REGISTRI_READ, _modbusStandardMaxRegistersRead);
                modbusStandardValues.Add(INI_VALUE_MODBUS_STANDARD_MAX_NR_REGISTRI_WRITE, _modbusStandardMaxRegistersWrite);                
                #endregion

                // Nothing reaches the file until this call. An exception while building the
                // sections leaves the file already truncated by the writer opened above.
                iniFileWriter.Save(streamWriter);
            }
            catch (IOException ioE)
            {
                // Only IOException is caught. It is rethrown, and every other exception type also
                // propagates to the caller.
                throw ioE;
            }
            finally
            {
                // Closing flushes the writer. Without it, buffered text might not reach the file.
                streamWriter.Close();
            }
        }
                                        
        /// <summary>
        /// Lettura del file di configurazione
        /// </summary>
        /// <param name="fileFullName"></param>
        private void scanCfgFile(string fileFullName)
        {                        
            // Either the file is read or every field gets its default. An absent file is not
            // created here.
            if (File.Exists(fileFullName))
            {
                // Read with the same code page that Save writes with.
                TextReader streamReader = new StreamReader(fileFullName, Encoding.GetEncoding(CFG_FILE_ENCODING));

                IniSortedFileHelper iniFileReader = new IniSortedFileHelper(streamReader);                
                // Each setting is looked up by section and name on its own. A missing section or
                // value yields the default, while a value that is present but empty is kept as the
                // empty string.
                _portName                    = getIniValueOrDefault(iniFileReader, INI_KEY_NETWORK, INI_VALUE_NETWORK_PORT_NAME, INI_DEFAULT_PORT_NAME);
                _portNameDirectSerial        = getIniValueOrDefault(iniFileReader, INI_KEY_NETWORK, INI_VALUE_NETWORK_PORT_NAME_DIRECT_SERIAL, INI_DEFAULT_PORT_NAME_DIRECT_SERIAL);
                _applicationCultureCode      = getIniValueOrDefault(iniFileReader, INI_KEY_LOCALIZATION, INI_VALUE_APPLICATION_LANGUAGE, INI_DEFAULT_APPLICATION_LANGUAGE);
                _modelDefaultCultureCode     = getIniValueOrDefault(iniFileReader, INI_KEY_LOCALIZATION, INI_VALUE_MODEL_DEFAULT_LANGUAGE, INI_DEFAULT_MODEL_DEFAULT_LANGUAGE);
                _modelBaudrate               = getIniValueOrDefault(iniFileReader, INI_KEY_NETWORK, INI_VALUE_NETWORK_BAUD_RATE_MODEL, INI_DEFAULT_NETWORK_BAUD_RATE_MODEL);

                _protocolType = getIniValueOrDefault(iniFileReader, INI_KEY_NETWORK, INI_VALUE_NETWORK_PROTOCOL_TYPE, INI_DEFAULT_NETWORK_PROTOCOL_TYPE);
                _parityType   = getIniValueOrDefault(iniFileReader, INI_KEY_NETWORK, INI_VALUE_NETWORK_PARITY_TYPE, INI_DEFAULT_PARITY_TYPE);

                _networkAddressDeviceMin     = getIniValueOrDefault(iniFileReader, INI_KEY_NETWORK, INI_VALUE_NETWORK_ADDRESS_DEVICE_MIN, INI_DEFAULT_NETWORK_ADDRESS_DEVICE_MIN);
                _networkAddressDeviceMax     = getIniValueOrDefault(iniFileReader, INI_KEY_NETWORK, INI_VALUE_NETWORK_ADDRESS_DEVICE_MAX, INI_DEFAULT_NETWORK_ADDRESS_DEVICE_MAX);
                _networkAddressFamilyMin     = getIniValueOrDefault(iniFileReader, INI_KEY_NETWORK, INI_VALUE_NETWORK_ADDRESS_FAMILY_MIN, INI_DEFAULT_NETWORK_ADDRESS_FAMILY_MIN);
                _networkAddressFamilyMax     = getIniValueOrDefault(iniFileReader, INI_KEY_NETWORK, INI_VALUE_NETWORK_ADDRESS_FAMILY_MAX, INI_DEFAULT_NETWORK_ADDRESS_FAMILY_MAX);

                _networkBaudrates            = getIniValueOrDefault(iniFileReader, INI_KEY_NETWORK, INI_VALUE_NETWORK_BAUD_RATES, INI_DEFAULT_NETWORK_BAUD_RATES);
                _deviceBlockSizeMax          = getIniValueOrDefault(iniFileReader, INI_KEY_NETWORK, INI_VALUE_NETWORK_DEVICE_BLOCK_SIZE_MAX, INI_DEFAULT_NETWORK_DEVICE_BLOCK_SIZE_MAX);

                _ignoreRevInModbus = getIniValueOrDefault(iniFileReader, INI_KEY_NETWORK, INI_VALUE_NETWORK_IGNORE_REV_INMODBUS, INI_DEFAULT_NETWORK_IGNORE_REV_IN_MODBUS);

                _logTimestampFormat = getIniValueOrDefault(iniFileReader, INI_KEY_LOG, INI_VALUE_LOG_TIMESTAMP_FORMAT, INI_DEFAULT_LOG_TIMESTAMP_FORMAT);
                
                // LanguageMap is read as a whole section because its value names are culture codes
                // not known in advance. Its DefaultSelected entry sets _defaultLanguageSelected.
                // If the section has no such entry, that field keeps its initial value.
                normalizeLanguageMapIniSection(getIniSectionValues(iniFileReader, INI_KEY_LANGUAGE_MAP));

                _tableNameParamP0435_v3    = getIniValueOrDefault(iniFileReader, INI_KEY_P0435, INI_VALUE_TABLE_PARAM_P0435_V3, INI_DEFAULT_TABLE_PARAM_P0435_V3);
                _tableNameParamP0435_v4    = getIniValueOrDefault(iniFileReader, INI_KEY_P0435, INI_VALUE_TABLE_PARAM_P0435_V4, INI_DEFAULT_TABLE_PARAM_P0435_V4);

                _hexSizeLimit              = getIniValueOrDefault(iniFileReader, INI_KEY_HEX, INI_VALUE_HEX_SIZE_LIMIT_KB, INI_DEFAULT_HEX_SIZE_LIMIT_KB);               

                _graphXAxisSeconds      = getIniValueOrDefault(iniFileReader, INI_KEY_GRAPH, INI_VALUE_GRAPH_X_AXIS_SECONDS, INI_DEFAULT_GRAPH_X_AXIS_SECONDS);      
                                
                _datFileModels      = getIniValueOrDefault(iniFileReader, INI_KEY_DATFILES, INI_VALUE_DATFILE_MODELS, INI_DEFAULT_DATFILE_MODELS);

                _modbusStandardMaxRegistersRead = getIniValueOrDefault(iniFileReader, INI_KEY_MODBUS_STANDARD, INI_VALUE_MODBUS_STANDARD_MAX_NR_REGISTRI_READ, INI_DEFAULT_MODBUS_STANDARD_MAX_NR_REGISTRI_READ);
                _modbusStandardMaxRegistersWrite = getIniValueOrDefault(iniFileReader, INI_KEY_MODBUS_STANDARD, INI_VALUE_MODBUS_STANDARD_MAX_NR_REGISTRI_WRITE, INI_DEFAULT_MODBUS_STANDARD_MAX_NR_REGISTRI_WRITE);

                streamReader.Close();
            }
            else
            {
                // Every field listed here gets its constant default. _languageMap stays empty, and
                // the file is first written by Save or a setter.
                _portName               = INI_DEFAULT_PORT_NAME;
                _portNameDirectSerial   = INI_DEFAULT_PORT_NAME_DIRECT_SERIAL;
                _applicationCultureCode = INI_DEFAULT_APPLICATION_LANGUAGE;
                _modelDefaultCultureCode = INI_DEFAULT_MODEL_DEFAULT_LANGUAGE;                                
                _modelBaudrate          = INI_DEFAULT_NETWORK_BAUD_RATE_MODEL;
                _protocolType           = INI_DEFAULT_NETWORK_PROTOCOL_TYPE;
                _parityType             = INI_DEFAULT_PARITY_TYPE;

                _networkAddressFamilyMin = INI_DEFAULT_NETWORK_ADDRESS_FAMILY_MIN;
                _networkAddressFamilyMax = INI_DEFAULT_NETWORK_ADDRESS_FAMILY_MAX;
                _networkAddressDeviceMin = INI_DEFAULT_NETWORK_ADDRESS_DEVICE_MIN;
                _networkAddressDeviceMax = INI_DEFAULT_NETWORK_ADDRESS_DEVICE_MAX;

                _networkBaudrates       = INI_DEFAULT_NETWORK_BAUD_RATES;                               
                _deviceBlockSizeMax     = INI_DEFAULT_NETWORK_DEVICE_BLOCK_SIZE_MAX;

                _logTimestampFormat = INI_DEFAULT_LOG_TIMESTAMP_FORMAT;

                _defaultLanguageSelected = INI_DEFAULT_SELECTED_LANGUAGE;
				_tableNameParamP0435_v3  = INI_DEFAULT_TABLE_PARAM_P0435_V3;
                _tableNameParamP0435_v4  = INI_DEFAULT_TABLE_PARAM_P0435_V4;

                _hexSizeLimit = INI_DEFAULT_HEX_SIZE_LIMIT_KB;

                _ignoreRevInModbus = INI_DEFAULT_NETWORK_IGNORE_REV_IN_MODBUS;
                _graphXAxisSeconds = INI_DEFAULT_GRAPH_X_AXIS_SECONDS;

                _modbusStandardMaxRegistersRead = INI_DEFAULT_MODBUS_STANDARD_MAX_NR_REGISTRI_READ;
                _modbusStandardMaxRegistersWrite = INI_DEFAULT_MODBUS_STANDARD_MAX_NR_REGISTRI_WRITE;
            }
        }

        /// <summary>
        /// Verifica che le varie lingue in LanguageMap siano "normalizzate" (per utilizzo interno) in modo da 
        /// poter accedervi velocemente. Prende la lista delle lingue in LanguageMap e crea un dizionario leggendo
        /// l'attributo Name (actual culture name), libreria .Net. Stesso procedimento per DefaultSelected.
        /// </summary>
        private void normalizeLanguageMapIniSection(Dictionary<string, string> languageMap)
        {
            // Iterates the copy built by getIniSectionValues, so adding to _languageMap inside the
            // loop does not change the dictionary being enumerated.
            foreach ( KeyValuePair<string, string> languageEntry in languageMap)
            {
                // Exact, case-sensitive match on the value name.
                if (languageEntry.Key == INI_VALUE_DEFAULT_LANGUAGE_SELECTED)
                {
                    // Example: "it-it;;EN-gb" splits into "it-it" and "EN-gb", and the empty piece
                    // is dropped. The loop then builds "it-IT;en-GB;" with a trailing ';'.
                    string[] culturesCodes = languageEntry.Value.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    string defaultSelectedCultureCodes = string.Empty;
                    foreach(string cultureCode in culturesCodes)
                    {
                        try
                        {
                            // CultureInfo.Name gives the canonical casing, so codes written with
                            // different casing in the file end up identical.
                            CultureInfo actualCulture = new CultureInfo(cultureCode);
                            defaultSelectedCultureCodes += actualCulture.Name + ";";
                        }
                        catch (ArgumentException ae)
                        {
                            // Eccezione robusta. In caso di problemi nel nome delle lingue, se ignotra dal SO 
                            // l'utente si potrebbe trovare in difficoltà:
                            // 1 DefaultSelected è vuoto e non seleziona alcun lingua
                            // 2 l'utente aggiunge linge a DefaultSelected, sconosciute dal SO     
                        }                        
                    }
                    // Replaces the field rather than adding to it. Codes that CultureInfo rejects
                    // are left out, so a list where every code fails yields an empty string.
                    _defaultLanguageSelected = defaultSelectedCultureCodes;
                }
                else
                {
                    string cultureCode = languageEntry.Key;                    
                    try
                    {
                        // Same normalization for culture-code keys, e.g. key "it-it" is stored as
                        // "it-IT" with its value unchanged.
                        CultureInfo actualCulture = new CultureInfo(cultureCode);
                        // Two file keys that normalize to the same name, such as "it-it" and
                        // "IT-IT", make this Add throw ArgumentException. The catch below swallows
                        // it, so only the first entry enumerated is kept.
                        _languageMap.Add(actualCulture.Name, languageEntry.Value);
                    }
                    catch (ArgumentException ae)
                    {
                        // Eccezione robusta... se una chiave in LanguageMap non fosse riconosciuta, ad esempio a causa
                        // di un nome errato inserito dall'utente, l'associazione viene ignorata.
                    }
                }
            }
        }
        
        /// <summary>
        /// Metodo di utilità usato per recuperare dal file di testo il parametro richiesto.
        /// Se il parametro fosse assente nel file di testo, viene restituito il valore di defualt.
        /// </summary>
        /// <param name="iniFileReader"></param>
        /// <param name="iniKey"></param>
        /// <param name="valueName"></param>
        /// <param name="valueDefault"></param>
        /// <returns></returns>
        private string getIniValueOrDefault(IniSortedFileHelper iniFileReader, string iniKey, string valueName, string valueDefault)
        {
            // Starts from the default, so every path that does not find the value, including the
            // two swallowed helper exceptions, returns the default.
            string value = valueDefault; 
            try
            {
                // The value is taken from the file only when the helper reports it exists. The
                // catches cover the helper's missing-section and missing-value exceptions.
                if (iniFileReader.ValueExists(iniKey, valueName))
                {
                    value = iniFileReader.GetValue(iniKey, valueName);
                }
            } 
            catch (IniSortedFileHelper.IniKeyDoesntExistException ike)
            {                                  
            } 
            catch (IniSortedFileHelper.IniValueDoesntExistException ie)
            {                         
            }
            // Example: with no Graph section in the file, _graphXAxisSeconds becomes "200".
            return value;
        }

      
        /// <summary>
        /// Restituisce i valori (names+values) di un'intera sezione sotto forma di dizionario. Se non esiste 
        /// alcun valore viene restituito un dizionario vuoto.
        /// </summary>
        /// <param name="iniFileReader"></param>
        /// <param name="iniKey"></param>
        /// <returns></returns>
        private Dictionary<string, string> getIniSectionValues(IniSortedFileHelper iniFileReader, string iniKey)
        {
            // Returned empty rather than null when the section does not exist, so the caller can
            // enumerate it without a check.
            Dictionary<string, string> valuesMap = new Dictionary<string, string>();
            try
            {
                IDictionary iniSectionValues = iniFileReader.GetValues(iniKey);

                foreach (DictionaryEntry iniSectionEntry in iniSectionValues)
                {
                    // Keys and values are cast to string and copied, so the result is a separate
                    // dictionary from the one the helper returned.
                    valuesMap.Add((string)iniSectionEntry.Key, (string)iniSectionEntry.Value);
                }
            }
            catch (IniSortedFileHelper.IniKeyDoesntExistException ike)
            {
            }
            return valuesMap;
        }

        #region Proprietà

        /// <summary>
        /// Nome della porta seriale da usare per comunicare con la rete MODBUS.
        /// </summary>
        public string PortName
        {
            get
            {
                return _portName;
            }
            // Every setter saves at once, so assigning several properties rewrites the whole file
            // once per assignment. A failed write surfaces as an exception from the assignment
            // after the field has already changed.
            set
            {
                _portName = value;
                Save();
            }
        }

        /// <summary>
        /// Nome della porta seriale da usare per comunicare con la rete MODBUS quando è richiesta la comunicazione
        /// diretta su seriale.
        /// </summary>
        public string PortNameDirectSerial
        {
            get
            {
                return _portNameDirectSerial;
            }
            set
            {
                _portNameDirectSerial = value;
                Save();
            }
        }

        /// <summary>
        /// Tipologia di protocollo usato nella rete MODBUS.
        /// </summary>
        public string ProtocolType
        {
            get
            {

                return _protocolType;
            }
            set
            {
                _protocolType = value;
                Save();
            }
        }

        /// <summary>
        /// Parità della rete MODBUS.
        /// </summary>
        public string ParityType
        {
            get
            {
                return _parityType;
            }
            set
            {
                _parityType = value;
                Save();
            }
        }

        /// <summary>
        /// Codice della nazione di cui si deve usare il linguaggio
        /// per l'applicazione.
        /// </summary>
        public string ApplicationCultureCode
        {
            get
            {
                return _applicationCultureCode;
            }
            // Stored exactly as given, without the CultureInfo normalization applied to
            // LanguageMap keys.
            set
            {
                _applicationCultureCode = value;
                Save();
            }
        }

        /// <summary>
        /// Codice della nazione di cui si deve usare il linguaggio
        /// di default per il caricamento delle ModelInfo.
        /// </summary>
        public string ModelDefaultCultureCode
        {
            get
            {
                return _modelDefaultCultureCode;
            }
            set
            {
                _modelDefaultCultureCode = value;
                Save();
            }
        }

        /// <summary>
        /// Indirizzo di rete minimo MODBUS per l'individuazione delle periferiche
        /// </summary> 
        public string NetworkAddressDeviceMin
        {
            get
            {
                return _networkAddressDeviceMin;
            }
            // Stored as text, with no check that it is numeric or that it does not exceed the
            // matching Max value.
            set
            {
                _networkAddressDeviceMin = value;
                Save();
            }
        }

        /// <summary>
        /// Indirizzo di rete massimo MODBUS per l'individuazione delle periferiche
        /// </summary>
        public string NetworkAddressDeviceMax
        {
            get
            {
                return _networkAddressDeviceMax;
            }
            set
            {
                _networkAddressDeviceMax = value;
                Save();
            }
        }

        /// <summary>
        /// Indirizzo di rete minimo MODBUS per l'individuazione delle famiglie
        /// </summary>
        public string NetworkAddressFamilyMin
        {
            get
            {
                return _networkAddressFamilyMin;
            }
            set
            {
                _networkAddressFamilyMin = value;
                Save();
            }
        }

        /// <summary>
        /// Indirizzo di rete massimo MODBUS per l'individuazione delle famiglie
        /// </summary>
        public string NetworkAddressFamilyMax
        {
            get
            {
                return _networkAddressFamilyMax;
            }
            set
            {
                _networkAddressFamilyMax = value;
                Save();
            }
        }

        /// <summary>
        /// Valori delle velocità di comunicazione della rete.
        /// </summary>
        public string BaudRatesNetwork
        {
            get
            {
                return _networkBaudrates;
            }
            // Kept as one string; any list format inside it is left to callers.
            set
            {
                _networkBaudrates = value;
                Save();
            }
        }
        
        /// <summary>
        /// Valore della velocità di comunicazione del modello.
        /// </summary>
        public string BaudRateModel
        {
            get
            {
                return _modelBaudrate;
            }
            set
            {
                _modelBaudrate = value;
                Save();
            }
        }

        /// <summary>
        /// Formattazione del timstamp dei log
        /// </summary>
        public string LogTimestampFormat
        {
            get
            {
                return _logTimestampFormat;
            }
            set
            {
                _logTimestampFormat = value;
                Save();
            }
        }

        /// <summary>
        /// Dimensione massima di un blocco di dati che è inviato/ricevuto dal dispositivo
        /// </summary>
        public string DeviceBlockSizeMax
        {
            // Read-only. The value loaded from the file, or "8", is written back unchanged by
            // every Save.
            get
            {
                return _deviceBlockSizeMax;
            }
        }

        /// <summary>
        /// Associazione tra codice della lingua (normalizzato) e valore della sezione LanguageMap.
        /// </summary>
        public Dictionary<string, string> LanguageMap
        {
            get
            {
                // Returns the live dictionary, not a copy, so changes a caller makes to it are
                // written by the next Save.
                return _languageMap;
            }
        }

        /// <summary>
        /// Codici delle lingue selezionate di default, separati da ";".
        /// </summary>
        public string DefaultLanguageSelected
        {
            get
            {
                // Because the string ends with a separator, splitting on ';' with empty entries
                // removed gives back the names.
                return _defaultLanguageSelected;
            }
        }
        
        /// <summary>
        /// Nome della tabella dei parametri P0435 versione 3.
        /// </summary>
        public string TableNameParamP0435_v3
        {
            get
            {
                return _tableNameParamP0435_v3;
            }
        }

        /// <summary>
        /// Nome della tabella dei parametri P0435 versione 4.
        /// </summary>
        public string TableNameParamP0435_v4
        {
            get
            {
                return _tableNameParamP0435_v4;
            }
        }
      
        /// <summary>
        /// Dimensione massima in KB dei file HEX.
        /// </summary>
        public string HexSizeLimit
        {
            get
            {
                // Returned as text, unlike the graph and Modbus settings, which are parsed to int.
                return _hexSizeLimit;
            }
        }

        /// <summary>
        /// "Ignora revisione in modbus" standard o legacy.
        /// </summary>
        public bool IgnoreRevInModbus
        {
            get
            {
                // Case-insensitive comparison with YES: "yes" or "Yes" give true, while "No", "1"
                // or "true" give false.
                return _ignoreRevInModbus.ToUpper() == "YES";
            }
        }              
        
        /// <summary>
        /// Dato l'intervallo di tempo in secondi per l'asse X
        /// </summary>
        public int GraphXAxisSeconds
        {
            get
            {
                int timeThread = 0;
                // Unparsable text, such as "abc" or an empty value, gives 0 rather than the 200
                // default.
                if (int.TryParse(_graphXAxisSeconds, out timeThread))
                {
                    return timeThread;
                }  
                return 0;
            }
        }

        /// <summary>
        /// Dato il nome dei modelli da trattare per il download da file .DATnella suite
        /// </summary>
        public string DatFileModels
        {
            get
            {
                // Raw text from the DatFileEnabledModels section; no splitting into model names is
                // done here.
                return _datFileModels;
            }
        }

        /// <summary>
        /// Dato il numero massimo di registri leggibili con un messaggio in modbus 
        /// </summary>
        public int ModbusStandardMaxRegistryRead
        {
            get
            {
                int maxRegistryTmp = 0;
                // Unlike GraphXAxisSeconds, unparsable text falls back to the default constant, so
                // "abc" gives 10.
                if (int.TryParse(_modbusStandardMaxRegistersRead, out maxRegistryTmp))
                {
                    return maxRegistryTmp;
                }
                else
                {
                    return int.Parse(INI_DEFAULT_MODBUS_STANDARD_MAX_NR_REGISTRI_READ);
                }
            }
        }

        /// <summary>
        /// Dato il numero massimo di registri scrivibili con un messaggio in modbus
        /// </summary>
        public int ModbusStandardMaxRegistryWrite
        {
            get
            {
                int maxRegistryTmp = 0;
                // Same fallback as the read limit: text that is not an int, e.g. "ten", gives 10.
                if (int.TryParse(_modbusStandardMaxRegistersWrite, out maxRegistryTmp))
                {
                    return maxRegistryTmp;
                }
                else
                {
                    return int.Parse(INI_DEFAULT_MODBUS_STANDARD_MAX_NR_REGISTRI_WRITE);
                }
            }
        }

        #endregion

    }
}
