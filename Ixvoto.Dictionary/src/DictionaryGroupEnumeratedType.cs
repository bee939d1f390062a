namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Dictionary groups (modules) the pages pass as the group of a label: General holds the
    /// pages' texts, the module their numbered calls name as 1.
    /// </summary>
    public enum DictionaryGroupEnumeratedType
    {
        General = ModuleIdConstants.WebPresentation
    }
}
