namespace Ixvoto.Dictionary
{
    /// <summary>
    /// The dictionary module (cabinet) that holds a DictionaryItem: the common words are module 0,
    /// the pages' texts module 1.
    /// </summary>
    public enum DictionaryCabinet
    {
        Common = ModuleIdConstants.Common,
        Renvora = ModuleIdConstants.WebPresentation
    }
}
