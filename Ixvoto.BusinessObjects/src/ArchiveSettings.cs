namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Value of the ArchiveSettings generic setting. The program reads none of its parts, so it holds no data
    /// and its stored form is empty.
    /// </summary>
    public sealed class ArchiveSettings
    {
        public static readonly ArchiveSettings Default = new ArchiveSettings();

        public static ArchiveSettings Deserialize(string text)
        {
            return new ArchiveSettings();
        }

        public static string Serialize(ArchiveSettings value)
        {
            return string.Empty;
        }
    }
}
