namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Dictionary modules (ModulesStrings.IDModule) by the program that owns their labels.
    /// </summary>
    public enum DictionaryModuleType
    {
        Renvora = 1
    }
}
