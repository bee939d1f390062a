using System;

namespace Ixvoto.Common
{
    /// <summary>
    /// Dictionary keys and memory codes as written in the driver workbooks.
    /// </summary>
    public static partial class StringHelper
    {
        // A dictionary key is one of these prefixes followed by the key number, e.g. "VIS_1024".
        private static readonly string[] DictionaryKeyPrefixes = new string[] { "VIS_", "FUN_" };
        // A memory code names a memory section path between these two texts, e.g. "MEM(EEPROM/1)".
        private const string MemoryCodeBegin = "MEM(";
        private const string MemoryCodeEnd = ")";

        /// <summary>
        /// True when the text is a dictionary key rather than a text to translate.
        /// </summary>
        public static bool HasDictionaryKeySyntax(string text)
        {
            return GetDictionaryKeyNumericaPart(text).HasValue;
        }

        /// <summary>
        /// The number of a dictionary key; null when the text is no key.
        /// </summary>
        public static uint? GetDictionaryKeyNumericaPart(string text)
        {
            if (text == null) return null;
            foreach (string prefix in DictionaryKeyPrefixes)
            {
                if (!text.StartsWith(prefix, StringComparison.Ordinal)) continue;
                string number = text.Substring(prefix.Length);
                uint value;
                // Digits only: no sign, blanks or separators.
                if (number.Length == 0 || number.Trim('0', '1', '2', '3', '4', '5', '6', '7', '8', '9').Length != 0) return null;
                if (!uint.TryParse(number, out value)) return null;
                return value;
            }
            return null;
        }

        /// <summary>
        /// The memory section path of a memory code; null when the text is no memory code.
        /// </summary>
        public static string FromCodeToMemory(string code)
        {
            string path = ConditionalChop(code, MemoryCodeBegin, MemoryCodeEnd);
            return string.IsNullOrEmpty(path) ? null : path;
        }
    }
}
