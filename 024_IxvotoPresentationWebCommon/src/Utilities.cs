using System;
using System.IO;
using System.Web;
using System.Web.UI;
using Ixvoto.Constants;

namespace Ixvoto.Presentation.Web.Common
{
    /// <summary>
    /// Page helpers shared by the web pages.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Shows the message in a browser alert when the page loads; key names the script, so one
        /// alert per key is sent.
        /// </summary>
        public static void CreateMessageAlert(Page page, string message, string key)
        {
            string text = (message ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", " ").Replace("\n", " ");
            page.ClientScript.RegisterStartupScript(typeof(Page), key, "alert('" + text + "');", true);
        }

        /// <summary>
        /// Url of the data sheet of a device model in the user's language: the file named in the
        /// [general] section of DataSheet/DataSheet.ini under the key family_model_language, or an
        /// empty string when the model has none.
        /// </summary>
        public static string GetDataSheetPath(string microFamily, string poliCode, string languageId)
        {
            string sep = UserInterfaceConstants.DATASHEET_SEPARATOR;
            string key = microFamily + sep + poliCode + sep + languageId;
            string ini = Path.Combine(Path.Combine(HttpRuntime.AppDomainAppPath, UserInterfaceConstants.DATASHEET_PATH.TrimEnd('\\')), UserInterfaceConstants.DATASHEET_INI);
            bool inSection = false;
            foreach (string line in File.Exists(ini) ? File.ReadAllLines(ini) : new string[0])
            {
                string text = line.Trim();
                if (text.StartsWith("["))
                    inSection = text.Equals("[" + UserInterfaceConstants.DATASHEET_SECTION_NAME + "]", StringComparison.OrdinalIgnoreCase);
                else if (inSection && text.Contains("=") && text.Substring(0, text.IndexOf('=')).Trim() == key)
                    return UserInterfaceConstants.DATASHEET_ABS_PATH + text.Substring(text.IndexOf('=') + 1).Trim();
            }
            return string.Empty;
        }
    }
}
