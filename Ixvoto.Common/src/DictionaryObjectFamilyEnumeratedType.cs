namespace Ixvoto.Common
{
    /// <summary>
    /// Families of dictionary labels, valued as the dictionary module (ModulesStrings.IDModule)
    /// that holds them: the properties' names are the web pages' labels, module 1.
    /// </summary>
    public enum DictionaryObjectFamilyEnumeratedType
    {
        Property = 1
    }
}
