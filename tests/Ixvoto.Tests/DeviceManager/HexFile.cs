/*
 * Writes Intel HEX test files. Data records of up to 16 bytes, addressed from 0, are followed by
 * the end-of-file record, and each file goes to a fresh temp file whose path is returned. One
 * record can be given a wrong checksum on request.
 */
using System.IO;
using System.Text;

namespace Ixvoto.Tests.DeviceManager
{
    /// <summary>
    /// Writes small Intel HEX files for the tests: 16-byte data records from address 0 and the
    /// end-of-file record.
    /// </summary>
    internal static class HexFile
    {
        /// <summary>
        /// Fills the image with (i*7+3) truncated to a byte, for example 283 becomes 27 at i = 40,
        /// so neighbouring bytes differ.
        /// </summary>
        public static byte[] Image(int length)
        {
            byte[] image = new byte[length];
            for (int i = 0; i < length; i++) image[i] = (byte)(i * 7 + 3);
            return image;
        }

        public static string Write(byte[] image, bool spoilChecksumOfLine3 = false)
        {
            StringBuilder text = new StringBuilder();
            for (int offset = 0, line = 0; offset < image.Length; offset += 16, line++)
            {
                int count = System.Math.Min(16, image.Length - offset);
                // The checksum sum takes in the count, both address bytes and every data byte.
                // Record type 00 adds nothing.
                int sum = count + (offset >> 8) + (offset & 0xFF);
                text.AppendFormat(":{0:X2}{1:X4}00", count, offset);
                for (int i = 0; i < count; i++)
                {
                    text.AppendFormat("{0:X2}", image[offset + i]);
                    sum += image[offset + i];
                }
                // The two's complement of the low byte: a sum of 0x1A3 gives 0x5D, and all the
                // record's bytes then add to 0 mod 256.
                int checksum = (-sum) & 0xFF;
                // `line` counts from 0, so the fourth record is spoiled by flipping its lowest
                // bit.
                if (spoilChecksumOfLine3 && line == 3) checksum ^= 0x01;
                text.AppendFormat("{0:X2}\n", checksum);
            }
            // The end-of-file record: no data, address 0, type 01, checksum FF.
            text.Append(":00000001FF\n");
            // GetTempFileName creates an empty file with a unique name, which WriteAllText then
            // overwrites.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text.ToString());
            return path;
        }
    }
}
