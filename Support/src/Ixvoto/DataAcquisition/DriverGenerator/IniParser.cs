using System;
using System.IO;

namespace Ixvoto.DataAcquisition.DriverGenerator {
    /// <summary>
    /// Reads an ini file into sections of key/value entries.
    /// </summary>
    public static class IniParser {
        // Returns null when the file can't be read.
        public static IniFile ParseFile(String filename) {
            String[] lines;
            try {
                lines = File.ReadAllLines(filename);
            }
            catch (IOException) {
                return null;
            }
            IniFile ini = new IniFile();
            IniSection section = null;
            foreach (String raw in lines) {
                String line = raw.Trim();
                if (line.Length == 0 || line.StartsWith(";")) {
                    continue;
                }
                if (line.StartsWith("[") && line.EndsWith("]")) {
                    section = ini.AddSection(line.Substring(1, line.Length - 2).Trim());
                    continue;
                }
                Int32 equal = line.IndexOf('=');
                // Entries before the first section header, and lines with no key, are skipped.
                if (section == null || equal < 1) {
                    continue;
                }
                section.Values[line.Substring(0, equal).Trim()] = line.Substring(equal + 1);
            }
            return ini;
        }
    }
}
