namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Module IDs (ModulesStrings.IDModule) by the label group the settings pages name, as
    /// DictionaryConstants numbers the labels they read: Generic is the pages' module (_1 group),
    /// AlarmClasses module 2 (ACTIVE_TIMES_2 = 49), Menus module 0 (ALWAYS_0 = 202).
    /// </summary>
    public static class DictionaryModule
    {
        public const int Generic = ModuleIdConstants.WebPresentation;
        public const int AlarmClasses = 2;
        public const int Menus = ModuleIdConstants.Common;
    }
}
