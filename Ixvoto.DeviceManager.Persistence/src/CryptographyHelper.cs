using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Ixvoto.DeviceManager.Persistence
{
    /// <summary>
    /// Helper class for cryptography encryption and decryption.
    /// </summary>
    internal class CryptographyHelper
    {
        private const byte CHECKSUM_START_CHAR_ASCII_CODE = 126; // '~'.
        private const int CHECKSUM_CHAR_COUNT = 14;
        private const int CHECKSUM_CRC_MAX_VALUE = 1000000;
        private const int CHECKSUM_CRC_MAX_VALUE_FILTER = 65535;
        private const int END_OF_STREAM = -1;

        // Placeholder values.
        private static byte[] INITIALIZATION_VECTOR = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };
        private static byte[] ENCRYPTION_KEY = { 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD, 0xEF };

        /// <summary>
        /// Return a crypto Encryption stream.
        /// </summary>
        /// <param name="baseFileStream">The stream to write the encrypted data to.</param>
        /// <returns>The encryption stream.</returns>
        internal static CryptoStream GetEncryptionStream(FileStream baseFileStream)
        {
            // Both streams use the same DES algorithm with the same 8-byte key and IV, so data is
            // readable only through GetDecryptionStream with unchanged key and IV.
            DESCryptoServiceProvider crypto = new DESCryptoServiceProvider();
            crypto.Key = ENCRYPTION_KEY;
            crypto.IV = INITIALIZATION_VECTOR;
            // The caller owns the returned stream. Closing it writes the final padded block, which
            // must happen before the file stream closes.
            CryptoStream outEncryptedStream = new CryptoStream(baseFileStream, crypto.CreateEncryptor(), CryptoStreamMode.Write);
            return outEncryptedStream;
        }

        /// <summary>
        /// Return a crypto Decryption stream.
        /// </summary>
        /// <param name="baseFileStream">The stream to read the encrypted data from.</param>
        /// <returns>The decryption stream.</returns>
        internal static CryptoStream GetDecryptionStream(FileStream baseFileStream)
        {
            DESCryptoServiceProvider crypto = new DESCryptoServiceProvider();
            crypto.Key = ENCRYPTION_KEY;
            crypto.IV = INITIALIZATION_VECTOR;
            CryptoStream outEncryptedStream = new CryptoStream(baseFileStream, crypto.CreateDecryptor(), CryptoStreamMode.Read);
            return outEncryptedStream;
        }

        /// <summary>
        /// Returns true if the file has been encrypted, and the stringToSearch in the file has be 
        /// encrypted as well.
        /// </summary>
        internal static bool IsFileEncrypted(string fullFileName, Encoding fileEncoding, string stringToSearch)
        {
            bool fileEncrypted = false;
            string decryptedString = string.Empty;

            FileStream fileStream = null;
            System.Security.Cryptography.CryptoStream cryptoStream = null;
            TextReader textReader = null;
            try
            {
                fileStream = File.Open(fullFileName, FileMode.Open, FileAccess.Read);
                cryptoStream = GetDecryptionStream(fileStream);
                textReader = new StreamReader(cryptoStream, fileEncoding);

                // Only the first 200 decrypted characters are searched, so stringToSearch must
                // appear within them. A shorter file leaves '\0' characters in the rest of the
                // buffer.
                char[] firstWords = new char[200];
                textReader.ReadBlock(firstWords, 0, firstWords.Length);
                decryptedString = new string(firstWords);
            }
            finally
            {
                // Decryption errors from ReadBlock propagate to the caller; the file stream is
                // closed either way.
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }

            // Just need to test for the substring contained in the first bulk of text.
            fileEncrypted = decryptedString.Contains(stringToSearch);

            return fileEncrypted;
        }

        /// <summary>
        /// Check the CRC of the source file by calculating its value
        /// and checking with the written checksum.
        /// </summary>
        /// <param name="fileFullName">The full path file name of the file to check.</param>
        /// <returns>True: valid CRC. False: invalid CRC.</returns>
        internal static bool TestFileCRC(string fileFullName)
        {
            bool resultValid = false;
            string originalFileHash;
            string crcValue = calculateFileCRC(fileFullName, out originalFileHash);

            // If the file holds no "~~" marker, originalFileHash stays null and the result is
            // false.
            resultValid = crcValue == originalFileHash;
            return resultValid;
        }

        /// <summary>
        /// Calculates checksum on an input stream.
        /// </summary>
        /// <returns>String of 14 bytes ascii computed checksum.</returns>        
        private static string calculateFileCRC(string fileFullName, out string originalFileHash)
        {
            // Get the source file.
            FileStream reader = new FileStream(fileFullName, FileMode.Open);
            originalFileHash = null;

            // Two consecutive '~' characters precede the written checksum.
            int b;
            int j;
            var crc = 0;

            b = reader.ReadByte();

            while (b != END_OF_STREAM)
            {
                if ((byte)b == CHECKSUM_START_CHAR_ASCII_CODE)
                {
                    j = reader.ReadByte();

                    if (j != END_OF_STREAM)
                    {
                        if ((byte)j == CHECKSUM_START_CHAR_ASCII_CODE)
                        {
                            char[] checkSumString = new char[CHECKSUM_CHAR_COUNT];

                            // If the file ends inside the 14 characters, the remaining slots stay
                            // '\0', so the stored value cannot equal a computed one.
                            for (int i = 0; i < CHECKSUM_CHAR_COUNT; i++)
                            {
                                int readChar = reader.ReadByte();
                                if (readChar != END_OF_STREAM)
                                {
                                    checkSumString[i] = (char)readChar;
                                }
                            }
                            originalFileHash = new string(checkSumString);
                            break;
                        }
                        else
                        {
                            crc += (b + j);
                        }
                    }
                    else
                    {
                        crc += b;
                    }
                }
                else
                {
                    crc += b;
                }

                // Keeps the running sum bounded. For example, 1,000,100 & 65535 = 17,060.
                if (crc > CHECKSUM_CRC_MAX_VALUE)
                {
                    crc &= CHECKSUM_CRC_MAX_VALUE_FILTER;
                }
                b = reader.ReadByte();
            }
            reader.Close();

            crc &= CHECKSUM_CRC_MAX_VALUE_FILTER;
            // After the mask, crc lies in 0..65535. The short cast maps 32768..65535 to negatives,
            // e.g. 40000 becomes -25536.
            short s = (short)crc;
            string hash = crcFromInt16(s);

            return hash;
        }

        /// <summary>
        /// Calculates a checksum from a 16 bit signed values.
        /// </summary>
        /// <param name="value">signed number to calculate the hash from.</param>
        /// <returns>String of 14 bytes ascii computed checksum.</returns>
        private static string crcFromInt16(short value)
        {
            // For every short value, n1 falls between about 1,005,770 (value -32768) and 1,768,415
            // (value 32767). It therefore always has 7 digits, which the indices 0..6 below rely
            // on, and its first digit is always 1. For value 0 it is about 1,606,690.
            var nvb2 = (35768.0d + value) / 256.0d;
            nvb2 = 2.5 * Math.Log(1d + nvb2) + 3.7;
            nvb2 *= 100000.0d;

            int n1 = (int)Math.Truncate(nvb2);
            string n1String = n1.ToString();
            int[] nDigits = new int[n1String.Length];

            // get each digit, nDigits[0] would be 5 if n1 = 500,000
            for (short c = 0; c < nDigits.Length; c++)
            {
                nDigits[c] = int.Parse(n1String[c].ToString());
            }

            StringBuilder encodedValueBuilder = new StringBuilder("");
            // This produces 14 characters of letters, shifted by digit sums, and raw digits. The
            // order and offsets must stay unchanged to match checksums already written with this
            // formula.
            encodedValueBuilder.Append((char)(65 + nDigits[1] + nDigits[5]));
            encodedValueBuilder.Append((char)(65 + nDigits[1]));
            encodedValueBuilder.Append(n1String[3]);

            encodedValueBuilder.Append((char)(72 + nDigits[2] + nDigits[6]));

            encodedValueBuilder.Append(n1String[1]);
            encodedValueBuilder.Append((char)(73 + nDigits[3]));
            encodedValueBuilder.Append((char)(69 + nDigits[0] + nDigits[4]));
            encodedValueBuilder.Append(n1String[5]);

            encodedValueBuilder.Append(n1String[2]);
            encodedValueBuilder.Append((char)(65 + nDigits[1] + nDigits[3]));
            encodedValueBuilder.Append(n1String[4]);
            encodedValueBuilder.Append(n1String[0]);
            encodedValueBuilder.Append(n1String[6]);
            encodedValueBuilder.Append((char)(81 + nDigits[4]));
            return encodedValueBuilder.ToString();
        }
    }
}
