using System.Globalization;
using System.Linq;

namespace Ixvoto.Common
{
    /// <summary>
    /// Parsers from the invariant text form of a value, as written by <see cref="ToString"/> or by
    /// Convert.ToString with the invariant culture. Each throws when the text is not of its type.
    /// </summary>
    public static class FromString
    {
        public static string String(string text)
        {
            return text;
        }

        public static bool Boolean(string text)
        {
            return bool.Parse(text.Trim());
        }

        public static int Int32(string text)
        {
            return int.Parse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        public static decimal Decimal(string text)
        {
            return decimal.Parse(text.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture);
        }

        public static System.TimeSpan TimeSpan(string text)
        {
            return System.TimeSpan.Parse(text.Trim(), CultureInfo.InvariantCulture);
        }

        public static System.DateTime DateTime(string text)
        {
            return System.DateTime.Parse(text.Trim(), CultureInfo.InvariantCulture);
        }

        public static System.Version Version(string text)
        {
            return new System.Version(text.Trim());
        }

        /// <summary>
        /// Comma-separated integers, e.g. "10,50,100"; an empty text gives an empty array.
        /// </summary>
        public static int[] Int32Array(string text)
        {
            return text.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries).Select(Int32).ToArray();
        }

        /// <summary>
        /// A parser for the names (or numbers) of the enumeration T, case-insensitive.
        /// </summary>
        public static System.Func<string, T> Enumeration<T>() where T : struct
        {
            return text => (T)System.Enum.Parse(typeof(T), text.Trim(), true);
        }
    }
}
