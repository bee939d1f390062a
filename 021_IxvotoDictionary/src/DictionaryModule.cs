namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Dictionary modules (ModulesStrings.IDModule) by the name the settings pages give them, each
    /// the module of the DictionaryConstants group its labels are numbered in: Menus the _0 group
    /// (ALWAYS_0 = 202), Generic the _1 group (SCHEDULED_TASKS_1 = 785), AlarmClasses the _2 group
    /// (ACTIVE_TIMES_2 = 49).
    /// </summary>
    public static class DictionaryModule
    {
        public const int Menus = ModuleIdConstants.Common;
        public const int Generic = ModuleIdConstants.WebPresentation;
        public const int AlarmClasses = 2;
    }
}
