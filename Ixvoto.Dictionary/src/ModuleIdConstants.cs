namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Dictionary modules (ModulesStrings.IDModule) the web pages read their labels from. The
    /// label numbers of each module are the DictionaryConstants of its suffix group: _0 for Common
    /// (SAVE_THIS_INFO_0 = 200), _1 for WebPresentation (USER_NAME_1 = 1, LOGIN_1 = 5).
    /// </summary>
    public static class ModuleIdConstants
    {
        public const int Common = 0;
        public const int WebPresentation = (int)DictionaryModuleType.Renvora;
    }
}
