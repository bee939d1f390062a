namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Texts of the field module (DictionaryCategoryEnum.Field), valued as in DictionaryConstants' _0 group.
    /// </summary>
    public enum DictionaryFieldEnum
    {
        TimeInterval = DictionaryConstants.TIME_INTERVAL_0
    }
}
