using System;

namespace Ixvoto.DataAcquisition.Common
{
    public class MicronetHelper
    {
        public const int SIZE_OF_MICRONET_CRC = 2;

        /// <summary>
        /// Computes the CRC for a Data Aquisition Request, given the standard portion of it.
        /// </summary>
        /// <param name="inputStream">Output strem for the message</param>
        /// <param name="length">The number of bytes that constitutes the standard portion of the message after processing</param>
        /// <returns>The CRC for the message</returns>
        public static ushort ComputeCRC(byte[] inputStream, int length)
        {
            // Lengths under 3 or beyond the buffer return 0, which a real sum can also produce, so
            // 0 alone does not signal failure.
            if (length < 3 || length > inputStream.Length)
                return 0;
            ushort CRCResult = 0;
            for (int i = 0; i < length; i++)
            {
                // Each byte is added into a ushort, and the sum wraps modulo 65536.
                CRCResult += inputStream[i];
            }
            // This is the one's complement of the sum; e.g. bytes 01 02 03 sum to 6, and the
            // result is 0xFFF9.
            CRCResult = (ushort)(~CRCResult);
            return CRCResult;
        }


        /// <summary>
        /// Checks the CRC found in the last two bytes of a Data Aquisition Request.
        /// </summary>
        /// <param name="inputStream">Output strem for the message</param>
        /// <param name="length">The number of bytes of the message, CRC included</param>
        /// <returns>true if the CRC in the message matches the computed one</returns>
        public static bool CheckCRC(byte[] inputStream, int length)
        {
            if (length < 3 || length > inputStream.Length)
                return false;
            // The checksum is stored high byte first, the same order addCRC writes it.
            ushort extractedCRC = (ushort)(inputStream[length - 2]*256 + inputStream[length - 1]);
            // The checksum covers every byte before the two checksum bytes.
            ushort computedCRC = ComputeCRC(inputStream, length - 2);
            return computedCRC == extractedCRC;
        }

        /// <summary>
        /// Adds the CRC to a message.
        /// The content of the message is inputStream[0..(length-1)] 
        /// inputstream must have sufficient room for the CRC (2 bytes)
        /// </summary>
        public static bool addCRC(byte[] inputStream, int length)
        {
            // Two spare bytes must follow the message, because the checksum is written at length
            // and length + 1.
            if (length > inputStream.Length - SIZE_OF_MICRONET_CRC)
                return false;
            UInt16 crc = ComputeCRC(inputStream, length);
            byte lo = (byte)(crc & 0x00FF);
            byte hi = (byte)((crc & 0xFF00) >> 8);
            // The high byte goes first, matching what CheckCRC reads back.
            inputStream[length] = hi;
            inputStream[length + 1] = lo;
            return true;
        }
        /// <summary>
        /// Undoes PadXX: the leading pair of padding bytes collapses to one, and every later
        /// padding byte must be followed by 0x00, which is dropped. Any other layout returns null.
        /// With padding 0x10, 10 10 05 10 00 gives 10 05 10.
        /// </summary>
        public static byte[] PurgeXX(byte[] array, int dataLength, byte paddingByteXX)
        {
            if (!(dataLength >= 2 && array.Length >= dataLength && array[0] == paddingByteXX && array[1] == paddingByteXX))
                return null;
            // Output is never longer than the input, so dataLength bytes are enough.
            byte[] newArray = new byte[dataLength];
            int targetOffset = 0;
            newArray[targetOffset++] = paddingByteXX;
            for (int i = 2; i < dataLength; i++)
            {
                newArray[targetOffset++] = array[i];
                if (array[i] == paddingByteXX)                
                {
                    // This skips the stuffed zero after a padding byte. A padding byte in last
                    // place, or one followed by anything else, fails.
                    i++;
                    if (!(i < dataLength && array[i] == 0))
                        return null;
                }
            }
            byte[] resultArray = new byte[targetOffset];
            Array.Copy(newArray, resultArray, targetOffset);
            return resultArray;
        }

        /// <summary>
        /// array[0] is not copied: it is replaced by two padding bytes whatever its value. Each
        /// later padding byte gets a 0x00 after it, so with padding 0x10, [any, 05, 10] gives 10 10
        /// 05 10 00.
        /// </summary>
        public static byte[] PadXX(byte[] array, int dataLength, byte paddingByteXX)
        {
            if (!(dataLength >= 1 && array.Length >= dataLength))
                return null;
            // The worst case is 2 leading bytes plus 2 for each of the other dataLength - 1 bytes,
            // which is 2 * dataLength.
            byte[] newArray = new byte[dataLength * 2];
            int targetOffset = 0;
            newArray[targetOffset++] = paddingByteXX;
            newArray[targetOffset++] = paddingByteXX;
            for (int i = 1; i < dataLength; i++)
            {
                newArray[targetOffset++] = array[i];
                if (array[i] == paddingByteXX)
                {
                    newArray[targetOffset++] = 0x00;
                }
            }
            byte[] resultArray = new byte[targetOffset];
            Array.Copy(newArray, resultArray, targetOffset);
            return resultArray;
        }
    }
}
