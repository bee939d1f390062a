using System;
using System.IO;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Files the business objects read from the program's folder.
    /// </summary>
    public static class Paths
    {
        /// <summary>
        /// "key: value" lines applied once over the stored settings at the next start or reload.
        /// </summary>
        public static string ForcedSettingsFilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ForcedSettings.txt"); }
        }

        /// <summary>
        /// Where the forced settings file is moved once it has been applied.
        /// </summary>
        public static string ForcedSettingsBackupFilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ForcedSettings.bak"); }
        }
    }
}
