using System.Text.RegularExpressions;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Formats of the recipients a route can be given.
    /// </summary>
    public static class RegularExpressions
    {
        /// <summary>
        /// A phone number without blanks: an optional '+' and 3 to 20 digits.
        /// </summary>
        public static readonly Regex GsmNumber = new Regex(@"^\+?\d{3,20}$");

        /// <summary>
        /// name@domain.tld, with no blanks.
        /// </summary>
        public static readonly Regex Email = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        /// <summary>
        /// The address of a twin supervisor: host name or IP address, optionally ":port".
        /// </summary>
        public static readonly Regex TwinAddressSerialized = new Regex(@"^[A-Za-z0-9][A-Za-z0-9.\-]*(:\d{1,5})?$");
    }
}
