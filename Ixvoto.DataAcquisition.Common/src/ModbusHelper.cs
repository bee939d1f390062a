using System;

namespace Ixvoto.DataAcquisition.Common
{
    /// <summary>
    /// Class containing static methods computing Modbus checksums and other functions
    /// </summary>
    public class ModbusHelper
    {

        /// <summary>
        /// Reflected form of the Modbus CRC-16 polynomial; bits are processed least significant
        /// first, which is why the loop shifts right.
        /// </summary>
        private const uint MODBUS_CRC_POLYNOMIAL = 0x0000A001;
        private const uint MODBUS_CRC_START = 0xFFFF;
        public const int SIZE_OF_MODBUS_CRC = 2;

        /// <summary>
        /// Compute the CRC of the specified length at the beginning of the provided byte array
        /// </summary>
        /// <param name="inputStream">Byte array containing the data on which the CRC shall be computed</param>
        /// <param name="length">Number of bytes to be checked (the CRC shall be appended at the end of these)</param>
        /// <returns>Modbus CRC</returns>
        public static UInt16 ComputeCRC(byte[] inputStream, int length)
        {
            // Lengths under 3 or past the end of the array return 0, which a caller cannot tell
            // apart from a computed CRC of 0.
            if ((length >= 3) && (length <= inputStream.Length))
            {
                int index = 0;
                UInt32 crc = MODBUS_CRC_START;
                while (length-- > 0)
                {
                    byte octet = inputStream[index++];
                    for (int j = 0; j < 8; j++)
                    {
                        // The low bit of data XOR crc decides whether the polynomial is applied
                        // after the shift.
                        UInt32 nextBit = (uint)(octet ^ crc);
                        nextBit &= 0x0001;
                        crc = crc >> 1;
                        if (nextBit != 0)
                        {
                            crc ^= MODBUS_CRC_POLYNOMIAL;
                        }

                        octet = (byte)(octet >> 1);
                    }
                }
                // Starting at 0xFFFF, shifting right and XORing with a 16-bit polynomial keep crc
                // within 16 bits, so this cast drops nothing.
                return (UInt16)crc;
            }
            return 0;
        }

        /// <summary>
        /// Compute the CRC of the data and compares it with the one at the end
        /// </summary>
        /// <param name="inputStream">Byte array containing the data on which the CRC shall be computed</param>
        /// <param name="length">Number of bytes to be checked - shall include the CRC</param>
        /// <returns>True if and only if the checksum corresponds. False otherwise</returns>
        public static bool CheckCRC(byte[] inputStream, int length)
        {
            if ((length >= 3) && (length <= inputStream.Length)) 
            {
                // The CRC is stored low byte first: trailing bytes 0x34, 0x12 read back as 0x1234.
                UInt16 fromStream = (UInt16)(inputStream[length - 1] * 256 + inputStream[length - 2]);
                UInt16 computed = ComputeCRC(inputStream, length - 2);
                if (computed == fromStream)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Computes the CRC of data and appends it after data in the buffer passed as a parameter
        /// </summary>
        /// <param name="inputStream">Byte array containing the data on which the CRC shall be computed</param>
        /// <param name="length">Number of bytes to be checked</param>
        ///  <returns>True if and only if the CRC could be computed, appended at the end of the provided array and written at the end of the array</returns>
        public static bool AddCRC(byte[] inputStream, int length)
        {
            // Two free bytes are needed after the data; length 6 in an 8-byte array writes the CRC
            // to indexes 6 and 7.
            if (length <= inputStream.Length - SIZE_OF_MODBUS_CRC)
            {
                UInt16 crc = ComputeCRC(inputStream, length);
                byte crcLow = (byte)(crc & 0xFF);
                byte crcHigh = (byte)(crc >> 8);
                // Low byte first, the order CheckCRC reads back.
                inputStream[length] = crcLow;
                inputStream[length+1] = crcHigh;
                return true;
            }
            return false;
        } 
    }
}
