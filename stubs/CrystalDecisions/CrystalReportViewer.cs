// Stand-in for Crystal Reports (a renderer that can't be had here): CrystalDecisions.Web.CrystalReportViewer.
// Renders its report source as plain HTML: a table of the report's parameter values (a parameter given
// several values shows the last one, as the report's single-value text fields do), then each table of the
// report's data set with its column names as headers.
namespace CrystalDecisions.Web
{
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    public class CrystalReportViewer : WebControl
    {
        /// <summary>A ReportDocument, or an ICachedReport that creates one.</summary>
        public object ReportSource { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            ReportDocument report = ReportSource as ReportDocument;
            if (report == null && ReportSource is ICachedReport)
            {
                report = ((ICachedReport)ReportSource).CreateReport();
            }

            writer.Write("<div id=\"" + ClientID + "\" class=\"crystalReport\">");
            if (report != null)
            {
                RenderReport(writer, report);
            }

            writer.Write("</div>");
        }

        private static void RenderReport(HtmlTextWriter writer, ReportDocument report)
        {
            if (!string.IsNullOrEmpty(report.FileName))
            {
                writer.Write("<h3>" + HttpUtility.HtmlEncode(Path.GetFileNameWithoutExtension(report.FileName)) + "</h3>");
            }

            writer.Write("<table class=\"crystalParameters\">");
            foreach (IParameterField field in report.DataDefinition.ParameterFields)
            {
                object value = field.CurrentValues.LastOrDefault();
                writer.Write("<tr><th>" + HttpUtility.HtmlEncode(field.Name) + "</th><td>" +
                    HttpUtility.HtmlEncode(System.Convert.ToString(value)) + "</td></tr>");
            }

            writer.Write("</table>");

            if (report.DataSource == null)
            {
                return;
            }

            foreach (DataTable table in report.DataSource.Tables)
            {
                writer.Write("<table class=\"crystalData\" title=\"" + HttpUtility.HtmlAttributeEncode(table.TableName) + "\"><tr>");
                foreach (DataColumn column in table.Columns)
                {
                    writer.Write("<th>" + HttpUtility.HtmlEncode(column.ColumnName) + "</th>");
                }

                writer.Write("</tr>");
                foreach (DataRow row in table.Rows)
                {
                    writer.Write("<tr>");
                    foreach (object cell in row.ItemArray)
                    {
                        writer.Write("<td>" + HttpUtility.HtmlEncode(System.Convert.ToString(cell)) + "</td>");
                    }

                    writer.Write("</tr>");
                }

                writer.Write("</table>");
            }
        }
    }
}
