using System;
using System.Linq;

namespace Ixvoto.Common
{
    /// <summary>
    /// Provides B64 (RLM script encoder / decoders).
    /// </summary>
    public static class Base64Codec
    {

        /// <summary>
        /// Number of octets for on base64 block processing round.
        /// </summary>
        private const int B64_BASIC_BLOCK_SIZE = 3;

        /// <summary>
        /// Number of ASCII characters produced for each block processing round.
        /// </summary>
        private const int QUARTECT_SIZE = 4;

        /// <summary>
        /// Number of right shifts for extracting each ASCII character value.
        /// </summary>
        private const int B64_PROCESS_RIGHT_SHIFT = 6;

        /// <summary>
        /// Value of mask, after shifting, used to extract each ASCII character value.
        /// </summary>
        private const int B64_PROCESS_MASK = 0x3F; // 63 = 11 1111

        /// <summary>
        /// Padding byte value.
        /// </summary>
        private const byte B64_PADDING_BYTE = 0x3D; // 61 = '='

        /// <summary>
        /// Codec that performs main function.
        /// </summary>
        private static BaseXXCodec _mainCodec;

        /// <summary>
        /// Ranges of bytes to mapped output for B64.
        /// </summary>
        private static byte[][] B64_ENCODING_MAP = new byte[][]
            {
                new byte[] { 0x00, 0x00 },
                new byte[] { 0x1A, 0x41 },
                new byte[] { 0x34, 0x61 },
                new byte[] { 0x3E, 0x30 },
                new byte[] { 0x3F, 0x2B },
                new byte[] { 0x40, 0x2F }
            };

        /// <summary>
        /// Initialisation.
        /// </summary>
        static Base64Codec()
        {
            // All mapping and block parameters go into one shared codec instance when the type
            // first initialises. Both conversions use that instance.
            _mainCodec = new BaseXXCodec(B64_BASIC_BLOCK_SIZE, QUARTECT_SIZE, B64_PROCESS_RIGHT_SHIFT, B64_PROCESS_MASK, B64_PADDING_BYTE, B64_ENCODING_MAP);
        }

        /// <summary>
        /// Convert a Base64 string to byte[].
        /// </summary>
        /// <param name="base64Message">Message to convert.</param>
        /// <returns>Resulting message.</returns>
        public static byte[] FromBase64(string base64Message)
        {
            // What happens on null, padding or invalid characters is decided entirely by the
            // shared codec.
            return _mainCodec.FromBaseXX(base64Message);
        }

        /// <summary>
        /// Convert from byte[] to Base64.
        /// </summary>
        /// <param name="originalBytes">Octets to be converted.</param>
        /// <returns>Result of conversion.</returns>
        public static byte[] ToBase64(byte[] originalBytes)
        {
            // Output is ASCII bytes rather than a string, with four output bytes for each three
            // input bytes.
            return _mainCodec.ToBaseXX(originalBytes);
        }
    }
}
