namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Generic labels (DictionaryType.Generic) by the name the pages use.
    /// </summary>
    public static class DictionaryGenericConstants
    {
        public const int USERNAME = DictionaryConstants.USER_NAME_1;
        public const int PASSWORD = DictionaryConstants.PASSWORD_1;
        public const int LANGUAGE = DictionaryConstants.USER_INTERFACE_LANGUAGE_1;
        public const int OK = DictionaryConstants.LOGIN_1;
    }
}
