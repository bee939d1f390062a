namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Module IDs of the label groups the pages name. Generic, Message and WebPrompt texts live in
    /// the web presentation module, Button texts in the common one.
    /// </summary>
    public static class DictionaryType
    {
        public const int Generic = ModuleIdConstants.WebPresentation;
        public const int Message = ModuleIdConstants.WebPresentation;
        public const int WebPrompt = ModuleIdConstants.WebPresentation;
        public const int Button = ModuleIdConstants.Common;
        public const int CommonMessagesAndCaptions = ModuleIdConstants.WebPresentation;
        public const int Label = ModuleIdConstants.WebPresentation;
        public const int Crosstab = ModuleIdConstants.Common;
        public const int BusinessFunction = ModuleIdConstants.WebPresentation;
    }
}
