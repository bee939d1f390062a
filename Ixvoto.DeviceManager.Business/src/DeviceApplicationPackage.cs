/*
 * Holds a firmware application package: header numbers, processor type, bootloader size,
 * extended-area start address and the raw payload bytes. The FWX-file constructor parses every
 * text field and decodes the payload from hex lines. Save turns the same fields back into decimal
 * text and hex lines and writes them through FWX, so a load followed by a save round-trips. Static
 * helpers load a HEX file into bytes, decide whether a payload needs the extended area, validate
 * an extended start address, and convert that address to and from its page, MSB and LSB bytes.
 */
using System;
using System.Text;
using DeviceManagerModel;
using Ixvoto.DeviceManager.Persistence;

namespace Ixvoto.DeviceManager.Business
{
    public class DeviceApplicationPackage
    {
        #region -- Constant values Definition --
        public const string MICROPROCESSOR_TYPE_ATMEL = "ATMEL";
        public const string MICROPROCESSOR_TYPE_MICROCHIP = "MICROCHIP";
        public const string MICROPROCESSOR_TYPE_DEFAULT = MICROPROCESSOR_TYPE_ATMEL;
        /// <summary>
        /// 0x00020000 is 131072 bytes, which is 128 KiB.
        /// </summary>
        public const int APPLICATION_DATA_SIZE_128 = 0x00020000;

        public const int BOOTLOADER_SIZE_1K = 1024;
        public const string BOOTLOADER_SIZE_1K_STRING = "1KB";
        public const int BOOTLOADER_SIZE_2K = 2048;
        public const string BOOTLOADER_SIZE_2K_STRING = "2KB";
        public const int BOOTLOADER_SIZE_4K = 4096;
        public const string BOOTLOADER_SIZE_4K_STRING = "4KB";
        public const int BOOTLOADER_SIZE_6K = 6144;
        public const string BOOTLOADER_SIZE_6K_STRING = "6KB";
        public const int BOOTLOADER_SIZE_8K = 8192;
        public const string BOOTLOADER_SIZE_8K_STRING = "8KB";
        public const int BOOTLOADER_SIZE_16K = 16384;
        public const string BOOTLOADER_SIZE_16K_STRING = "16KB";
        public const int BOOTLOADER_SIZE_DEFAULT = BOOTLOADER_SIZE_2K;

        // Unconfigured header values
        private const UInt16 HEADER_FIELD_UINT16_UNDEFINED = 0xFFFF;
        /// <summary>
        /// Unset numeric header fields use all-ones values, but the three start-address bytes
        /// default to 0x00.
        /// </summary>
        private const Byte HEADER_FIELD_BYTE_UNDEFINED = 0xFF;
        private const Byte HEADER_FIELD_AREA_START_ADDRESS_BYTE_UNDEFINED = 0x00;

        // Payload constant
        private const Byte PAYLOAD_LINE_BLOCK_SIZE = 16;
        private const Byte PAYLOAD_LINE_TOKEN_SIZE = 2;

        // Maximum payload sizes (byte count)
        private const Int32 APPLICATTION_EXTENDED_AREA_ADDRESS_MIN = 48;
        /// <summary>
        /// Inclusive bounds checked by ValidateExtendedApplicationAreaStartAddress.
        /// </summary>
        private const Int32 APPLICATTION_EXTENDED_AREA_ADDRESS_MAX = 130815;

        /// <summary>
        /// The upper limit on start address plus the bytes beyond 128 KiB, used by
        /// ValidateExtendedApplicationAreaSizeAndStartAddress.
        /// </summary>
        private const Int32 MFK_M1_APPLICATION_AVAILABLE_SPACE_WITH_EXTENDED_MODE = 130768;
        private const Int32 MFK_M2_APPLICATION_AVAILABLE_SPACE_WITH_EXTENDED_MODE = 131072;

        /// <summary>
        /// A payload longer than this many bytes counts as extended in IsExtendedApplicationArea.
        /// </summary>
        private const Int32 APPLICATION_NOT_EXTENDED_MODE_MAXIMUM_LENGHT = 131071;
        #endregion
        
        #region -- Private & Protected properties --
        private UInt16 _family = HEADER_FIELD_UINT16_UNDEFINED;
        private Byte _release = HEADER_FIELD_BYTE_UNDEFINED;
        private UInt16 _ICF = HEADER_FIELD_UINT16_UNDEFINED;
        private UInt16 _driver = HEADER_FIELD_UINT16_UNDEFINED;
        private Byte _encryption = HEADER_FIELD_BYTE_UNDEFINED;
        
        private Boolean _extendedAreaEnabled = false;
        private Byte _extendedAreaStartAddressPage = HEADER_FIELD_AREA_START_ADDRESS_BYTE_UNDEFINED;
        private Byte _extendedAreaStartAddressMSB = HEADER_FIELD_AREA_START_ADDRESS_BYTE_UNDEFINED;
        private Byte _extendedAreaStartAddressLSB = HEADER_FIELD_AREA_START_ADDRESS_BYTE_UNDEFINED;
        
        private String _microProcessorType = MICROPROCESSOR_TYPE_DEFAULT;
        private Int32 _bootLoaderSize = BOOTLOADER_SIZE_DEFAULT;

        /// <summary>
        /// Null only in an instance built by the private constructor; Save and the hex encoder
        /// dereference it.
        /// </summary>
        private Byte[] _payload = null;
        #endregion

        
        private DeviceApplicationPackage() { }
        public DeviceApplicationPackage(UInt16 family, Byte release, UInt16 ICF, UInt16 driver, Byte encryption, Byte[] payload, string microProcessorType, int bootLoaderSize, Boolean extendedAreaEnabled, Byte extendedAreaStartAddressPage, Byte extendedAreaStartAddressMSB, Byte extendedAreaStartAddressLSB)
        {
            this._family = family;
            this._release = release;
            this._ICF = ICF;
            this._driver = driver;
            this._encryption = encryption;
            this._payload = payload;
            this._microProcessorType = microProcessorType;
            this._bootLoaderSize = bootLoaderSize;
            this._extendedAreaEnabled = extendedAreaEnabled;
            this._extendedAreaStartAddressPage = extendedAreaStartAddressPage;
            this._extendedAreaStartAddressMSB = extendedAreaStartAddressMSB;
            this._extendedAreaStartAddressLSB = extendedAreaStartAddressLSB;
        }

        #region -- Exceptions --
        /// <summary>
        /// LoadHEX throws this in place of the HEX parser's checksum and format exceptions, so
        /// callers catch a single type.
        /// </summary>
        public class InvalidHexFileException : ApplicationException { }
        public class ExtendedHexNotSupported : ApplicationException { }
        #endregion


        /// <summary>
        /// Every header field is parsed from text, and a bad value throws. The processor type is
        /// upper-cased so that it matches the ATMEL and MICROCHIP constants. The three address
        /// bytes are parsed only when the extended area is enabled and are zero otherwise, so their
        /// text is not read when the flag is false.
        /// </summary>
        public DeviceApplicationPackage(string fwxFileName)
        {
            FWX fwx = new FWX(fwxFileName);
            this._family = UInt16.Parse(fwx.Family);
            this._release = Byte.Parse(fwx.Release);
            this._ICF = UInt16.Parse(fwx.ICF);
            this._driver = UInt16.Parse(fwx.Driver);
            this._encryption = Byte.Parse(fwx.Encryption);

            this._microProcessorType = fwx.MicroProcessorType.ToUpper();
            this._bootLoaderSize = Int32.Parse(fwx.BootLoaderSize);

            this._extendedAreaEnabled = Boolean.Parse(fwx.ExtendedAreaEnabled);
            if (this._extendedAreaEnabled)
            {
                this._extendedAreaStartAddressPage = Byte.Parse(fwx.ExtendedAreaStartAddressPage);
                this._extendedAreaStartAddressMSB = Byte.Parse(fwx.ExtendedAreaStartAddressMSB);
                this._extendedAreaStartAddressLSB = Byte.Parse(fwx.ExtendedAreaStartAddressLSB);
            }
            else
            {
                this._extendedAreaStartAddressPage = 0;
                this._extendedAreaStartAddressMSB = 0;
                this._extendedAreaStartAddressLSB = 0;
            }

            this._payload = getPayloadByteCollectionFromStringCollection(fwx.Payload);
        }
        
        /// <summary>
        /// Wraps HEX.LoadApplication, which receives the size limit. Checksum and format errors are
        /// rethrown as this class's InvalidHexFileException. Any other exception passes through
        /// unchanged.
        /// </summary>
        public static Byte[] LoadHEX(String filePath, Int32 hexFileSizeLimitInBytes)
        {
            Byte[] hexData = null;

            try
            {
                hexData = HEX.LoadApplication(filePath, hexFileSizeLimitInBytes);


            }
            catch (HEX.InvalidHexChecksumException)
            {
                throw new InvalidHexFileException();
            }
            catch (HEX.InvalidHexFileException)
            {
                throw new InvalidHexFileException();
            }

            return hexData;
        }

        /// <summary>
        /// Numbers and flags are written with ToString, which gives the decimal text and
        /// "True"/"False" that the FWX constructor parses back. The payload is split into
        /// 32-character hex lines.
        /// </summary>
        public void Save(String fileName)
        {
            String family = this._family.ToString();
            String release = this._release.ToString();
            String ICF = this._ICF.ToString();
            String driver = this._driver.ToString();
            String encryption = this._encryption.ToString();
            String microProcessorType = this._microProcessorType.ToString();
            String bootLoaderSizee = this._bootLoaderSize.ToString();

            String extendedAreaEnabled = this._extendedAreaEnabled.ToString();
            String extendedAreaStartAddressPage = this._extendedAreaStartAddressPage.ToString();
            String extendedAreaStartAddressMSB = this._extendedAreaStartAddressMSB.ToString();
            String extendedAreaStartAddressLSB = this._extendedAreaStartAddressLSB.ToString();
            
            String[] payload = this.getPayloadStringCollectionFromByteCollection(this._payload);

            FWX fwx = new FWX(fileName, 
                family, release, ICF, driver, encryption, 
                payload,
                microProcessorType, bootLoaderSizee,
                extendedAreaEnabled, extendedAreaStartAddressPage, extendedAreaStartAddressMSB, extendedAreaStartAddressLSB);
            fwx.Save();
        }

        /// <summary>
        /// The test is strictly greater than 131071 bytes, so a payload of 131071 bytes returns
        /// false and one of 131072 bytes returns true.
        /// </summary>
        public static bool IsExtendedApplicationArea(byte[] payloadToCheck)
        {
            if (payloadToCheck.Length > APPLICATION_NOT_EXTENDED_MODE_MAXIMUM_LENGHT)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Valid when 48 &lt;= address &lt;= 130815; for example, 47 returns false and 48 returns
        /// true.
        /// </summary>
        public static bool ValidateExtendedApplicationAreaStartAddress(Int32 extendedAreaStartAddress, Byte[] payload)
        {
            if (extendedAreaStartAddress < APPLICATTION_EXTENDED_AREA_ADDRESS_MIN || extendedAreaStartAddress > APPLICATTION_EXTENDED_AREA_ADDRESS_MAX)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only the bytes beyond the first 128 KiB count against the limit. For example, a
        /// 131172-byte payload has 100 extra bytes; start 130000 gives 130100 &lt;= 130768, so
        /// true, while start 130700 gives 130800, so false. A uint plus an int is computed as a
        /// long, so a shorter payload gives a negative size instead of wrapping.
        /// </summary>
        public static bool ValidateExtendedApplicationAreaSizeAndStartAddress(UInt32 extendedAreaStartAddress, Byte[] payload)
        {
            Int32 realPayloadSize = (payload.Length - APPLICATION_DATA_SIZE_128);

            if ((extendedAreaStartAddress + realPayloadSize) > MFK_M1_APPLICATION_AVAILABLE_SPACE_WITH_EXTENDED_MODE)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Produces ceil(length / 16) lines. For example, 40 bytes give 3 lines of 32, 32 and 16
        /// characters, and an empty array gives an empty result.
        /// </summary>
        private String[] getPayloadStringCollectionFromByteCollection(Byte[] payloadByteCollection)
        {
            Int32 collectionLength = (int)Math.Ceiling(payloadByteCollection.Length / (double)PAYLOAD_LINE_BLOCK_SIZE);
            String[] payloadStringCollection = new String[collectionLength];

            StringBuilder lineData = new StringBuilder();
            for (Int32 i = 1; i <= payloadByteCollection.Length; i++)
            {
                Byte dataByte = payloadByteCollection[i - 1];
                // "X2" gives two uppercase hex digits per byte, so 10 becomes "0A".
                lineData.Append(dataByte.ToString("X" + PAYLOAD_LINE_TOKEN_SIZE));

                // Flushes the buffer on every 16th byte and on the last byte, so a final partial
                // line is still stored.
                if ((i % PAYLOAD_LINE_BLOCK_SIZE) == 0 || payloadByteCollection.Length == i)
                {
                    // Maps the 1-based byte count to a 0-based line: i=16 gives 0, i=32 gives 1,
                    // and i=40 gives ceil(1.5)=2.
                    Int32 lineCounter = (int)Math.Ceiling((i / (Double)PAYLOAD_LINE_BLOCK_SIZE) - 1);
                    payloadStringCollection[lineCounter] = lineData.ToString();
                    lineData = new StringBuilder();
                }
            }

            return payloadStringCollection;
        }

        /// <summary>
        /// Every line except the last is assumed to be a full 16 bytes, and only the last line's
        /// length is measured. For example, 3 lines with a 16-character last line give 2*16+8=40
        /// bytes. An empty array throws on the index -1 lookup.
        /// </summary>
        private Byte[] getPayloadByteCollectionFromStringCollection(String[] payloadStringCollection)
        {
            String finalPayloadLine = payloadStringCollection[payloadStringCollection.Length - 1];
            Int32 payloadCollectionLenght = ((payloadStringCollection.Length - 1) * PAYLOAD_LINE_BLOCK_SIZE) + (finalPayloadLine.Length / PAYLOAD_LINE_TOKEN_SIZE);
            Byte[] payloadByteCollection = new Byte[payloadCollectionLenght];

            for (Int32 line = 0; line < payloadStringCollection.Length; line++)
            {
                String lineString = payloadStringCollection[line];
                // Integer division drops a trailing odd hex digit.
                Int32 bytesByLine = (lineString.Length / PAYLOAD_LINE_TOKEN_SIZE);
                for (Int32 ii = 0; ii < bytesByLine; ii++)
                {
                    String byteString = lineString.Substring(PAYLOAD_LINE_TOKEN_SIZE * ii, PAYLOAD_LINE_TOKEN_SIZE);
                    // Throws FormatException if the two characters are not hex digits.
                    Byte dataByte = System.Convert.ToByte(byteString, 16);
                    
                    // The output index assumes 16 bytes per line, so a short line before the last
                    // one leaves zero bytes at the end of its slot.
                    payloadByteCollection[line * PAYLOAD_LINE_BLOCK_SIZE + ii] = dataByte;
                }
            }

            return payloadByteCollection;
        }


        #region -- Public properties --
        public UInt16 Family
        {
            get { return this._family; }
        }

        public Byte Release
        {
            get { return this._release; }
        }

        public UInt16 ICF
        {
            get { return this._ICF; }
        }

        public UInt16 Driver
        {
            get { return this._driver; }
        }

        public Byte Encryption
        {
            get { return this._encryption; }
        }
        
        public String MicroProcessorType
        {
            get { return this._microProcessorType; }
        }

        public Int32 BootLoaderSize
        {
            get { return this._bootLoaderSize; }
        }
        
        public Boolean ExtendedAreaEnabled
        {
            get { return this._extendedAreaEnabled; }
        }

        public byte ExtendedAreaStartAddressPage
        {
            get { return this._extendedAreaStartAddressPage; }
        }

        public byte ExtendedAreaStartAddressMSB
        {
            get { return this._extendedAreaStartAddressMSB; }
        }

        public byte ExtendedAreaStartAddressLSB
        {
            get { return this._extendedAreaStartAddressLSB; }
        }
        
        public Byte[] Payload
        {
            get { return this._payload; }
        }
        #endregion



        /// <summary>
        /// Builds a 24-bit address from its three bytes: page 1, MSB 2, LSB 3 gives (1*256+2)*256+3
        /// = 66051.
        /// </summary>
        public static int calculateExtendedAreaStartAddressFromBytes(byte page, byte msb, byte lsb)
        {
            return ((page * 256) + msb) * 256 + lsb;
        }

        /// <summary>
        /// Reverses the address calculation: 66051 gives LSB 66051 % 256 = 3, MSB (66051/256) % 256
        /// = 258 % 256 = 2, and page 66051/65536 = 1. The divisions are integer, and bits above 24
        /// are dropped by the page's % 256.
        /// </summary>
        public static byte[] CalculateExtendedAreaStartAddressPageMSBLSB(int extendeAreaStartAddress)
        {
            Byte[] extendedAreaStartAddress = new Byte[3];
            extendedAreaStartAddress[2] = (byte)(extendeAreaStartAddress % 256); //LSB
            extendedAreaStartAddress[1] = (byte)(Convert.ToDecimal(extendeAreaStartAddress / 256) % 256); //MSB
            extendedAreaStartAddress[0] = (byte)(Convert.ToDecimal(extendeAreaStartAddress / 65536) % 256); //Page
            return extendedAreaStartAddress;
        }
    }

}
