using System;
using System.IO;

namespace Ixvoto.Common
{
    /// <summary>
    /// File writes of the driver generator, which replaces its output files.
    /// </summary>
    public static partial class FileSystemHelper
    {
        /// <summary>
        /// Deletes the file when it is there; false only when it is there and can't be deleted.
        /// </summary>
        public static bool SafeDelete(string filePath)
        {
            try
            {
                if (File.Exists(filePath)) File.Delete(filePath);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the text over the file; false when it can't be written.
        /// </summary>
        public static bool ManagedWrite(string filePath, string content)
        {
            try
            {
                File.WriteAllText(filePath, content);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
