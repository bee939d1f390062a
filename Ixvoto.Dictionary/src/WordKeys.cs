namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Keys of common words (DictionaryTable.Words): the label numbers of DictionaryConstants as
    /// text, the form a string key takes in the dictionary.
    /// </summary>
    public static class WordKeys
    {
        public const string MEASURES_SHORT = "884";             // DictionaryConstants.PROFILE_1
        public const string SHOWVALUESINPLANTPROFILE = "946";   // DictionaryConstants.LEGEND_1
    }
}
