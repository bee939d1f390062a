/*
 * Finds files under the folder that holds the executing assembly. ApplicationFolder resolves that
 * folder and caches it, and GetApplicationFilePath searches the folder and its subfolders
 * depth-first for a file name. GetFileSize returns a file's length as an int.
 */
using System;
using System.Reflection;
using System.IO;

namespace Ixvoto.Common
{
    public static partial class FileSystemHelper
    {
        #region Fields

        private static string _applicationFolder;

        #endregion

        public static string ApplicationFolder
        {
            get
            {
                if (String.IsNullOrEmpty(_applicationFolder))
                {
                    // CodeBase is a file URI, and LocalPath turns it into a file-system path
                    // before the directory is taken.
                    Uri moduleCompleteUri = new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase);

                    DirectoryInfo folder = (new FileInfo(moduleCompleteUri.LocalPath)).Directory;

                    // If no directory is found, the field stays null, so the getter returns null
                    // and tries again on the next read.
                    if (folder != null)
                    {
                        return _applicationFolder = folder.FullName;
                    }
                }

                return _applicationFolder;
            }
        }

        #region File and folder utilities

        /// <summary>
        /// Get the Size (in bytes) of a file.
        /// </summary>
        /// <param name="filePath">FilePath for the file.</param>
        /// <returns>Returns the size (in bytes).</returns>
        public static int GetFileSize(string filePath)
        {
            // Convert.ToInt32 throws OverflowException for files of 2 GB or more, because Length
            // is a long.
            FileInfo rFile = new FileInfo(filePath);
            // return bytes
            return Convert.ToInt32(rFile.Length);
        }

        public static string GetApplicationFilePath(string fileName)
        {
            return SearchFileRecursive(ApplicationFolder, fileName);
        }

        /// <summary>
        /// Searches the passed file within the passed folder and its subfolders.
        /// </summary>
        public static string SearchFileRecursive(string folderFullPath, string fileName)
        {
            string fileFullPath = Path.Combine(folderFullPath, fileName);

            if (File.Exists(fileFullPath))
            {
                return fileFullPath;
            }

            // A match in the current folder wins over any match in a subfolder. Subfolders are
            // searched in the order GetDirectories returns them, and the first match is returned,
            // or null if there is none.
            string[] subDirs = Directory.GetDirectories(folderFullPath);

            for (int i = 0; i < subDirs.Length; i++)
            {
                fileFullPath = SearchFileRecursive(subDirs[i], fileName);

                if (fileFullPath != null)
                    return fileFullPath;
            }

            return null;
        }

        #endregion
    }
}
