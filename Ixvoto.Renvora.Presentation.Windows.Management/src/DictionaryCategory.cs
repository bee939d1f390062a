namespace Ixvoto.Renvora.Presentation.Windows.Management
{
    /// <summary>
    /// Dictionary modules of the messages the management asks for by category. System messages
    /// are the common captions of module 0 (Save, Undo, days), the module of
    /// DictionaryConstants' *_0 labels.
    /// </summary>
    public enum DictionaryCategory
    {
        SystemMessages = 0
    }
}
