using System;
using System.IO;

namespace Ixvoto.Compact.ZipManager
{
    /// <summary>
    /// Zips a list of files into one archive and reports through ZipManagerEvtHandler. Entries are
    /// named by their path relative to the base folder (by file name when outside it).
    /// </summary>
    public class ZipManager
    {
        public event EventHandler ZipManagerEvtHandler;

        /// <summary>
        /// Raises Completed once the archive is written; a file that can't be read or an archive that
        /// can't be written raises nothing.
        /// </summary>
        public void ZipFiles(string archiveName, string[] files, int level, string baseFolder)
        {
            try
            {
                using (FileStream output = File.Create(archiveName))
                {
                    ZipOutputStream zip = new ZipOutputStream(output);
                    zip.SetLevel(level < 0 ? 6 : level);
                    foreach (string file in files)
                    {
                        string path = Path.IsPathRooted(file) || baseFolder == null ? file : Path.Combine(baseFolder, file);
                        byte[] data = File.ReadAllBytes(path);
                        ZipEntry entry = new ZipEntry(EntryName(path, baseFolder));
                        entry.DateTime = File.GetLastWriteTime(path);
                        entry.Size = data.Length;
                        zip.PutNextEntry(entry);
                        zip.Write(data, 0, data.Length);
                    }
                    zip.Finish();
                }
            }
            catch (IOException)
            {
                return;
            }
            catch (UnauthorizedAccessException)
            {
                return;
            }
            if (ZipManagerEvtHandler != null)
                ZipManagerEvtHandler(this, new ZipManagerEventArgs(ZipManagerEventType.Completed));
        }

        private static string EntryName(string path, string baseFolder)
        {
            string full = Path.GetFullPath(path);
            if (baseFolder != null)
            {
                string root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                if (full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                    return full.Substring(root.Length).Replace(Path.DirectorySeparatorChar, '/');
            }
            return Path.GetFileName(full);
        }
    }
}
