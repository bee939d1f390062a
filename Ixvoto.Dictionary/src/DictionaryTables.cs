namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Dictionary modules by the group of numbered labels the renderers name: the pages'
    /// miscellaneous texts are the _1 group of DictionaryConstants (module 1), the route actions'
    /// media the _3 group (module 3).
    /// </summary>
    public enum DictionaryTables
    {
        Miscellaneous = ModuleIdConstants.WebPresentation,
        RouteAction = DictionaryTable.StaticText
    }
}
