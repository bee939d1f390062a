namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Dictionary modules (ModulesStrings.IDModule) by section: the labels shared by the pages are
    /// the _1 group of DictionaryConstants (TASK_1 = 1195), the scheduler's own the _2 group
    /// (ACTIONS_2 = 40, ACTION_DETAILS_2 = 41).
    /// </summary>
    public static class DictionarySectionID
    {
        public const int Shared = ModuleIdConstants.WebPresentation;
        public const int Scheduler = 2;
    }
}
