namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Keys of the words table (DictionaryTable.Words) the filter panel names: the label number of
    /// DictionaryConstants' _1 group where a word of that meaning stands there, written as the key
    /// the dictionary holds it under. The others have no number in the code and take numbers of
    /// their own from 30301 on.
    /// </summary>
    public static class RenvoraWords
    {
        public static readonly string ACTIVE_ALARMS = DictionaryConstants.ACTIVE_ALARMS_1.ToString();
        public static readonly string CONFIRMED_ALARMS = DictionaryConstants.CONFIRMED_ALARMS_1.ToString();
        public const string SLEEPING_ALARMS = "30301";
        public const string FILTERS_OPTIONS_LEGEND = "30302";
    }
}
