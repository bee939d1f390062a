using System;
using System.IO;
using System.IO.Compression;

namespace Ixvoto.Compact.ZipManager
{
    /// <summary>
    /// Writes a zip archive to a stream, one entry after the other. The stream stays open: Finish
    /// writes the central directory, after which the stream holds the whole archive.
    /// </summary>
    public class ZipOutputStream
    {
        private ZipArchive _archive;
        private Stream _entryStream;
        private CompressionLevel _level = CompressionLevel.Optimal;

        public ZipOutputStream(Stream baseStream)
        {
            _archive = new ZipArchive(baseStream, ZipArchiveMode.Create, true);
        }

        /// <summary>
        /// 0 stores the entries, 1 to 3 favour speed, higher levels size.
        /// </summary>
        public void SetLevel(int level)
        {
            _level = level == 0 ? CompressionLevel.NoCompression : level < 4 ? CompressionLevel.Fastest : CompressionLevel.Optimal;
        }

        public void PutNextEntry(ZipEntry entry)
        {
            CloseEntry();
            ZipArchiveEntry archiveEntry = _archive.CreateEntry(entry.Name, _level);
            if (entry.DateTime != DateTime.MinValue) archiveEntry.LastWriteTime = entry.DateTime;
            _entryStream = archiveEntry.Open();
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            _entryStream.Write(buffer, offset, count);
        }

        public void Finish()
        {
            CloseEntry();
            if (_archive != null)
            {
                _archive.Dispose();
                _archive = null;
            }
        }

        public void Flush()
        {
            if (_entryStream != null) _entryStream.Flush();
        }

        public void Close()
        {
            Finish();
        }

        private void CloseEntry()
        {
            if (_entryStream != null)
            {
                _entryStream.Dispose();
                _entryStream = null;
            }
        }
    }
}
