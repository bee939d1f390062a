namespace Ixvoto.Presentation.Web
{
    using Ixvoto.Renvora.Presentation.Common;

    /// <summary>
    /// Reads keys of an INI file (a parameter file the user uploads), through IniHelper.
    /// </summary>
    public static class FileINI
    {
        /// <summary>
        /// The value of the key in the section of the file, or the default when the file, the
        /// section or the key is missing.
        /// </summary>
        public static string GetStringFromIni(string fileName, string section, string key, string defaultValue)
        {
            string value = string.Empty;
            IniHelper.GetPrivateProfileString(section, key, defaultValue, ref value, fileName);
            return value;
        }
    }
}
