namespace Ixvoto.Compact.ZipManager
{
    /// <summary>
    /// What a ZipManager reports.
    /// </summary>
    public enum ZipManagerEventType
    {
        Completed
    }
}
