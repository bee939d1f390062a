namespace BinaryConversion
{
    /// <summary>
    /// The engine's string lookups. A text is given either encoded or by its number; neither is
    /// decoded here: an encoded text is handed back as it is, a numbered one as its number.
    /// </summary>
    internal static class StringTable
    {
        internal static string GetString(string encodedText)
        {
            return encodedText;
        }

        internal static string GetString(int number)
        {
            return number.ToString();
        }

        internal static string FromEngineTable(BinarizationTextID id)
        {
            return id.ToString();
        }
    }
}
