/*
 * Writes a string to a text file, either appending to it or replacing it.
 */
using System.IO;

namespace Ixvoto.DeviceManager.Persistence
{
    public static class LOG
    {
        public static void Save(string fileFullName, string stringTowrite, bool overwriteFile)
        {
            FileInfo fileInfo = new FileInfo(fileFullName);
            StreamWriter streamWriter = null;

            if (!overwriteFile)
            {
                // AppendText creates the file when it does not exist.
                streamWriter = fileInfo.AppendText();
            }
            else
            {
                if (fileInfo.Exists)
                {
                    fileInfo.Delete();
                }

                streamWriter = fileInfo.CreateText();
            }

            streamWriter.Write(stringTowrite);
            streamWriter.Flush();
            streamWriter.Close();
        }
    }
}
