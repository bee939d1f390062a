/*
 * Wraps a read-only ZipArchive on a stream. Enumerating yields a new ZipEntry for each archive
 * entry, and GetInputStream opens the content of such an entry. Close and Dispose both dispose the
 * archive, which also closes the stream.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Ixvoto.Compact.ZipManager
{
    /// <summary>
    /// A zip archive read from a stream: its entries, and the content of each.
    /// </summary>
    public class ZipFile : IEnumerable<ZipEntry>, IDisposable
    {
        private readonly ZipArchive _archive;

        public ZipFile(Stream stream)
        {
            _archive = new ZipArchive(stream, ZipArchiveMode.Read);
        }

        public Stream GetInputStream(ZipEntry entry)
        {
            // The entry must come from this enumeration; one built from a name has no Entry and
            // throws NullReferenceException here.
            return entry.Entry.Open();
        }

        public IEnumerator<ZipEntry> GetEnumerator()
        {
            foreach (ZipArchiveEntry entry in _archive.Entries)
            {
                yield return new ZipEntry(entry);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Close()
        {
            _archive.Dispose();
        }

        public void Dispose()
        {
            _archive.Dispose();
        }
    }
}
