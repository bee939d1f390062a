namespace Ixvoto.Renvora.Presentation.Web.Common
{
    /// <summary>
    /// Keys of the constant words (DictionaryTable.Constants): the label numbers of
    /// DictionaryConstants as text, the form a string key takes in the dictionary.
    /// </summary>
    public static class RenvoraConstantWordKeys
    {
        public const string NO_ALARMS = "1011";   // DictionaryConstants.NO_ALARMS_1
    }
}
