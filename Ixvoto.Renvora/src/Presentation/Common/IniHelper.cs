/*
 * Reads and writes key=value entries under [section] headers of INI-style text files, using
 * managed file I/O for strings and a kernel32 import for integers. Reads and writes share FindKey,
 * which locates a key's line, and each write rewrites the whole file while keeping an existing key
 * at its old position.
 */
namespace Ixvoto.Renvora.Presentation.Common
{
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Ini实用工具类，用来对配置文件进行读写操作。
    /// </summary>
    /// 
    public class IniHelper
    {
        /// <summary>
        /// 取整数值.如果KEY的值是字符，返回0.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileInt")]
        public static extern uint GetPrivateProfileInt(string lpAppName, string lpKeyName, int nDefault, string lpFileName);

        /// <summary>
        /// Convenience form that reads into a 500-character buffer, so the returned text is at most
        /// 499 characters long, and returns that length.
        /// </summary>
        public static uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, ref string lpReturnedString, string lpFileName)
        {

            StringBuilder lpReturnString = new StringBuilder(500);
            uint u = GetPrivateProfileString(lpAppName, lpKeyName, lpDefault, lpReturnString, 500, lpFileName);
            lpReturnedString = lpReturnString.ToString();
            return u;
        }

        /// <summary>
        /// 取指定的KEY项的值,作用和前者相似.
        /// </summary>
        // Mono has no kernel32: the key is read here from the file's "[section]" and "key=value" lines.
        public static uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName)
        {
            // A missing file is read as having no lines, which makes every lookup fall back to the
            // default.
            string[] lines = System.IO.File.Exists(lpFileName) ? System.IO.File.ReadAllLines(lpFileName, Encoding.Default) : new string[0];
            int i = FindKey(lines, lpAppName, lpKeyName);
            // The value is everything after the first '=', trimmed, so the line "Port = 80 "
            // yields "80".
            string value = i >= 0 ? lines[i].Substring(lines[i].IndexOf('=') + 1).Trim() : (lpDefault ?? string.Empty);
            // nSize counts room for a terminator, so at most nSize-1 characters are kept: with
            // nSize 500, a 600-character value is cut to 499. nSize must be at least 1. The text
            // is appended to whatever the builder already holds, and the whole builder's length is
            // returned.
            lpReturnedString.Append(value.Length < nSize ? value : value.Substring(0, (int)nSize - 1));
            return (uint)lpReturnedString.Length;
        }

        // The line of the key in the section, or -1.
        private static int FindKey(string[] lines, string section, string key)
        {
            // Section and key names match case-insensitively after trimming. Only the first
            // matching header is searched, the scan stops at the next line beginning with '[', and
            // the first matching key wins.
            int start = System.Array.FindIndex(lines, l => l.Trim().Equals("[" + section + "]", System.StringComparison.OrdinalIgnoreCase));
            for (int i = start + 1; start >= 0 && i < lines.Length && !lines[i].Trim().StartsWith("["); i++)
                if (lines[i].Contains("=") && lines[i].Substring(0, lines[i].IndexOf('=')).Trim().Equals(key, System.StringComparison.OrdinalIgnoreCase))
                    return i;
            return -1;
        }

        /// <summary>
        /// 写字符串的指定项值.
        /// </summary>
        // Mono has no kernel32: the file is rewritten here; a null value removes the key.
        public static bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName)
        {
            var lines = new System.Collections.Generic.List<string>(System.IO.File.Exists(lpFileName) ? System.IO.File.ReadAllLines(lpFileName, Encoding.Default) : new string[0]);
            int i = FindKey(lines.ToArray(), lpAppName, lpKeyName);
            if (i >= 0)
                lines.RemoveAt(i);
            if (lpString != null)
            {
                int section = lines.FindIndex(l => l.Trim().Equals("[" + lpAppName + "]", System.StringComparison.OrdinalIgnoreCase));
                if (section < 0)
                    lines.Add("[" + lpAppName + "]");
                // A new key goes just before the next section header, or at the end when the
                // section is last or was just appended; for example [A], x=1, [B] plus key y with
                // value 2 becomes [A], x=1, y=2, [B].
                int end = section < 0 ? lines.Count : lines.FindIndex(section + 1, l => l.Trim().StartsWith("["));
                lines.Insert(i >= 0 ? i : (end < 0 ? lines.Count : end), lpKeyName + "=" + lpString);
            }
            System.IO.File.WriteAllLines(lpFileName, lines.ToArray());
            return true;
        }

        /// <summary >
        ///  写整数值的指定项. 
        /// </summary >
        /// <param name="lpAppName" ></param >
        /// <param name="lpKeyName" ></param >
        /// <param name="nValue" ></param >
        /// <param name="lpFileName" ></param >
        public static uint WritePrivateProfileInt(string lpAppName, string lpKeyName, int nValue, string lpFileName)
        {
            return WritePrivateProfileString(lpAppName, lpKeyName, nValue.ToString(), lpFileName) ? 1u : 0u;
        }
    }
}
