using Ixvoto.Dictionary;

namespace Ixvoto.Renvora.Presentation.Windows.Management
{
    /// <summary>
    /// Dictionary modules the management reads its messages from: the Renvora shell labels
    /// (module 1, the *_1 labels of DictionaryConstants) and the authentication labels (module 10,
    /// the *_10 labels).
    /// </summary>
    public enum ModuleCodes
    {
        RENVORA_SHELL = DictionaryModuleType.Renvora,
        AUTHENTICATION = 10
    }
}
