using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Ixvoto.DeviceManager.Persistence
{
    /// <summary>
    /// Class that handles the <seealso cref="BIN"/> files.
    /// </summary>
    public class BIN
    {
        // Bin file constants.
        private const string FILE_EXTENSION_BIN_FILE = ".bin";

        /// <summary>
        /// The section and value names below are the on-disk format shared by Save and scanBinFile,
        /// so changing any of their texts stops files saved earlier from matching.
        /// </summary>
        private const string INI_KEY_HEADER_DMI = "HeaderDMI";
        private const string INI_KEY_HEADER_MFK = "HeaderMFK";
        private const string INI_KEY_PAYLOAD_1_FIRST_CHIP_DMI = "Payload1_FirstChipDMI";
        private const string INI_KEY_PAYLOAD_2_SECOND_CHIP_DMI = "Payload2_SecondChipDMI";
        /// <summary>
        /// The key text stays exactly as written, including its spelling, because it is the section
        /// name stored in existing files.
        /// </summary>
        private const string INI_KEY_PAYLOAD_3_FIRST_CHIP_MFK = "Payload3_FistChipMFK";
        private const string INI_KEY_PAYLOAD_4_SECOND_CHIP_MFK = "Payload4_SecondChipMFK";
        private const string INI_VALUE_MOD = "MOD";
        private const string INI_VALUE_PCH = "PCH";
        private const string INI_VALUE_DRV = "DRV";
        /// <summary>
        /// This text is the name under which ApplicationAreaEnabled is written and read, and the
        /// next constant's text is used for AlarmAreaEnabled. Save and scan both go through these
        /// constants, so swapping either text breaks files already on disk.
        /// </summary>
        private const string INI_VALUE_APPLICATION_AREA_ENABLED = "AlarmAreaEnabled";
        private const string INI_VALUE_ALARM_AREA_ENABLED = "ApplicationAreaEnabled";
        public const string INI_VALUE_APPLICATION_FAMILY = "ApplicationFamily";
        public const string INI_VALUE_APPLICATION_RELEASE = "ApplicationRelease";
        public const string INI_VALUE_APPLICATION_DRIVER = "ApplicationDriver";
        public const string INI_VALUE_ALARM_COUNT = "AlarmCount";

        /// <summary>
        /// Code page number of UTF-8, passed to Encoding.GetEncoding. Reading and saving must use
        /// the same encoding.
        /// </summary>
        private const int BIN_FILE_ENCODING_UTF8 = 65001;

        /// <summary>
        /// The full path file name of the BIN file.
        /// </summary>
        private string _fileFullName = null;

        private CommonHeaderValuesFileBIN _headersDMI = null;

        private CommonHeaderValuesFileBIN _headersMFK = null;

        private string[] _payload1FirstChipDMI = null;

        private string[] _payload2SecondChipDMI = null;

        private string[] _payload3FirstChipMFK = null;

        private string[] _payload4SecondChipMFK = null;

        /// <summary>
        /// REclaimed constructor
        /// </summary>
        private BIN()
        {
        }

        /// <summary>
        /// BIN file parser constructor.
        /// </summary>
        /// <param name="fileFullName">The full path file name of the BIN file.</param>
        public BIN(string fileFullName)
        {
            _fileFullName = fileFullName;
            // The whole file is opened, decrypted and parsed here, so I/O, decryption or
            // missing-value exceptions surface from the constructor.
            scanBinFile(_fileFullName);
        }

        /// <summary>
        /// Save constructor constructor.
        /// </summary>
        public BIN(string fileFullName, CommonHeaderValuesFileBIN headerDMI, CommonHeaderValuesFileBIN headerMFK,
            string[] payload1FirstChipDMI, string[] payload2SecondChipDMI, string[] payload3FirstChipMFK,
            string[] payload4SecondChipMFK)
        {
            // References are stored as given, without copying. Headers and all four arrays must be
            // non-null by the time Save runs, because it reads their members and Length.
            _fileFullName = fileFullName;
            _headersDMI = headerDMI;
            _headersMFK = headerMFK;
            _payload1FirstChipDMI = payload1FirstChipDMI;
            _payload2SecondChipDMI = payload2SecondChipDMI;
            _payload3FirstChipMFK = payload3FirstChipMFK;
            _payload4SecondChipMFK = payload4SecondChipMFK;
        }

        /// <summary>
        /// Saves the current BIN file.
        /// </summary>
        public void Save()
        {
            // Input parameters validation is done in the class constructor.

            // Instantiate the Encoding for UTF8 (default UTF8)
            System.Text.Encoding utfEncoding = System.Text.Encoding.GetEncoding(BIN_FILE_ENCODING_UTF8);
            bool useEncryption = true;

            // Open a stream.
            FileStream fileStream = File.Open(_fileFullName, FileMode.Create);
            // Starts as the raw file stream so that the writer targets the file directly when no
            // crypto stream is layered on top.
            Stream fileContentStream = fileStream;
#pragma warning disable 162
            if (useEncryption)
            {
                // Instanciate a crypto stream.
                fileContentStream = CryptographyHelper.GetEncryptionStream(fileStream);
            }
#pragma warning restore 162

            // Instanciate TextWriter.
            TextWriter textWriter = new StreamWriter(fileContentStream, utfEncoding);

            // Instanciate the IniFileHelper.
            IniFileHelper iniFileWriter = new IniFileHelper();

            try
            {
                // Add the header to save.
                addHeadersToIniFile(INI_KEY_HEADER_DMI, _headersDMI, iniFileWriter);
                addHeadersToIniFile(INI_KEY_HEADER_MFK, _headersMFK, iniFileWriter);

                // Add the payload to save.
                addPayloadToIniFile(INI_KEY_PAYLOAD_1_FIRST_CHIP_DMI, _payload1FirstChipDMI, iniFileWriter);
                addPayloadToIniFile(INI_KEY_PAYLOAD_2_SECOND_CHIP_DMI, _payload2SecondChipDMI, iniFileWriter);
                addPayloadToIniFile(INI_KEY_PAYLOAD_3_FIRST_CHIP_MFK, _payload3FirstChipMFK, iniFileWriter);
                addPayloadToIniFile(INI_KEY_PAYLOAD_4_SECOND_CHIP_MFK, _payload4SecondChipMFK, iniFileWriter);

                // Save to the BIN file.
                iniFileWriter.Save(textWriter);
            }
            catch (IOException e)
            {
                // Passes the I/O failure on to the caller; the finally block still closes the
                // streams. The file may already have been truncated by FileMode.Create.
                throw e;
            }
            finally
            {
                // The writer closes first so its buffered text reaches the crypto stream before
                // that stream writes its final block. The file stream closes last.
                textWriter.Close();
#pragma warning disable 162
                if (useEncryption)
                {
                    fileContentStream.Close();
                    fileStream.Close();
                }
                else
                {
                    fileStream.Close();
                }
#pragma warning restore 162
            }
        }

        /// <summary>
        /// headerValues must not be null. Each name is added once per section, and IDictionary.Add
        /// rejects a name that is already present.
        /// </summary>
        private static void addHeadersToIniFile(string headerKey, CommonHeaderValuesFileBIN headerValues, IniFileHelper iniFileReader)
        {
            iniFileReader.AddKey(headerKey);

            // Get the key on its variables.
            IDictionary databaseParameters = iniFileReader.GetValues(headerKey);

            // Add the calues.
            databaseParameters.Add(INI_VALUE_MOD, headerValues.MOD);
            databaseParameters.Add(INI_VALUE_PCH, headerValues.PCH);
            databaseParameters.Add(INI_VALUE_DRV, headerValues.DRV);
            databaseParameters.Add(INI_VALUE_APPLICATION_AREA_ENABLED, headerValues.ApplicationAreaEnabled);
            databaseParameters.Add(INI_VALUE_ALARM_AREA_ENABLED, headerValues.AlarmAreaEnabled);
            databaseParameters.Add(INI_VALUE_APPLICATION_FAMILY, headerValues.ApplicationFamily);
            databaseParameters.Add(INI_VALUE_APPLICATION_RELEASE, headerValues.ApplicationRelease);
            databaseParameters.Add(INI_VALUE_APPLICATION_DRIVER, headerValues.ApplicationDriver);
            databaseParameters.Add(INI_VALUE_ALARM_COUNT, headerValues.AlarmCount);
        }

        /// <summary>
        /// Entries are stored under their index as the name, e.g. three items become 0=..., 1=...,
        /// 2=.... An empty array writes an empty section, and a null array throws at Length.
        /// </summary>
        private void addPayloadToIniFile(string iniKey, string[] payload, IniFileHelper iniFileReader)
        {
            iniFileReader.AddKey(iniKey);

            // Get the key on its variables.
            IDictionary keyVariables = iniFileReader.GetValues(iniKey);

            int payloadLenght = payload.Length;
            for (int i = 0; i < payloadLenght; i++)
            {
                keyVariables.Add(i.ToString(), payload[i]);
            }
        }

        /// <summary>
        /// Scans the specified File to get the BIN informations.
        /// </summary>
        /// <param name="fileFullName">The full path file name of the BIN file.</param>
        private void scanBinFile(string fileFullName)
        {
            // Fix the encoding type to UTF8 (Currently there's no need to provide other encoding type)
            Encoding encoding = Encoding.GetEncoding(BIN_FILE_ENCODING_UTF8);
            bool useEncryption = true;

            // Open a file stream.
            FileStream fileStream = File.Open(fileFullName, FileMode.Open, FileAccess.Read);
            Stream fileContentStream = fileStream;

#pragma warning disable 162
            if (useEncryption)
            {
                // Instantiate a crypto stream.
                System.Security.Cryptography.CryptoStream cryptoStream = CryptographyHelper.GetDecryptionStream(fileStream);
                fileContentStream = cryptoStream;
            }
#pragma warning restore 162

            // Instantiate TextReader.
            TextReader textReader = new StreamReader(fileContentStream, encoding);

            // Instantiate the IniFileHelper.
            IniFileHelper iniFileReader = new IniFileHelper(textReader);

            try
            {
                // Read the headers and the payloads.
                _headersDMI = scanHeaders(INI_KEY_HEADER_DMI, iniFileReader);
                _headersMFK = scanHeaders(INI_KEY_HEADER_MFK, iniFileReader);
                _payload1FirstChipDMI = scanIniPayload(INI_KEY_PAYLOAD_1_FIRST_CHIP_DMI, iniFileReader);
                _payload2SecondChipDMI = scanIniPayload(INI_KEY_PAYLOAD_2_SECOND_CHIP_DMI, iniFileReader);
                _payload3FirstChipMFK = scanIniPayload(INI_KEY_PAYLOAD_3_FIRST_CHIP_MFK, iniFileReader);
                _payload4SecondChipMFK = scanIniPayload(INI_KEY_PAYLOAD_4_SECOND_CHIP_MFK, iniFileReader);
            }
            catch (IniFileHelper.IniValueDoesntExistException e)
            {
                throw e;
            }
            finally
            {
                textReader.Close();
#pragma warning disable 162
                if (useEncryption)
                {
                    fileContentStream.Close();
                }

                fileStream.Close();
#pragma warning restore 162
            }
        }

        /// <summary>
        /// The array length is the number of values in the section, and the names are expected to
        /// be exactly 0 to Count-1. For example, names 0, 1 and 5 give a length of 3, and the
        /// lookup of "2" finds nothing.
        /// </summary>
        private static string[] scanIniPayload(string iniPayloadKeyName, IniFileHelper iniFileReader)
        {
            IDictionary payloadParameters = iniFileReader.GetValues(iniPayloadKeyName);

            string[] payload = new string[payloadParameters.Count];

            for (int i = 0; i < payload.Length; i++)
            {
                payload[i] = iniFileReader.GetValue(iniPayloadKeyName, i.ToString());
            }
            return payload;
        }

        /// <summary>
        /// Scans a header ini and returns a CommonHeaderValues.
        /// </summary>
        /// <param name="iniHeaderKeyName">The ini key of the header.</param>
        /// <param name="iniFileReader">The ini file reader.</param>
        /// <returns>The header values.</returns>
        private static CommonHeaderValuesFileBIN scanHeaders(string iniHeaderKeyName, IniFileHelper iniFileReader)
        {
            // All nine header names must be present in the section; the first missing one ends the
            // scan.
            CommonHeaderValuesFileBIN headers = new CommonHeaderValuesFileBIN();

            // Read the MODEL FAMILY.
            headers.MOD = iniFileReader.GetValue(iniHeaderKeyName, INI_VALUE_MOD);

            // Read the Driver.
            headers.DRV = iniFileReader.GetValue(iniHeaderKeyName, INI_VALUE_DRV);

            // Read Copycard ID.
            headers.PCH = iniFileReader.GetValue(iniHeaderKeyName, INI_VALUE_PCH);

            // Get the Alarm Area Enabled.
            headers.AlarmAreaEnabled = iniFileReader.GetValue(iniHeaderKeyName, INI_VALUE_ALARM_AREA_ENABLED);

            // Get the Application Area Enabled.
            headers.ApplicationAreaEnabled = iniFileReader.GetValue(iniHeaderKeyName, INI_VALUE_APPLICATION_AREA_ENABLED);

            // Get the Application Driver.
            headers.ApplicationDriver = iniFileReader.GetValue(iniHeaderKeyName, INI_VALUE_APPLICATION_DRIVER);

            // Get the Application Family.
            headers.ApplicationFamily = iniFileReader.GetValue(iniHeaderKeyName, INI_VALUE_APPLICATION_FAMILY);

            // Get the Application Release.
            headers.ApplicationRelease = iniFileReader.GetValue(iniHeaderKeyName, INI_VALUE_APPLICATION_RELEASE);

            // Get the Alarm Count.
            headers.AlarmCount = iniFileReader.GetValue(iniHeaderKeyName, INI_VALUE_ALARM_COUNT);

            return headers;
        }

        /// <summary>
        /// Gets the headers DMI calues.
        /// </summary>
        public CommonHeaderValuesFileBIN HeadersDMI
        {
            // The getters return the stored objects and arrays themselves, so changes made by a
            // caller alter this instance's data.
            get
            {
                return _headersDMI;
            }
        }

        /// <summary>
        /// Gets the headers MFK values.
        /// </summary>
        public CommonHeaderValuesFileBIN HeadersMFK
        {
            get
            {
                return _headersMFK;
            }
        }

        /// <summary>
        /// Get the first chip payload DMI.
        /// </summary>
        public string[] PayloadChip1FirstChipDMI
        {
            get
            {
                return _payload1FirstChipDMI;
            }
        }

        /// <summary>
        /// Get the second chip payload DMI.
        /// </summary>
        public string[] PayloadChip2SecondChipDMI
        {
            get
            {
                return _payload2SecondChipDMI;
            }
        }

        /// <summary>
        /// Get the first chip payload MFK.
        /// </summary>
        public string[] PayloadChip3FirstChipMFK
        {
            get
            {
                return _payload3FirstChipMFK;
            }
        }

        /// <summary>
        /// Get the second chip payload MFK.
        /// </summary>
        public string[] PayloadChip4SecondChipMFK
        {
            get
            {
                return _payload4SecondChipMFK;
            }
        }
    }
}
