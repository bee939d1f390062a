using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace Ixvoto.DeviceManager.Persistence
{
    /// <summary>
    /// Reads and writes a single firmware package: a [Header] section of settings and a [Payload]
    /// section whose keys are line numbers 0, 1, 2 and so on.
    /// </summary>
    public class FWX
    {


        /// <summary>
        /// File extension of a FWX-file.
        /// </summary>
        private const string FILE_EXTENSION_FWX_FILE = ".fwx";

        /// <summary>
        /// INI-value: Default Header section. Example: "[Header]"
        /// </summary>
        private const string INI_KEY_HEADER = "Header";
        
        /// <summary>
        /// INI-value: Payload section. Example: "[Payload]"
        /// </summary>
        private const string INI_KEY_PAYLOAD = "Payload";
        
        /// <summary>
        /// INI-value: Family ID. Example: "Family = 20" 
        /// </summary>
        private const string INI_VALUE_FAMILY = "Family";
        
        /// <summary>
        /// INI-value: Release ID. Example: "Release = 105"
        /// </summary>
        private const string INI_VALUE_RELEASE = "Release";
        
        /// <summary>
        /// INI-value: ICF ID. Example: "ICF = 3" 
        /// </summary>
        private const string INI_VALUE_ICF = "ICF";
        
        /// <summary>
        /// INI-value: Driver ID. Example: "Driver = 1"    
        /// </summary>
        private const string INI_VALUE_DRIVER = "Driver";

        /// <summary>
        /// INI-value: Encryption ID. Example: "Encryption = 0"
        /// </summary>
        private const string INI_VALUE_ENCRYPTION = "Encryption";

        /// <summary>
        /// INI-value: Microcontroller type. Example: "MicroType = ATMEL"
        /// </summary>
        private const string INI_VALUE_MICROTYPE = "MicroType";

        /// <summary>
        /// INI-value: Bootloader size. Example: "BootLoaderSize = 2048"
        /// </summary>
        private const string INI_VALUE_BOOTLOADER_SIZE = "BootLoaderSize";

        /// <summary>
        /// INI-value: ExtendedAreaEnabled: "ExtendedAreaEnabled = True | False"
        /// </summary>
        private const string INI_VALUE_EXTENDED_AREA_ENABLED = "ExtendedAreaEnabled";

        /// <summary>
        /// INI-value: ExtendedAreaStartAddressPage: "ExtendedAreaStartAddressPage = 0x01 - 0xFE"
        /// </summary>
        private const string INI_VALUE_EXTENDED_AREA_START_ADDRESS_PAGE = "ExtendedAreaStartAddressPage";

        /// <summary>
        /// INI-value: ExtendedAreaStartAddressMSB: "ExtendedAreaStartAddressMSB = 0x80 - 0x9F"
        /// </summary>
        private const string INI_VALUE_EXTENDED_AREA_START_ADDRESS_MSB = "ExtendedAreaStartAddressMSB";

        /// <summary>
        /// INI-value: ExtendedAreaStartAddressLSB: "ExtendedAreaStartAddressLSB = 0x00 - 0xFF"
        /// </summary>
        private const string INI_VALUE_EXTENDED_AREA_START_ADDRESS_LSB = "ExtendedAreaStartAddressLSB";






        private const int FWX_FILE_ENCODING_UTF8 = 65001; //value according to msdn numbering


        /// <summary>
        /// Every header value is kept as the raw string from the file or the constructor; no value
        /// is parsed or range-checked.
        /// </summary>
        private string _fileFullName = null;
        private string _family = null;
        private string _release = null;
        private string _ICF = null;
        private string _driver = null;
        private string _encryption = null;
        private string _microProcessorType = null;
        private string _bootLoaderSize = null;
        private string _extendedAreaEnabled = null;
        private string _extendedAreaStartAddressPage = null;
        private string _extendedAreaStartAddressMSB = null;
        private string _extendedAreaStartAddressLSB = null;

        private string[] _payload = null;


        /// <summary>
        /// Prevent illegal use of empty constructor.
        /// </summary>
        private FWX() { }

        /// <summary>
        /// This method creates an object from a specific FWX-file.
        /// Note that this method will throw an exception if vital parts of the FWX is
        /// missing.
        /// </summary>
        /// <param name="fileFullName">e.g. C:\Program Files\Ixvoto\DeviceManager\Downloads\FT\D_0C9E0000.fwx</param>
        public FWX(string fileFullName)
        {
            _fileFullName = fileFullName;
            // Loading happens in the constructor, so an object exists only when the file decrypted
            // and held every mandatory value.
            scanFwxFile(_fileFullName);
        }

        /// <summary>
        /// This method creates a new FWX object from the given data, which will write
        /// the FWX object into file when Save IS CALLED ONLY.
        /// 
        /// There will be no validity checks on the data given.
        /// </summary>
        /// <param name="fileFullName">e.g. C:\Program Files\Ixvoto\DeviceManager\Downloads\FT\D_0C9E0000.fwx</param>
        public FWX(string fileFullName, string family, string release, string ICF, string driver, string encryption, string[] payload, string microType, string bootLoaderSize, string extendedAreaEnabled, string extendedAreaStartAddressPage, string extendedAreaStartAddressMSB, string extendedAreaStartAddressLSB)
        {
            _fileFullName = fileFullName;
            _family = family;
            _release = release;
            _ICF = ICF;
            _driver = driver;
            _encryption = encryption;
            _payload = payload;
            _microProcessorType = microType;
            _bootLoaderSize = bootLoaderSize;
            _extendedAreaEnabled = extendedAreaEnabled;
            _extendedAreaStartAddressPage = extendedAreaStartAddressPage;
            _extendedAreaStartAddressMSB = extendedAreaStartAddressMSB;
            _extendedAreaStartAddressLSB = extendedAreaStartAddressLSB;
        }

        /// <summary>
        /// This method saves a new FWX object to file.
        /// </summary>
        public void Save()
        {
            Encoding encodingUTF8 = Encoding.GetEncoding(FWX_FILE_ENCODING_UTF8);

            // Packages are always written encrypted, and scanFwxFile always decrypts, so the two
            // must stay in step.
            bool encrypted = true;
            
            // Create overwrites an existing file, which is empty from this point on if the save
            // later fails.
            FileStream fileStream = File.Open(_fileFullName, FileMode.Create);
            Stream stream = fileStream;

            if (encrypted)
            {
                stream = CryptographyHelper.GetEncryptionStream(fileStream);
            }

            TextWriter textWriter = new StreamWriter(stream, encodingUTF8);

            IniFileHelper iniFile = new IniFileHelper();
            try
            {
                // [Header] section of the ini-file.
                iniFile.AddKey(INI_KEY_HEADER);
                System.Collections.IDictionary headerValues = iniFile.GetValues(INI_KEY_HEADER);
                // Each header value is added.
                headerValues.Add(INI_VALUE_FAMILY, _family);
                headerValues.Add(INI_VALUE_RELEASE, _release);
                headerValues.Add(INI_VALUE_ICF, _ICF);
                headerValues.Add(INI_VALUE_DRIVER, _driver);
                headerValues.Add(INI_VALUE_ENCRYPTION, _encryption);
                headerValues.Add(INI_VALUE_MICROTYPE, _microProcessorType);
                headerValues.Add(INI_VALUE_BOOTLOADER_SIZE, _bootLoaderSize);
                headerValues.Add(INI_VALUE_EXTENDED_AREA_ENABLED, _extendedAreaEnabled);
                headerValues.Add(INI_VALUE_EXTENDED_AREA_START_ADDRESS_PAGE, _extendedAreaStartAddressPage);
                headerValues.Add(INI_VALUE_EXTENDED_AREA_START_ADDRESS_MSB, _extendedAreaStartAddressMSB);
                headerValues.Add(INI_VALUE_EXTENDED_AREA_START_ADDRESS_LSB, _extendedAreaStartAddressLSB);


                // [Payload] section of the ini-file.
                iniFile.AddKey(INI_KEY_PAYLOAD);
                System.Collections.IDictionary payloadValues = iniFile.GetValues(INI_KEY_PAYLOAD);
                // each row of the Payload is added to the payload ini key using the file row number as the key.
                // this will make it possible to use the ini to find the first line as 0, second line as 1 etc.
                for (int i = 0; i < _payload.Length; i++)
                {
                    // Line numbers start at 0 with no gaps, which is what scanFwxFile needs to
                    // read them back in order.
                    payloadValues.Add(i.ToString(), _payload[i]);
                }

                // store the entire ini in the target file.
                iniFile.Save(textWriter);
            }
            catch (IOException ex)
            {
                // rethrow the IOException to the caller.
                throw ex;
            }
            finally
            {
                // The writer is closed first so the encrypted final block is flushed before the
                // file handle is closed.
                textWriter.Close();
                
                if (encrypted)
                {
                    stream.Close();
                    fileStream.Close();
                }
                else
                {
                    fileStream.Close();
                }
            }
        }



        /// <summary>
        /// Scans the encrypted FWX text file and stores the results of the INI scan in object memory.
        /// </summary>
        private void scanFwxFile(string fileFullName)
        {
            Encoding encodingUTF8 = Encoding.GetEncoding(FWX_FILE_ENCODING_UTF8);
              
            bool encrypted = true;
            
            // The file is always read through decryption. A plain-text file is not detected here.
            FileStream fileStream = File.Open(fileFullName, FileMode.Open, FileAccess.Read);
            Stream stream = fileStream;
            CryptoStream cryptoStream;

            if (encrypted)
            {
                cryptoStream = CryptographyHelper.GetDecryptionStream(fileStream);
                stream = cryptoStream;
            }

            TextReader textReader = new StreamReader(stream, encodingUTF8);

            IniFileHelper iniFile = new IniFileHelper(textReader);


            try
            {
                // [Header] section of the ini-file.
                _family = iniFile.GetValue(INI_KEY_HEADER, INI_VALUE_FAMILY);
                _release = iniFile.GetValue(INI_KEY_HEADER, INI_VALUE_RELEASE);
                _ICF = iniFile.GetValue(INI_KEY_HEADER, INI_VALUE_ICF);
                _driver = iniFile.GetValue(INI_KEY_HEADER, INI_VALUE_DRIVER);
                _encryption = iniFile.GetValue(INI_KEY_HEADER, INI_VALUE_ENCRYPTION);


                // Both fields share one try, so if BootLoaderSize is missing, a MicroType that was
                // present is also replaced by the defaults.
                try 
                {
                    _microProcessorType = iniFile.GetValue(INI_KEY_HEADER, INI_VALUE_MICROTYPE);
                    _bootLoaderSize = iniFile.GetValue(INI_KEY_HEADER, INI_VALUE_BOOTLOADER_SIZE);
                }
                // MicroType and BootLoaderSize might be missing, default to atmel.
                catch(IniFileHelper.IniValueDoesntExistException)
                {
                    _microProcessorType = "ATMEL";
                    // Defaults stand in for older packages that lack these keys. Save then writes
                    // them back out explicitly.
                    _bootLoaderSize = "2048";
                }

                // All four extended-area values fall back together. If any one is missing, values
                // already read are discarded, and the area is treated as disabled with empty
                // addresses.
                try
                {
                    _extendedAreaEnabled = iniFile.GetValue(INI_KEY_HEADER, INI_VALUE_EXTENDED_AREA_ENABLED);
                    _extendedAreaStartAddressPage = iniFile.GetValue(INI_KEY_HEADER, INI_VALUE_EXTENDED_AREA_START_ADDRESS_PAGE);
                    _extendedAreaStartAddressMSB = iniFile.GetValue(INI_KEY_HEADER, INI_VALUE_EXTENDED_AREA_START_ADDRESS_MSB);
                    _extendedAreaStartAddressLSB = iniFile.GetValue(INI_KEY_HEADER, INI_VALUE_EXTENDED_AREA_START_ADDRESS_LSB);
                }
                // Extended area values might be missing, default to disabled.
                catch (IniFileHelper.IniValueDoesntExistException)
                {
                    // This is "False", the same text Boolean.ToString gives, so callers can parse
                    // it with bool.Parse.
                    _extendedAreaEnabled = Boolean.FalseString;
                    _extendedAreaStartAddressPage = String.Empty;
                    _extendedAreaStartAddressMSB = String.Empty;
                    _extendedAreaStartAddressLSB = String.Empty;
                }

                // [Payload] section of the ini-file.
                System.Collections.IDictionary payloadCollection = iniFile.GetValues(INI_KEY_PAYLOAD);
                // The array size comes from the number of payload keys. Keys must be 0 through
                // Count-1, because any gap makes GetValue throw for a missing index.
                _payload = new string[payloadCollection.Count];
                // loop through payload values and collect as _payload strings.
                for (int i = 0; i < payloadCollection.Count; i++)
                {
                    _payload[i] = iniFile.GetValue(INI_KEY_PAYLOAD, i.ToString());
                }
            }
            // a mandatory value is missing, rethrow the exception.
            catch (IniFileHelper.IniValueDoesntExistException ex)
            {
                // Family, Release, ICF, Driver, Encryption and the Payload section are mandatory.
                // A missing one reaches the caller after the streams are closed in finally.
                throw ex;
            }
            finally
            {
                textReader.Close();
                
                if (encrypted)
                {
                    // The decrypting stream is closed before the underlying file.
                    stream.Close();
                }

                fileStream.Close();
            }
        }




        /// <summary>
        /// Gets the Family number of the FWX file.
        /// </summary>
        public string Family
        {
            get
            {
                return _family;
            }
        }

        /// <summary>
        /// Gets the Release number of the FWX file.
        /// </summary>
        public string Release
        {
            get
            {
                return _release;
            }
        }

        /// <summary>
        /// Gets the ICF number of the FWX file.
        /// </summary>
        public string ICF
        {
            get
            {
                return _ICF;
            }
        }

        /// <summary>
        /// Gets the Driver number of the FWX file.
        /// </summary>
        public string Driver
        {
            get
            {
                return _driver;
            }
        }

        /// <summary>
        /// Gets the microprocessor type of the FWX file.
        /// </summary>
        public string MicroProcessorType
        {
            get
            {
                return _microProcessorType;
            }
        }

        /// <summary>
        /// Gets the bootload size of the FWX file.
        /// </summary>
        public string BootLoaderSize
        {
            get
            {
                return _bootLoaderSize;
            }
        }

        /// <summary>
        /// Gets the extended area enabled.
        /// </summary>
        public string ExtendedAreaEnabled
        {
            get
            {
                return _extendedAreaEnabled;
            }
        }

        /// <summary>
        /// Gets the extended area start address page.
        /// </summary>
        public string ExtendedAreaStartAddressPage
        {
            get
            {
                return _extendedAreaStartAddressPage;
            }
        }

        /// <summary>
        /// Gets the extended area start address most significant byte.
        /// </summary>
        public string ExtendedAreaStartAddressMSB
        {
            get
            {
                return _extendedAreaStartAddressMSB;
            }
        }

        /// <summary>
        /// Gets the extended area start address least significant byte.
        /// </summary>
        public string ExtendedAreaStartAddressLSB
        {
            get
            {
                return _extendedAreaStartAddressLSB;
            }
        }

        /// <summary>
        /// Gets the encryption of the FWX file.
        /// </summary>
        public string Encryption
        {
            get
            {
                return _encryption;
            }
        }

        /// <summary>
        /// Gets the payload of the FWX file.
        /// </summary>
        public string[] Payload
        {
            get
            {
                return _payload;
            }
        }
    }
}
