namespace Ixvoto.Presentation.Web
{
    /// <summary>
    /// Dictionary groups the command page reads its texts from.
    /// </summary>
    public enum LevelDictionaryXblock : short
    {
        /// <summary>
        /// The base group of the pages' texts (group 1).
        /// </summary>
        BASE = 1
    }
}
