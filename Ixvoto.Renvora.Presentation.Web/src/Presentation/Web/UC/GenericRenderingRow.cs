using System.Collections.Generic;
using System.Text;

namespace Ixvoto.Presentation.Web.UC
{
    /// <summary>
    /// One rendered row of a GenericGrid: the cells built by a GenericContainer for one data object.
    /// </summary>
    public class GenericRenderingRow
    {
        private readonly List<GenericRenderingCell> _cells = new List<GenericRenderingCell>();

        public GenericContainer SchemaContainer { get; set; }

        public List<GenericRenderingCell> Cells
        {
            get { return _cells; }
        }

        public string RowCssClassByDataType { get; set; }

        public bool Disabled { get; set; }

        /// <summary>
        /// Writes the row as a table row; a cell holding rows of its own nests them in a table.
        /// The serialized record of a selectable cell goes in its data-wde attribute for the client script.
        /// </summary>
        public void RowToHtml(StringBuilder html)
        {
            string css = RowCssClassByDataType;
            if (string.IsNullOrEmpty(css))
                css = Disabled ? SchemaContainer.RowDisabledCssClass : SchemaContainer.RowCssClass;
            html.Append("<tr class=\"").Append(css).Append("\">");
            foreach (GenericRenderingCell cell in _cells)
            {
                html.Append("<td");
                if (cell.Span > 1)
                    html.Append(" colspan=\"").Append(cell.Span).Append("\"");
                if (!string.IsNullOrEmpty(cell.SerializedData))
                    html.Append(" data-wde=\"").Append(System.Web.HttpUtility.HtmlAttributeEncode(cell.SerializedData)).Append("\"");
                html.Append(">");
                html.Append(cell.CellToHtml());
                if (cell.Rows.Count > 0)
                {
                    html.Append("<table class=\"").Append(cell.NestedTableCssClass).Append("\">");
                    foreach (GenericRenderingRow row in cell.Rows)
                        row.RowToHtml(html);
                    html.Append("</table>");
                }
                html.Append("</td>");
            }
            html.Append("</tr>");
        }
    }
}
