using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Web.UI;

namespace Ixvoto.Presentation.Web.UC
{
    /// <summary>
    /// Root of the generic grid: its GenericContainer children describe a row, and the grid renders
    /// one row per object of ObjectList (a list grid) or one row of posted/empty fields (a detail grid).
    /// </summary>
    [ParseChildren(false)]
    public class GenericGrid : UserControl, IGenericElement
    {
        /// <summary>
        /// Turns a listed object into the record that the client script copies into the detail fields.
        /// </summary>
        public delegate object GetObjectToSerialize(object o);

        public GetObjectToSerialize objectTransformator;

        private IList<object> _objectList;
        private List<GenericRenderingRow> _rows = new List<GenericRenderingRow>();

        public IList<object> ObjectList
        {
            get { return _objectList; }
            set { _objectList = value; }
        }

        public string EmptyDataMessage { get; set; }

        public bool ReadOnly { get; set; }

        public bool IsList { get; set; }

        public string TableCssClass { get; set; }

        public bool IsDataBounded()
        {
            return _objectList != null;
        }

        public GenericGrid Grid()
        {
            return this;
        }

        public IGenericElement Father()
        {
            return null;
        }

        public string StructuredControlName()
        {
            return ID;
        }

        /// <summary>
        /// Reads a property (or field) of the data object by name; null when it has none.
        /// </summary>
        public static object GetFieldValue(string fieldName, object dataObject, Type dataType)
        {
            PropertyInfo property = dataType.GetProperty(fieldName);
            if (property != null)
                return property.GetValue(dataObject, null);
            FieldInfo field = dataType.GetField(fieldName);
            if (field != null)
                return field.GetValue(dataObject);
            return null;
        }

        /// <summary>
        /// Builds the rendering rows; items set to ReadFromPost take the posted values here.
        /// </summary>
        public void LoadRenderingStructure()
        {
            _rows = new List<GenericRenderingRow>();
            foreach (Control control in Controls)
            {
                GenericContainer container = control as GenericContainer;
                if (container == null)
                    continue;
                if (IsDataBounded())
                {
                    foreach (object o in _objectList)
                        _rows.Add(container.CreateRow(o));
                }
                else
                    _rows.Add(container.CreateRow(null));
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            LoadRenderingStructure();
            StringBuilder html = new StringBuilder();
            html.Append("<table id=\"").Append(ClientID).Append("\" class=\"").Append(TableCssClass).Append("\">");
            foreach (Control control in Controls)
            {
                GenericContainer container = control as GenericContainer;
                if (container == null || !container.ShowHeader)
                    continue;
                html.Append("<tr>");
                foreach (Control item in container.Controls)
                {
                    GenericItemBase column = item as GenericItemBase;
                    if (column != null)
                        html.Append("<th>").Append(System.Web.HttpUtility.HtmlEncode(column.HeaderText)).Append("</th>");
                }
                html.Append("</tr>");
            }
            if (IsDataBounded() && _objectList.Count == 0)
                html.Append("<tr><td>").Append(System.Web.HttpUtility.HtmlEncode(EmptyDataMessage)).Append("</td></tr>");
            foreach (GenericRenderingRow row in _rows)
                row.RowToHtml(html);
            html.Append("</table>");
            writer.Write(html.ToString());
        }
    }
}
