using System;
using System.Collections.Generic;

namespace Ixvoto.Common
{
    /// <summary>
    /// Provides convenience methods for string conversions.
    /// </summary>
    public static class StringConversions
    {
        #region Private constants
        /// <summary>
        /// The digit-range bounds used by the hex digit conversions.
        /// </summary>
        private const char CHAR_A = 'A';
        private const char CHAR_F = 'F';
        private const char CHAR_a = 'a';
        private const char CHAR_f = 'f';
        private const int INT32_10 = 10;
        /// <summary>
        /// Used as an upper bound. Values from 0 to 15 map to a single hex digit.
        /// </summary>
        private const UInt32 UINT32_LS_NIBBLE_MASK = 0x0f;

        private const string START_OF_NEGATIVE_SIGNED = "-";
        #endregion

        #region Private variables
        /// <summary>
        /// Prefixes are tested in array order, and the first match is the one removed.
        /// </summary>
        private static string[] START_OF_BINARY = { "B", "b" };
        /// <summary>
        /// Hex may be written as H12, h12 or 0x12.
        /// </summary>
        private static string[] START_OF_HEX = { "H", "h", "0x" };
        /// <summary>
        /// A leading plus or minus is stripped here. The sign itself is picked up separately before
        /// stripping.
        /// </summary>
        private static string[] START_OF_SIGNED = { "+", "-" };
        private static string[] START_OF_UNSIGNED = { "+" };
        #endregion

        #region Public methods
        /// <summary>
        /// Performs smart numeric translations to Int32.
        /// </summary>
        /// <param name="test">String to parse.</param>
        /// <returns>Result of parsing if successful, null otherwise.</returns>
        public static Int32? ToInt32(this string test)
        {
            //  This conversion must only check signed decimal
            return FromSignedDecimalToInt32(test);
        }

        /// <summary>
        /// Performs smart numeric translations to UInt32.
        /// </summary>
        /// <param name="test">String to parse.</param>
        /// <returns>Result of parsing if successful, null otherwise.</returns>
        public static UInt32? ToUInt32(this string test)
        {
            // The order of attempts matters. Hex comes first, then decimal, then binary.
            UInt32? temp;
            temp = null;

            // Any string that starts with H, h or 0x is tried as hex only. If that fails, decimal
            // also fails on the letter and binary needs a B prefix, so the result is null.
            temp = FromHexToUInt32(test);
            if (temp != null)
                return temp;

            // A string such as "101" is read as decimal 101 here and never reaches the binary
            // parser. Binary needs its B prefix.
            temp = FromUnsignedDecimalToUInt32(test);
            if (temp != null)
                return temp;

            // Only a B- or b-prefixed string can get this far and succeed. For example, "B101"
            // gives 5.
            return FromBinaryToUInt32(test);
        }

        /// <summary>
        /// Converts a string in binary notation to UInt32.
        /// </summary>
        /// <param name="test">String to convert.</param>
        /// <returns>Resulting value.</returns>
        public static UInt32? FromBinaryToUInt32(string test)
        {
            //  Check for start of binary
            if (!CheckAndRemoveStart(test, START_OF_BINARY, out test))
                return null;

            //  Attempt the conversion
            return NumberBuilder(test, 2, FromBinaryDigit);
        }

        /// <summary>
        /// Converts a string in hex notation to UInt32.
        /// </summary>
        /// <param name="test">String to convert.</param>
        /// <returns>Resulting value.</returns>
        public static UInt32? FromHexToUInt32(string test)
        {
            //  Check for start of hex
            if (!CheckAndRemoveStart(test, START_OF_HEX, out test))
                return null;

            //  Attempt the conversion
            return FromHexToUInt32NoPreambleAllowed(test);
        }

        /// <summary>
        /// Converts a string in hex notation to UInt32.
        /// </summary>
        /// <param name="test">String to convert.</param>
        /// <returns>Resulting value.</returns>
        public static UInt32? FromHexToUInt32NoPreambleAllowed(string test)
        {
            // The digits are accepted without a prefix, in any mix of case. "ff" gives 255.
            return NumberBuilder(test, 16, FromHexDigit);
        }

        /// <summary>
        /// Converts a string in unsigned decimal notation to UInt32.
        /// </summary>
        /// <param name="number">String to convert.</param>
        /// <returns>Resulting value.</returns>
        public static UInt32? FromUnsignedDecimalToUInt32(string number)
        {
            //  Check for start of decimal
            CheckAndRemoveStart(number, START_OF_UNSIGNED, out number);

            //  Attempt the conversion
            return FromUnsignedDecimalToUInt32NoPreambleAllowed(number);
        }

        /// <summary>
        /// Converts a string in unsigned decimal notation to UInt32.
        /// </summary>
        /// <param name="number">String to convert.</param>
        /// <returns>Resulting value.</returns>
        public static UInt32? FromUnsignedDecimalToUInt32NoPreambleAllowed(string number)
        {
            // An empty string gives 0, not null. A null string throws.
            return NumberBuilder(number, 10, FromDecimalDigit);
        }

        /// <summary>
        /// Converts a string in signed decimal notation to IN32.
        /// </summary>
        /// <param name="test">String to convert.</param>
        /// <returns>Resulting value.</returns>
        public static Int32? FromSignedDecimalToInt32(this string test)
        {
            //  Identify the sign
            Int32 sign = 1;
            
            // A null test throws here. The check must come before the prefix is stripped, or the
            // minus sign would be lost.
            if (test.StartsWith(START_OF_NEGATIVE_SIGNED))
            {
                sign = -1;
            }

            //  Check for start of decimal
            CheckAndRemoveStart(test, START_OF_SIGNED, out test);

            //  Attempt the conversion
            UInt32? result = NumberBuilder(test, 10, FromDecimalDigit);

            // null means that some character was not a decimal digit.
            if (result == null)
                return null;

            // Magnitudes above Int32.MaxValue wrap when cast. For example, "-2147483648" casts to
            // Int32.MinValue and multiplying by -1 leaves it unchanged.
            return sign * (Int32)result;
        }

        /// <summary>
        /// Search a string for a subexpression using the specified open and close brackets.
        /// </summary>
        /// <param name="test">String to search.</param>
        /// <param name="openBracket">Open character.</param>
        /// <param name="closeBracket">Close character.</param>
        /// <param name="skipFirstBracket">If set, the first openeBracket before the subexpression
        /// does not contribute to the count of brckets.</param>
        /// <returns>The next subexpression bounded by the specified open and close brackets.
        /// Null if nothing is found.</returns>
        public static string GetSubExpression(string test, char openBracket, char closeBracket, bool skipFirstBracket)
        {
            // Counts include the first bracket whether it is skipped or checked.
            int openCount = 0;
            int closedCount = 0;

            // An empty test throws at the index below when skipFirstBracket is false.
            char[] enumerator = test.ToCharArray();

            int i = 0;

            //  Check if we need to skip the first bracket
            if (skipFirstBracket)
                i++;
            else
            {
                // Without skipping, the string must start with openBracket. Otherwise the result
                // is null.
                if (enumerator[i++] != openBracket)
                {
                    return null;
                }
            }

            // The first character always counts as one open bracket, even when it is skipped
            // unchecked.
            openCount++;

            // The counts are checked after every character. A character equal to both brackets
            // increments both counts.
            while (i < test.Length)
            {
                if (enumerator[i] == openBracket)
                {
                    openCount++;
                }
                if (enumerator[i] == closeBracket)
                {
                    closedCount++;
                }
                // The counts balance on the closing bracket itself.
                if (openCount == closedCount)
                {
                    // The substring runs up to but excludes the matching close bracket and keeps
                    // the leading open bracket. For example, "(a(b))c" gives "(a(b)".
                    return test.Substring(0, i);
                }
                i++;
            }

            // null is returned when the brackets never balance before the end of the string.
            return null;
        }

        /// <summary>
        /// Converts a single hex digit to unsigned int value.
        /// </summary>
        /// <param name="digit">Digit to convert.</param>
        /// <returns></returns>
        public static UInt32? FromHexDigit(char digit)
        {
            // Decimal digits are tried first, so '0' to '9' map to 0 to 9.
            UInt32? dec = FromDecimalDigit(digit);
            if (dec != null)
                return dec;

            if (digit >= CHAR_A && digit <= CHAR_F)
            {
                // For example, 'C' gives 2 + 10 = 12.
                return (UInt32)(digit - CHAR_A + INT32_10);
            }

            if (digit >= CHAR_a && digit <= CHAR_f)
            {
                return (UInt32)(digit - CHAR_a + INT32_10);
            }
            return null;
        }

        /// <summary>
        /// Converts a value into its single digit hex equivelent.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <returns>Result value if the input criteria are satisfied, null otherwise.</returns>
        public static char? ToHexDigit(UInt32 value)
        {
            // Anything above 15 cannot be written as one hex digit, so the result is null.
            if (value > UINT32_LS_NIBBLE_MASK)
                return null;

            // Letters are always uppercase. For example, 11 gives 'B'.
            if (value >= INT32_10)
            {
                return (char)(value - INT32_10 + CHAR_A);
            }

            return (char)(value + '0');
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Build a number of any base from a string, using the specified digit resolver function.
        /// </summary>
        /// <param name="test">Test to test.</param>
        /// <param name="numberBase">Base of resultant number.</param>
        /// <param name="digitValueFunction">Resolves characters into digits.</param>
        /// <returns>The number if string is parsable, null otherwsie.</returns>
        private static UInt32? NumberBuilder(string test, UInt32 numberBase, DigitValueFunction digitValueFunction)
        {
            // A null test throws. An empty test gives 0.
            char[] characters = test.ToCharArray();

            //  Start with the least significant digit
            UInt32 positionValueMultiplier = 1;
            // Digits are accumulated right to left, and each digit is multiplied by base^position.
            UInt32 result = 0;
            for (int i = characters.Length - 1; i >= 0; i--)
            {
                // Any invalid character makes the whole result null. Spaces and signs are rejected
                // here.
                UInt32? temp = digitValueFunction(characters[i]);
                if (temp == null)
                    return null;

                // Overflow is unchecked and wraps modulo 2^32. "4294967296" gives 0.
                result += (UInt32)temp * positionValueMultiplier;

                //  Increment the position value of the next digit
                positionValueMultiplier *= numberBase;
            }

            return result;
        }

        /// <summary>
        /// Translte a character to unsigned decimal int value.
        /// </summary>
        /// <param name="digit">Digit to translate.</param>
        /// <returns>Integer value of digit if valid in specified context, null otherwise.</returns>
        private static UInt32? FromDecimalDigit(char digit)
        {
            if (digit >= '0' && digit <= '9')
                return (UInt32)(digit - '0');

            return null;
        }

        /// <summary>
        /// Translte a character to unsigned binary int value.
        /// </summary>
        /// <param name="digit">Digit to translate.</param>
        /// <returns>Integer value of digit if valid in specified context, null otherwise.</returns>
        private static UInt32? FromBinaryDigit(char digit)
        {
            // Only '0' and '1' are accepted.
            if (digit >= '0' && digit <= '1')
                return (UInt32)(digit - '0');

            return null;
        }

        /// <summary>
        /// Checks whether the input string has any of the specified starts, and removes it, if it
        /// is found.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <param name="possibleStarts">Set of strings to search for.</param>
        /// <param name="output">Output string, after removing any matching start.</param>
        /// <returns>True if a match is found and removed, false otherwise.</returns>
        private static bool CheckAndRemoveStart(string input, string[] possibleStarts, out string output)
        {
            // The first matching prefix wins, so longer prefixes must come before their own
            // prefixes in the array.
            for (int i = 0; i < possibleStarts.Length; i++)
            {
                // StartsWith(string) is culture-sensitive, and a null input throws here.
                if (input.StartsWith(possibleStarts[i]))
                {
                    output = input.Remove(0, possibleStarts[i].Length);
                    return true;
                }
            }

            // With no match, the output is the unchanged input.
            output = input;
            return false;
        }
        #endregion
    } // class StringConversions
}
