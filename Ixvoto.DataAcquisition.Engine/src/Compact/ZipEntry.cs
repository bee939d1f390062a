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

        /// <summary>
        /// A new entry to be written by a ZipOutputStream under the given path.
        /// </summary>
        public ZipEntry(string name)
        {
            _name = name;
        }

        private readonly string _name;

        internal ZipArchiveEntry Entry { get; private set; }

        /// <summary>
        /// The entry's path in the archive.
        /// </summary>
        public string Name
        {
            get { return Entry != null ? Entry.FullName : _name; }
        }

        /// <summary>
        /// Time stamp, size and CRC-32 of a new entry, set before it is written.
        /// </summary>
        public System.DateTime DateTime { get; set; }

        public long Size { get; set; }

        public long Crc { get; set; }
    }
}
