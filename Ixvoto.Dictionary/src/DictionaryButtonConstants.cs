namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Button labels (DictionaryType.Button) by the name the pages use.
    /// </summary>
    public static class DictionaryButtonConstants
    {
        public const int KEEP_SESSION = DictionaryConstants.SAVE_THIS_INFO_0;
    }
}
