namespace Ixvoto.Compact.ZipManager
{
    /// <summary>
    /// Compression levels of the zip writers.
    /// </summary>
    public static class Deflater
    {
        public const int DEFAULT_COMPRESSION = -1;
    }
}
