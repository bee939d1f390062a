using System.IO.Compression;

namespace Ixvoto.Compact.ZipManager
{
    /// <summary>
    /// A file in a zip archive.
    /// </summary>
    public class ZipEntry
    {
        internal ZipEntry(ZipArchiveEntry entry)
        {
            Entry = entry;
        }

        internal ZipArchiveEntry Entry { get; private set; }

        /// <summary>
        /// The entry's path in the archive.
        /// </summary>
        public string Name
        {
            get { return Entry.FullName; }
        }
    }
}
