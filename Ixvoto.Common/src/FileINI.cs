using System;
using System.IO;

namespace Ixvoto.Common
{
    /// <summary>
    /// Reads values from INI files ("[Section]" headers and "key=value" lines).
    /// </summary>
    public static class FileINI
    {
        /// <summary>
        /// The value of the key in the section (both matched without regard to case), trimmed; the
        /// default when the file, the section or the key is missing.
        /// </summary>
        public static string GetStringFromIni(string fileName, string section, string key, string defaultValue)
        {
            if (!File.Exists(fileName))
            {
                return defaultValue;
            }

            bool inSection = false;
            foreach (string rawLine in File.ReadAllLines(fileName))
            {
                string line = rawLine.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                }
                else if (inSection && line.IndexOf('=') > 0)
                {
                    int separator = line.IndexOf('=');
                    if (string.Equals(line.Substring(0, separator).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    {
                        return line.Substring(separator + 1).Trim();
                    }
                }
            }

            return defaultValue;
        }
    }
}
