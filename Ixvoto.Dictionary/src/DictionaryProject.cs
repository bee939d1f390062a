namespace Ixvoto.Dictionary
{
    /// <summary>
    /// The program whose dictionary holds a table of labels. This program keeps one dictionary, so
    /// both name the same labels.
    /// </summary>
    public enum DictionaryProject
    {
        COMMON = ModuleIdConstants.Common,
        RENVORA = DictionaryModuleType.Renvora
    }
}
