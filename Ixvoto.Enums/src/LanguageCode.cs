namespace Ixvoto.Enums
{
    /// <summary>
    /// Language of the built-in labels. The menu pages pass it as the dictionary module of their
    /// labels, which is module 1 (DictionaryModuleType.Renvora).
    /// </summary>
    public enum LanguageCode
    {
        English = 1
    }
}
