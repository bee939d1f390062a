namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Dictionary modules (ModulesStrings.IDModule) by the kind of label: the pages' labels.
    /// </summary>
    public enum DictionaryLabelType
    {
        Common = ModuleIdConstants.WebPresentation
    }
}
