namespace Ixvoto.Dictionary
{
    /// <summary>
    /// The dictionary modules by the kind of text they hold: field names (module 0) and the
    /// pages' texts (module 1), as in the numbered calls of the web pages.
    /// </summary>
    public enum DictionaryCategoryEnum
    {
        Field = 0,
        Text = 1
    }
}
