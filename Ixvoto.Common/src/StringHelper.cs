using System;
using System.Text;

namespace Ixvoto.Common
{
    /// <summary>
    /// String operations shared by all the layers.
    /// </summary>
    public static partial class StringHelper
    {
        #region Constants

        public const string STRING_CLOSING_PARENTHESIS = ")";

        #endregion

        #region Case

        /// <summary>
        /// Upper case with the invariant culture; null stays null.
        /// </summary>
        public static string ToUpperInvariant(string text)
        {
            return text == null ? null : text.ToUpperInvariant();
        }

        /// <summary>
        /// Lower case with the invariant culture; null stays null.
        /// </summary>
        public static string ToLowerInvariant(string text)
        {
            return text == null ? null : text.ToLowerInvariant();
        }

        #endregion

        #region Cutting

        /// <summary>
        /// The first length characters of text.
        /// </summary>
        public static string Left(this string text, int length)
        {
            return text.Substring(0, length);
        }

        /// <summary>
        /// The last length characters of text.
        /// </summary>
        public static string Right(this string text, int length)
        {
            return text.Substring(text.Length - length, length);
        }

        /// <summary>
        /// The text without any white space.
        /// </summary>
        public static string RemoveBlanks(this string text)
        {
            StringBuilder builder = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                if (!Char.IsWhiteSpace(c))
                    builder.Append(c);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Splits text at the first separator: what stands before it and what follows it (empty
        /// when the separator is missing).
        /// </summary>
        public static Pair<string, string> Cleave(string text, char separator)
        {
            int position = text.IndexOf(separator);
            if (position < 0)
                return new Pair<string, string>(text, String.Empty);
            return new Pair<string, string>(text.Substring(0, position), text.Substring(position + 1));
        }

        /// <summary>
        /// The text without its leading begin and trailing end; null when it doesn't start with
        /// begin and end with end.
        /// </summary>
        public static string ConditionalChop(string text, string begin, string end)
        {
            if (text == null || !text.StartsWith(begin, StringComparison.Ordinal) || !text.EndsWith(end, StringComparison.Ordinal)
                || text.Length < begin.Length + end.Length)
                return null;
            return text.Substring(begin.Length, text.Length - begin.Length - end.Length);
        }

        #endregion

        #region ASCII

        /// <summary>
        /// The text as ASCII octets.
        /// </summary>
        public static byte[] CutStringToASCII(string text)
        {
            return Encoding.ASCII.GetBytes(text);
        }

        /// <summary>
        /// The first length ASCII octets as text, up to the first zero octet.
        /// </summary>
        public static string FillStringFromASCII(byte[] asciiData, int length)
        {
            int end = Array.IndexOf(asciiData, (byte)0, 0, length);
            return Encoding.ASCII.GetString(asciiData, 0, end < 0 ? length : end);
        }

        #endregion
    }
}
