namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Dictionary modules by the kind of text they hold: messages are module 0 (the *_0
    /// constants of DictionaryConstants), labels module 1 (the *_1 constants).
    /// </summary>
    public static class DictionaryItemType
    {
        public const int Messages = 0;
        public const int Labels = 1;
    }
}
