namespace Ixvoto.Presentation.Web
{
    using System.IO;
    using System.Web;

    /// <summary>
    /// Sends an exported parameter file to the browser.
    /// </summary>
    public static class ImportExportHelper
    {
        /// <summary>
        /// Ends the response with the text written so far as the download "name.dat".
        /// </summary>
        public static void ExportToDat(StringWriter writer, string name, HttpContext context)
        {
            HttpResponse response = context.Response;
            response.Clear();
            response.ContentType = "application/octet-stream";
            response.AddHeader("Content-Disposition", "attachment; filename=" + name + ".dat");
            response.Write(writer.ToString());
            response.End();
        }
    }
}
