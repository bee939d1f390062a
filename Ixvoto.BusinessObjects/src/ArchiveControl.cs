namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Value of the ArchiveControl generic setting. The program reads none of its parts, so it holds no data
    /// and its stored form is empty.
    /// </summary>
    public sealed class ArchiveControl
    {
        public static readonly ArchiveControl Default = new ArchiveControl();

        public static ArchiveControl Deserialize(string text)
        {
            return new ArchiveControl();
        }

        public static string Serialize(ArchiveControl value)
        {
            return string.Empty;
        }
    }
}
