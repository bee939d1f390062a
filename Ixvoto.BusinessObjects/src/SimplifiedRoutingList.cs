namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Several simplified routings in one text, separated by ';', e.g. "sms: +39000; email: a@b.c".
    /// </summary>
    public static class SimplifiedRoutingList
    {
        public const char Separator = ';';

        /// <summary>
        /// Returns null when every routing is valid, else the localized message of the first
        /// invalid one.
        /// </summary>
        internal static string Validate(string text, string cultureCode)
        {
            foreach (string routing in (text ?? string.Empty).Split(Separator))
            {
                string message = SimplifiedRouting.Validate(routing, cultureCode);
                if (message != null) return message;
            }
            return null;
        }
    }
}
