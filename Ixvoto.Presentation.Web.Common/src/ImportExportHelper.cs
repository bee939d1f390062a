using System.IO;
using System.Web;

namespace Ixvoto.Presentation.Web.Common
{
    /// <summary>
    /// Sends files the pages build to the browser as downloads.
    /// </summary>
    public static class ImportExportHelper
    {
        /// <summary>
        /// Answers the request with the writer's text as the file "fileName.dat" and ends the
        /// response.
        /// </summary>
        public static void ExportToDat(StringWriter content, string fileName, HttpContext context)
        {
            HttpResponse response = context.Response;
            response.Clear();
            response.ContentType = "application/octet-stream";
            response.AddHeader("Content-Disposition", "attachment; filename=" + fileName + ".dat");
            response.Write(content.ToString());
            response.End();
        }
    }
}
