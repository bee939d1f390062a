namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Dictionary modules by the kind of text the pages ask for: the activity log's (event log)
    /// texts are in the pages' module.
    /// </summary>
    public enum DictionaryCategory
    {
        EventLog = ModuleIdConstants.WebPresentation
    }
}
