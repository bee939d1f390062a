/*
 * Converts between arrays of 16-bit words or bytes and Intel HEX text records, and also writes a
 * raw big-endian binary dump. Saving builds the whole record text in GetBinaryMapText: an optional
 * type 04 upper-address record, then 16-byte data records with two's-complement checksums, then
 * the end record. Loading goes through loadHex, which reads the file twice with a fresh
 * ReaderHelper each time. The first pass classifies lines, checks checksums and finds the highest
 * address; the second copies data bytes into a 0xFF-filled buffer of that size. ReaderHelper
 * carries the base set by an address record forward to the data lines that follow it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace Ixvoto.DeviceManager.Persistence
{
    /// <summary>
    /// The HEX utility provides methods to read and write application, data,
    /// and memory-map files according to the Intel Hex file format.
    /// </summary>
    /// <remarks>
    /// NOTE: This includes support for 32-bit values that are stored in two
    ///       16-bit words in the data map. Data map files created directly by
    ///       third-party download utilities using the MPLAB (Microchip Link)
    ///       download protocol on a 32-bit device will store the lower 16 bits
    ///       in the data map at the next 16-bit offset and will not write 0x0000
    ///       in the same address in which the lower 16 bits are written. This
    ///       format is supported as well via use of the '32bit' boolean switch
    ///       in the saving methods below.
    /// </remarks>
    // WARNING: If an unexpected exception is thrown during HEX loading, the HEX File will not be parsed
    //          to the end and the file stream will remain open, locked, and non-deletable.
    public static class HEX
    {
        #region Private Constants

        /// <summary>
        /// Byte count of a type 04 record, whose payload is the two-byte upper half of the address.
        /// </summary>
        private const int PAYLOAD_BYTES_PER_ROW_EXTENDED_LINEAR_ADDRESS_OFFSET = 2;
        /// <summary>
        /// Payload size of each data record written by GetBinaryMapText. The same value, 16, is
        /// also the radix in every Convert call in ReaderHelper, so those calls parse hexadecimal.
        /// </summary>
        private const int PAYLOAD_BYTES_PER_ROW_DATA = 16;

        private const int RECORD_TYPE_DATA_RECORD = 0x0;
        private const int RECORD_TYPE_EXTENDED_LINEAR_ADDRESS_OFFSET = 0x4;

        /// <summary>
        /// End record: zero bytes, address 0000, type 01, checksum FF.
        /// </summary>
        private const string HEX_FILE_TERMINATOR = ":00000001FF";

        /// <summary>
        /// Value given to every buffer byte that no data record covers.
        /// </summary>
        private const byte DEFAULT_FILL_APPLICATION_DATA = 0xFF;

        #endregion

        #region Public Methods

        /// <summary>
        /// Writes the records from GetBinaryMapText to the file, deleting any existing file first.
        /// A nonzero MSW becomes a type 04 record, and the LSW is the 16-bit address of the first
        /// data record.
        /// </summary>
        public static void Save(string fileFullName, short[] binaryWordCollection, int extendedLinearAddressOffsetMSW, int extendedLinearAddressOffsetLSW, bool isWord32Bit)
        {
            FileInfo fileInfo = new FileInfo(fileFullName);

            if (fileInfo.Exists)
            {
                fileInfo.Delete();
            }

            // CreateText writes UTF-8 text, and Close below flushes the buffered content to the
            // file.
            StreamWriter streamWriter = fileInfo.CreateText();

            string hexFileContent = GetBinaryMapText(binaryWordCollection, extendedLinearAddressOffsetMSW, extendedLinearAddressOffsetLSW, isWord32Bit);

            streamWriter.Write(hexFileContent);
            streamWriter.Close();
        }

        /// <summary>
        /// Writes the optional header bytes, then each word as two bytes, most significant first;
        /// FileMode.Create truncates an existing file. For example, the word 0x1234 becomes bytes
        /// 0x12, 0x34, the same order LoadBinaryMap reads back.
        /// </summary>
        public static void SaveAsRawBIN(string fileFullName, byte[] optionalHeaderByteArray, short[] binaryWordCollection)
        {
            FileStream fileStream = new FileStream(fileFullName, FileMode.Create, FileAccess.Write);

            if (optionalHeaderByteArray != null && optionalHeaderByteArray.Length > 0)
            {
                fileStream.Write(optionalHeaderByteArray, 0, optionalHeaderByteArray.Length);
            }

            foreach (short currentWord in binaryWordCollection)
            {
                // The shift sign-extends negative words, and the mask and byte cast keep only the
                // eight bits wanted, so (short)0xFF00 gives 0xFF here.
                byte currentMSB = (byte)((currentWord >> 8) & 0xFF);
                byte currentLSB = (byte)(currentWord & 0xFF);

                fileStream.Write(new byte[] { currentMSB, currentLSB} , 0, 2);
            }

            fileStream.Close();
        }

        /// <summary>
        /// Loads the file as big-endian words with extended records disallowed, so any type 02, 04
        /// or 05 record met before the first pass stops raises ExtendedHexFileNotSupported.
        /// </summary>
        public static short[] LoadBinaryMap(string fileFullName, int sizeLimitToLoad)
        {
            byte[] binaryByteMap = loadHex(fileFullName, sizeLimitToLoad, false);

            int currentIndex = 0;
            List<Int16> binaryWordMap = new List<Int16>();

            // Pairing needs an even byte count. The buffer length is one past the highest data
            // byte, so a last record ending at 0x0011 gives 17 bytes and is rejected here.
            if (binaryByteMap.Length % 2 == 1)
            {
                throw new InvalidHexFileException();
            }

            while (currentIndex < binaryByteMap.Length)
			{
                // Bytes pair as high then low, so 0xFF, 0xFE gives 65534, which the Int16 cast
                // wraps to -2.
                int currentWordAsInt32 = (binaryByteMap[currentIndex] << 8) + binaryByteMap[currentIndex + 1];
                Int16 currentWordAsInt16 = (Int16)currentWordAsInt32;
                binaryWordMap.Add(currentWordAsInt16);

                currentIndex += 2;
			}

            return binaryWordMap.ToArray();
        }

        /// <summary>
        /// Returns the raw byte image and accepts extended address records, so data may sit above
        /// 0xFFFF.
        /// </summary>
        public static byte[] LoadApplication(string fileFullName, int sizeLimitToLoad)
        {
            return loadHex(fileFullName, sizeLimitToLoad, true);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the complete HEX text in memory. Each data record carries 16 bytes: eight words
        /// in 16-bit mode, or four words each followed by a 0000 word in 32-bit mode. Each word is
        /// written most significant byte first.
        /// </summary>
        public static string GetBinaryMapText(short[] wordCollection, 
                                              int extendedLinearAddressOffsetMSW, 
                                              int extendedLinearAddressOffsetLSW, 
                                              bool isWord32Bit)
        {
            StringBuilder hexFileContent = new StringBuilder();
            // Assume 16 bytes per line.
            int bytesPerLine = PAYLOAD_BYTES_PER_ROW_DATA;

            int payloadWordsPerLine = bytesPerLine / 2;

            if (isWord32Bit)
            {
                payloadWordsPerLine = bytesPerLine / 4;
            }

            // Integer division means only full records are written: 20 words in 16-bit mode give
            // two records, and the last four words are not written.
            int numberOfLinesPerSegment = wordCollection.Length / payloadWordsPerLine;

            // An upper address of zero needs no type 04 record, since a reader starts from a base
            // of zero.
            if (extendedLinearAddressOffsetMSW != 0)
            {
                int checkSumCalculation = 0;

                hexFileContent.Append(":");
                hexFileContent.Append(PAYLOAD_BYTES_PER_ROW_EXTENDED_LINEAR_ADDRESS_OFFSET.ToString("X2"));
                checkSumCalculation += PAYLOAD_BYTES_PER_ROW_EXTENDED_LINEAR_ADDRESS_OFFSET;

                // A type 04 record carries address 0000, which adds nothing to the checksum.
                hexFileContent.Append(0.ToString("X4"));

                hexFileContent.Append(RECORD_TYPE_EXTENDED_LINEAR_ADDRESS_OFFSET.ToString("X2"));
                checkSumCalculation += RECORD_TYPE_EXTENDED_LINEAR_ADDRESS_OFFSET;

                hexFileContent.Append(extendedLinearAddressOffsetMSW.ToString("X4"));
                // Both bytes of the MSW enter the sum. For MSW 0x0001: 2 + 4 + 0x00 + 0x01 = 7,
                // negated to 0xF9, giving :020000040001F9.
                checkSumCalculation += ((extendedLinearAddressOffsetMSW >> 8) & 0xFF) + (extendedLinearAddressOffsetMSW & 0xFF);

                // Only the low byte of the sum matters. Negating it as a byte gives the two's
                // complement, so all record bytes plus the checksum sum to zero modulo 256.
                byte checksumByte = BitConverter.GetBytes(checkSumCalculation)[0];
                checksumByte = (byte)(-checksumByte);

				hexFileContent.Append(checksumByte.ToString("X2"));
                hexFileContent.Append(Environment.NewLine);
			}

            for (int currentLineIndex = 0;
                 currentLineIndex < numberOfLinesPerSegment;
                 currentLineIndex++)
            {
                int checkSumCalculation = 0;

                hexFileContent.Append(":");
                hexFileContent.Append(bytesPerLine.ToString("X2")); // Data length (bytes)
                checkSumCalculation += bytesPerLine;

                // Each record advances 16 bytes from the LSW base, kept to 16 bits. For LSW
                // 0x1000, record index 2 gets 0x1000 + 32 = 0x1020; past 0xFFFF the address wraps
                // to 0x0000 and no new type 04 record is written.
                int currentExtendedLinearAddress = (extendedLinearAddressOffsetLSW +
                                                    currentLineIndex * bytesPerLine) & 0xFFFF;
                
                hexFileContent.Append(currentExtendedLinearAddress.ToString("X4"));
                // Summing both address bytes gives the same total whatever byte order BitConverter
                // uses.
                byte[] currentAddressBytes = BitConverter.GetBytes(currentExtendedLinearAddress);
                checkSumCalculation += currentAddressBytes[0] + currentAddressBytes[1];

                // Record type 00 adds zero to the checksum, so nothing is added.
                hexFileContent.Append(0.ToString("X2"));

                int currentWord = 0; 
                for (int currentWordIndex = 0; 
                     currentWordIndex < payloadWordsPerLine;
                     currentWordIndex++)
                {
                    // Index into the flat word array; in 16-bit mode, record 1 starts at word 8.
                    currentWord = payloadWordsPerLine * currentLineIndex + currentWordIndex;
                    short currentWordOnLine = wordCollection[currentWord];

                    // X4 on a short formats its 16 bits, so -2 becomes FFFE, with the high byte
                    // first in the text.
                    hexFileContent.Append(currentWordOnLine.ToString("X4"));
                    byte[] currentWordOnLineBytes = BitConverter.GetBytes(currentWordOnLine);
                    checkSumCalculation += currentWordOnLineBytes[0] + currentWordOnLineBytes[1];

                    // 32-bit word conversion functionality
                    if (isWord32Bit)
                    {
                        // The padding word is zero, so the checksum needs no update.
                        hexFileContent.Append(0.ToString("X4"));
                    }
                }

                // For example, a sum of 0x1F3 keeps 0xF3, and -0xF3 as a byte is 0x0D.
                byte checksumByte = BitConverter.GetBytes(checkSumCalculation)[0];
                checksumByte = (byte)(-checksumByte);

                hexFileContent.Append(checksumByte.ToString("X2"));
                hexFileContent.Append(Environment.NewLine);
            }

            // The end record is written even when the word array yields no data records.
            hexFileContent.Append(HEX_FILE_TERMINATOR);
            hexFileContent.Append(Environment.NewLine);

            return hexFileContent.ToString();
        }
        
        /// <summary>
        /// Open the HEX file stored in the specified file for reading as bytes.
        /// </summary>
        /// <param name="fileFullName">Full path to the file to read from.</param>
        /// <param name="sizeLimitToLoad">Max number of bytes to read from file (truncate beyond).</param>
        /// <param name="isExtendedHexAllowed">
        /// True if the HEX file allows usage of the Extended HEX format either in
        /// the header, body, or footer of the Hex file.
        /// </param>
        private static byte[] loadHex(string fileFullName, int sizeLimitToLoad, bool isExtendedHexAllowed)
        {
            // The first pass only classifies and validates lines. It records in maxAddressLoaded
            // one past the highest data byte, so the buffer can be sized before any byte is
            // stored.
            TextReader textReader = new StreamReader(fileFullName);
            int maxAddressLoaded = 0;
            ReaderHelper readerHelper = new ReaderHelper();

            string line = string.Empty;

            // Verify the file structure and determine the maximum bytes to read up to the terminating line.
            while ((line = textReader.ReadLine()) != null)
            {
                try
                {
                    // An unrecognized record type throws HexLineFormatException, which is rethrown
                    // as InvalidHexFileException after the reader is closed.
                    readerHelper.ParseNewLine(line);
                }
                catch (ReaderHelper.HexLineFormatException)
                {
                    textReader.Close();
                    throw new InvalidHexFileException();
                }

                // The end record stops the scan, and lines after it are ignored in both passes.
                if (ReaderHelper.HexLineType.FileTerminator == readerHelper.CurrentLineType)
                {
                    break;
                }

                // Checksums are checked on data and address records; empty lines pass.
                if (!readerHelper.VerifyLineChecksum())
                {
                    textReader.Close();
                    throw new InvalidHexChecksumException();
                }

                if (ReaderHelper.HexLineType.Data == readerHelper.CurrentLineType)
                {
                    // The end address is exclusive: a record at 0x0100 with 16 bytes and no base
                    // gives 0x0110.
                    int currentMaxLinearAddress = readerHelper.GetLastAddressOfLine();
                    
                    if (currentMaxLinearAddress > maxAddressLoaded)
                        maxAddressLoaded = currentMaxLinearAddress;

                    // Once the limit is reached, the size is capped at sizeLimitToLoad and the
                    // scan stops. Later lines are then neither checksum-checked nor counted toward
                    // IsExtendedHex.
                    if (maxAddressLoaded >= sizeLimitToLoad)
                    {
                        maxAddressLoaded = sizeLimitToLoad;
                        break;
                    }
                }
            }

            // Only address records met before the scan stopped have set IsExtendedHex.
            if (readerHelper.IsExtendedHex && !isExtendedHexAllowed)
            {
                textReader.Close();
                throw new ExtendedHexFileNotSupported();
            }

            readerHelper = null;
            textReader.Close();

            // Gaps that no record covers stay 0xFF.
            byte[] applicationByteCollection = createApplicationByteCollectionEmpty(maxAddressLoaded);
      
            textReader = new StreamReader(fileFullName);
            // A fresh helper starts with zero bases, so the second pass applies the same bases in
            // the same order as the first.
            readerHelper = new ReaderHelper();
            line = string.Empty;

            while ((line = textReader.ReadLine()) != null)
            {
                // Every line is re-parsed, so each address record updates the base before the data
                // lines that follow it.
                readerHelper.ParseNewLine(line);

                if (ReaderHelper.HexLineType.Data == readerHelper.CurrentLineType)
                {
                    Dictionary<int, byte> data = readerHelper.GetDataFromCurrentLine();
                    
                    foreach (KeyValuePair<int, byte> kvp in data)
                    {
                        // Copying from this line stops at the first address at or beyond the
                        // limit.
                        if (kvp.Key < sizeLimitToLoad)
                        {
                            applicationByteCollection[kvp.Key] = kvp.Value;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                else if (ReaderHelper.HexLineType.FileTerminator == readerHelper.CurrentLineType)
                {
                    break;
                }
            }

            textReader.Close();

            return applicationByteCollection;
        }

        /// <summary>
        /// Allocates the image and pre-fills it; a size of zero gives an empty array.
        /// </summary>
        private static byte[] createApplicationByteCollectionEmpty(int size)
        {
            byte[] applicationBytes = new byte[size];

            for (int currentIndex = 0; currentIndex < size; currentIndex++)
            {
                applicationBytes[currentIndex] = DEFAULT_FILL_APPLICATION_DATA;
            }

            return applicationBytes;
        }
        #endregion

        #region Public Exceptions

        /// <summary>
        /// All three exceptions derive from FormatException, so one catch covers any malformed
        /// file. This one is thrown when a record's stored checksum differs from the computed one.
        /// </summary>
        public class InvalidHexChecksumException : System.FormatException
        {
            public InvalidHexChecksumException()
            {
            }
        }

        /// <summary>
        /// Thrown for an unrecognized record type, and by LoadBinaryMap for an odd-length byte
        /// image.
        /// </summary>
        public class InvalidHexFileException : System.FormatException
        {
            public InvalidHexFileException()
            {
            }
        }

        /// <summary>
        /// Thrown when address records appear in a file loaded by LoadBinaryMap.
        /// </summary>
        public class ExtendedHexFileNotSupported : System.FormatException
        {
            public ExtendedHexFileNotSupported()
            {
            }
        }

        #endregion

        #region Reader Helper private class

        /// <summary>
        /// ReaderHelper is a private class that provides utilities for reading hex files.
        /// </summary>
        internal class ReaderHelper
        {
            #region Internal Enums and Constants

            /// <summary>
            /// Classification of the current line. Undefined makes ParseNewLine throw, and Empty
            /// covers blank lines and type 03 records.
            /// </summary>
            internal enum HexLineType
            {
                Undefined = 0,
                Empty,
                FileTerminator,
                SegmentAddressOffset,
                SegmentAddressStart,
                LinearAddressOffset,
                LinearAddressStart,
                Data
            }

            /// <summary>
            /// Selects which stored base GetDataFromCurrentLine adds to each data address.
            /// </summary>
            private enum OffsetType
            {
                None = 0,
                Segment,
                Linear
            }


            // Record layout as defined by the Intel Hex File format (http://en.wikipedia.org/wiki/Intel_HEX):
            // :020000040000FA
            private const string HEX_LINE_START_CODE = ":";
            /// <summary>
            /// Record-type codes, compared against characters 7 and 8 of the line.
            /// </summary>
            private const string HEX_LINE_TYPE_DATA = "00";
            private const string HEX_LINE_TYPE_EOF = "01";
            private const string HEX_LINE_TYPE_EXTENDED_SEGMENT_ADDRESS_OFFSET = "02";
            private const string HEX_LINE_TYPE_EXTENDED_SEGMENT_ADDRESS_START = "03";
            private const string HEX_LINE_TYPE_EXTENDED_LINEAR_ADDRESS_OFFSET = "04";
            private const string HEX_LINE_TYPE_EXTENDED_LINEAR_ADDRESS_START = "05";

            /// <summary>
            /// Character offsets in a record such as :10010000…: byte count at 1, address at 3,
            /// type at 7, data at 9. The checksum follows at 9 + 2 × byte count.
            /// </summary>
            private const int HEX_LINE_START_POSITION_BYTE_COUNT = 1;
            private const int HEX_LINE_START_POSITION_ADDRESS = 3;
            private const int HEX_LINE_START_POSITION_LINE_TYPE = 7;
            private const int HEX_LINE_START_POSITION_DATA = 9;

            #endregion

            #region Private Member variables
            
            /// <summary>
            /// This state persists across ParseNewLine calls. The base set by an address record
            /// applies to every later data line until another address record replaces it.
            /// </summary>
            private string _currentHexLine = null;
            private OffsetType _currentOffsetType = OffsetType.None;

            private int _currentSegmentAddressOffset = 0;

            private int _currentLinearAddressStart = 0;
            private int _currentLinearAddressOffset = 0;

            private HexLineType _currentLineType = HexLineType.Undefined;

            /// <summary>
            /// Once set by a type 02, 04 or 05 record, this stays true for the helper's lifetime.
            /// </summary>
            private bool _isExtendedHex = false;

            #endregion

            #region Constructors

            internal ReaderHelper()
            {
                _currentSegmentAddressOffset = 0;
            }

            #endregion

            #region Internal Methods and Properties

            /// <summary>
            /// Must be called for each line before any other method, since all decoding reads
            /// _currentHexLine.
            /// </summary>
            internal void ParseNewLine(string hexLine)
            {
                _currentHexLine = hexLine;

                decodeLineInformation();

                if (_currentLineType == HexLineType.Undefined)
                {
                    throw new HexLineFormatException();
                }
            }

            private void decodeLineInformation()
            {
                // A null or empty line counts as Empty. Other lines are classified by characters 7
                // and 8 alone, and a non-empty line shorter than nine characters makes Substring
                // throw ArgumentOutOfRangeException.
                if (_currentHexLine != null && _currentHexLine != string.Empty)
                {
                    switch (_currentHexLine.Substring(HEX_LINE_START_POSITION_LINE_TYPE, 2))
                    {
                        case HEX_LINE_TYPE_DATA:
                            _currentLineType = HexLineType.Data;
                            break;
                        case HEX_LINE_TYPE_EXTENDED_SEGMENT_ADDRESS_OFFSET:
                            _currentLineType = HexLineType.SegmentAddressOffset;
                            _currentOffsetType = OffsetType.Segment;
                            _isExtendedHex = true;
                            updateSegmentAddressOffset();
                            break;
                        // Type 04 also selects Segment mode: its value, shifted left by 16,
                        // becomes the segment base that GetDataFromCurrentLine adds.
                        case HEX_LINE_TYPE_EXTENDED_LINEAR_ADDRESS_OFFSET:
                            _currentLineType = HexLineType.LinearAddressOffset;
                            _currentOffsetType = OffsetType.Segment;
                            _isExtendedHex = true;
                            updateExtendedSegmentAddressOffset();
                            break;
                        case HEX_LINE_TYPE_EXTENDED_LINEAR_ADDRESS_START:
                            _currentLineType = HexLineType.LinearAddressStart;
                            updateLinearAddressStart();
                            _isExtendedHex = true;
                            break;
                        case HEX_LINE_TYPE_EOF:
                            _currentLineType = HexLineType.FileTerminator;
                            break;
                        // Type 03 records are treated like blank lines and change no state.
                        case HEX_LINE_TYPE_EXTENDED_SEGMENT_ADDRESS_START:
                            _currentLineType = HexLineType.Empty;
                            break;
                        default:
                            _currentLineType = HexLineType.Undefined;
                            break;
                    }
                }
                else
                {
                    _currentLineType = HexLineType.Empty;
                }
            }

            private void updateSegmentAddressOffset()
            {
                // Reads the payload's four hex digits; payload 1000 gives 0x1000 << 4 = 0x10000 as
                // the base.
                string numberString = _currentHexLine.Substring(HEX_LINE_START_POSITION_DATA, 4);
                int numberParsed = Convert.ToInt32(numberString, PAYLOAD_BYTES_PER_ROW_DATA);

                int addressFromOffset = numberParsed << 4;
                _currentLinearAddressOffset = 0;
                _currentSegmentAddressOffset = addressFromOffset;
            }

            private void updateExtendedSegmentAddressOffset()
            {
                // Payload 0001 gives 0x0001 << 16 = 0x10000 as the base.
                string numberString = _currentHexLine.Substring(HEX_LINE_START_POSITION_DATA, 4);
                int numberParsed = Convert.ToInt32(numberString, PAYLOAD_BYTES_PER_ROW_DATA);

                int addressFromOffset = numberParsed << PAYLOAD_BYTES_PER_ROW_DATA;
                _currentLinearAddressOffset = 0;
                _currentSegmentAddressOffset = addressFromOffset;
            }

            private void updateLinearAddressOffset()
            {
                string numberString = _currentHexLine.Substring(HEX_LINE_START_POSITION_DATA, 4);
                int numberParsed = Convert.ToInt32(numberString, PAYLOAD_BYTES_PER_ROW_DATA);

                int addressFromOffset = numberParsed << PAYLOAD_BYTES_PER_ROW_DATA;
                _currentSegmentAddressOffset = 0;
                _currentLinearAddressOffset = addressFromOffset;
            }

            private void updateLinearAddressStart()
            {
                // Only the first four hex digits of the payload are read.
                string numberString = _currentHexLine.Substring(HEX_LINE_START_POSITION_DATA, 4);
                int numberParsed = Convert.ToInt32(numberString, PAYLOAD_BYTES_PER_ROW_DATA);

                _currentLinearAddressStart = numberParsed;
            }

            /// <summary>
            /// Maps each byte on the current data line to its absolute address. With segment base
            /// 0x10000, line address 0x0010 and byte index 3, the address is 0x10013.
            /// </summary>
            internal Dictionary<int, byte> GetDataFromCurrentLine()
            {
                Dictionary<int, byte> byteDictionary = new Dictionary<int, byte>();

                int lineByteCount = decodeLineByteCount();
                int lineAddress = decodeLineAddress();

                for (int currentByteIndex = 0; currentByteIndex < lineByteCount; currentByteIndex++)
                {
                    int byteStringPosition = HEX_LINE_START_POSITION_DATA + currentByteIndex * 2;
                    string byteString = _currentHexLine.Substring(byteStringPosition, 2);
                    byte currentByte = Convert.ToByte(byteString, PAYLOAD_BYTES_PER_ROW_DATA);
                    
                    int currentAddress = lineAddress + currentByteIndex;

                    switch (_currentOffsetType)
                    {
                        case OffsetType.None:
                            break;
                        case OffsetType.Segment:
                            currentAddress += _currentSegmentAddressOffset;
                            break;
                        case OffsetType.Linear:
                            currentAddress += _currentLinearAddressStart + _currentLinearAddressOffset;
                            break;
                        default:
                            break;
                    }

                    byteDictionary.Add(currentAddress, currentByte);
                }

                return byteDictionary;
            }

            
            /// <summary>
            /// Returns one past the last byte of the line, adding only the segment base; loadHex
            /// uses it to size the buffer.
            /// </summary>
            internal int GetLastAddressOfLine()
            {
                int addressFound = decodeLineAddress();
                int numberOfBytesOnLine = decodeLineByteCount();

                int lastAddress = addressFound + numberOfBytesOnLine + _currentSegmentAddressOffset;
                
                return lastAddress;
            }

            private int decodeLineAddress()
            {
                string addressString = _currentHexLine.Substring(HEX_LINE_START_POSITION_ADDRESS, 4);
                int addressParsed = Convert.ToInt32(addressString, PAYLOAD_BYTES_PER_ROW_DATA);

                return addressParsed;
            }

            private int decodeLineByteCount()
            {
                string byteCountString = _currentHexLine.Substring(HEX_LINE_START_POSITION_BYTE_COUNT, 2);
                int byteCountParsed = Convert.ToInt32(byteCountString, PAYLOAD_BYTES_PER_ROW_DATA);

                return byteCountParsed;
            }

            /// <summary>
            /// Sums the byte count, both address bytes, the type and the data bytes, which are the
            /// character pairs from index 1 up to the checksum. For :020000040001F9 the sum is 7,
            /// whose negation 0xF9 matches.
            /// </summary>
            internal bool VerifyLineChecksum()
            {
                bool isChecksumOk = false;
                int sumOfBytesMod256 = 0;

                // Since empty lines, EOF lines, and unrecognized lines are not input, assume they are correct.
                if (HexLineType.Empty != _currentLineType &&
                    HexLineType.FileTerminator != _currentLineType &&
                    HexLineType.Undefined != _currentLineType)
                {
                    // Note that checksum is the two's complement of the sum of bytes. (sum including checksum is 0x00 in the LSB)
                    int byteCount = decodeLineByteCount();
                    int currentByteIndex = 1;

                    for (;
                        currentByteIndex < (HEX_LINE_START_POSITION_DATA + (byteCount * 2));
                        currentByteIndex += 2)
                    {
                        string byteString = _currentHexLine.Substring(currentByteIndex, 2);
                        byte currentByte = Convert.ToByte(byteString, PAYLOAD_BYTES_PER_ROW_DATA);
                        sumOfBytesMod256 += currentByte; // sumOfBytes is an 32-bit number. Only interested in the LSB.
                    }

                    // Keeps the sum's low byte and negates it, the same rule the writer uses.
                    byte checkSum = BitConverter.GetBytes(sumOfBytesMod256)[0];
                    checkSum = (byte)(-checkSum);

                    // After the loop, currentByteIndex points at the checksum pair.
                    string checkSumByteString = _currentHexLine.Substring(currentByteIndex, 2);
                    byte checkSumByte = Convert.ToByte(checkSumByteString, PAYLOAD_BYTES_PER_ROW_DATA);
                    isChecksumOk = (checkSumByte == checkSum);
                }
                else
                {
                    // Assume line has correct checksum if it is not of a checkable type.
                    isChecksumOk = true;
                }

                return isChecksumOk;
            }

            internal HexLineType CurrentLineType
            {
                get { return _currentLineType; }
            }

            internal bool IsExtendedHex
            {
                get { return _isExtendedHex; }
            }

            #endregion

            #region Public Exceptions

            public class HexLineFormatException : System.FormatException
            {
                public HexLineFormatException()
                {
                }
            }

            #endregion
        }

        #endregion
    }
}
