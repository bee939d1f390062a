using System.Web.UI;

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
    }
}
