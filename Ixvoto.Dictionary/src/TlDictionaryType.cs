namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Dictionary modules of the data archive page's keys: Field texts (Dictionary_Field) are the
    /// pages' own texts, valued as in DictionaryConstants' _1 group; Data texts (Dictionary_Data)
    /// are the common calendar and detail words of the _0 group.
    /// </summary>
    public enum TlDictionaryType
    {
        Field = ModuleIdConstants.WebPresentation,
        Data = ModuleIdConstants.Common
    }
}
