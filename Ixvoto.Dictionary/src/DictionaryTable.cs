namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Dictionary modules (ModulesStrings.IDModule) by the table of labels the pages name: the
    /// common words (months, types) are module 0, the recipients' and pages' texts module 1, the
    /// static texts module 3 (as DictionaryConstants groups them).
    /// </summary>
    public static class DictionaryTable
    {
        public const int Common = ModuleIdConstants.Common;
        public const int RecipientsManagement = ModuleIdConstants.WebPresentation;
        public const int StaticText = 3;
        public const int Menu = ModuleIdConstants.WebPresentation;
        public const int Message = ModuleIdConstants.WebPresentation;
        public const int Words = ModuleIdConstants.WebPresentation;
        public const int Constants = ModuleIdConstants.WebPresentation;
    }
}
