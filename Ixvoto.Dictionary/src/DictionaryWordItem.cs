namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Single-word labels of the common module (DictionaryFacade.Word), numbered as the _0 group
    /// of DictionaryConstants.
    /// </summary>
    public enum DictionaryWordItem
    {
        Cancel = DictionaryConstants.CANCEL_0,
        Back = DictionaryConstants.BACK_0,
        Save = DictionaryConstants.SAVE_0,
        PrintAndExport = DictionaryConstants.PRINT_0,
        Edit = DictionaryConstants.EDIT_0,
        Next = DictionaryConstants.NEXT_0
    }
}
