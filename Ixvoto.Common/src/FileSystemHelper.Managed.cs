using System;
using System.IO;

namespace Ixvoto.Common
{
    /// <summary>
    /// File reads and writes that report a failure to a handler instead of throwing.
    /// </summary>
    public static partial class FileSystemHelper
    {
        /// <summary>
        /// Returns the file's bytes, or null after handing the failure to onError (when given).
        /// </summary>
        public static byte[] ManagedRead(string filePath, Action<Exception> onError)
        {
            try
            {
                return File.ReadAllBytes(filePath);
            }
            catch (Exception exc)
            {
                if (onError != null) onError(exc);
                return null;
            }
        }

        /// <summary>
        /// Writes the text over the file; a failure is handed to onError (when given).
        /// </summary>
        public static void ManagedWrite(string filePath, string content, Action<Exception> onError)
        {
            try
            {
                File.WriteAllText(filePath, content);
            }
            catch (Exception exc)
            {
                if (onError != null) onError(exc);
            }
        }

        /// <summary>
        /// Writes the bytes over the file; false after handing a failure to onError (when given).
        /// </summary>
        public static bool ManagedWrite(string filePath, byte[] content, Action<Exception> onError)
        {
            try
            {
                File.WriteAllBytes(filePath, content);
                return true;
            }
            catch (Exception exc)
            {
                if (onError != null) onError(exc);
                return false;
            }
        }
    }
}
