/*
 * Holds the render state of one grid cell and turns it into an HTML fragment. The cell keeps its
 * own values, such as type, name, DOM id, bound value and selection flag. Most layout and
 * behaviour settings are read from the GenericItemBase in SchemaCell, so SchemaCell must be
 * assigned before those properties or CellToHtml are used. CellToHtml clears one reused
 * StringBuilder and then writes three parts in a fixed order: an optional opening anchor or label,
 * the control chosen by CellType, and the matching closing tags.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Ixvoto.Presentation.Web.UC
{
    /// <summary>
    /// Rappresenta la descrizione di un cella di grid generica
    /// </summary>
    public class GenericRenderingCell
    {
        #region Properties

        /// <summary>
        /// Stringbuilder di supporto per il rendering html
        /// </summary>
        private StringBuilder htmlStringBuilder;
        /// <summary>
        /// Ogni cella "contiene" una lista di righe
        /// </summary>
        private List<GenericRenderingRow> _rows;
        /// <summary>
        /// Schema di riferimento
        /// </summary>
        private GenericItemBase _schemaCell;
        /// <summary>
        /// Riga di appartenenza
        /// </summary>
        private GenericRenderingRow _father;

        private bool _disabled;
        private GenericRenderingCellType _cellType;
        private bool _addFirstRow;
        /// <summary>
        /// The string fields start as String.Empty, so appends and comparisons see an empty value
        /// rather than null unless a setter assigns null.
        /// </summary>
        private string _name = String.Empty;
        private string _domId = String.Empty;
        /// <summary>
        /// Written as the rows attribute of a textarea, and as a byte it stays within 0 to 255,
        /// defaulting to 0.
        /// </summary>
        private byte _rowCount;
        private bool _selected;
        private string _valueKey = string.Empty;
        private string _firstRowText = String.Empty;
        private string _valueToDisplay = String.Empty;
        private string _cellCssClassByDataType = string.Empty;
        private string _serializedData = string.Empty;
        private bool _isPassword;
        private bool _everDisabled = false;

        public string ValueKey
        {
            get { return _valueKey; }
            set { _valueKey = value; }
        }

        public string ValueToDisplay
        {
            get { return _valueToDisplay; }
            set { _valueToDisplay = value; }
        }

        /// <summary>
        /// The options rendered by a Select cell come from the schema item, not from the cell
        /// itself.
        /// </summary>
        public List<GenericObject> GenericAvailableList
        {
            get { return SchemaCell.GenericAvailableList; }
        }

        public StringBuilder HtmlStringBuilder
        {
            get { return htmlStringBuilder; }
            set { htmlStringBuilder = value; }
        }

        public bool Selected
        {
            // When the schema does not read from the post, a true local flag wins. Otherwise, and
            // also when the flag is false, the schema's SelectedKeys decide. If ReadFromPost is
            // true, a _selected of true is ignored.
            get
            {
                if (!SchemaCell.ReadFromPost && this._selected)
                {
                    return true;
                }
                else
                {
                    switch (CellType)
                    {
                        // A checkbox is matched by its Name, while a radio is matched by its
                        // ValueKey. This lets radios in one group share a Name but differ in
                        // value. Every other cell type is never selected.
                        case GenericRenderingCellType.CheckBox:
                            if (SchemaCell.SelectedKeys.Contains(Name))
                                return true;
                            else
                                return false;
                        case GenericRenderingCellType.Radio:
                            if (SchemaCell.SelectedKeys.Contains(ValueKey))
                                return true;
                            else
                                return false;
                        default:
                            return false;
                    }
                }
            }
            set
            {
                _selected = value;
            }
        }

        public bool IsPassword
        {
            get { return _isPassword; }
            set { _isPassword = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string DomId
        {
            get { return _domId; }
            set { _domId = value; }
        }

        public bool AddFirstRow
        {
            get { return _addFirstRow; }
            set { _addFirstRow = value; }
        }

        public string FirstRowText
        {
            get { return _firstRowText; }
            set { _firstRowText = value; }
        }

        public byte RowCount
        {
            get { return _rowCount; }
            set { _rowCount = value; }
        }

        public GenericRenderingCellType CellType
        {
            get { return _cellType; }
            set { _cellType = value; }
        }

        public bool Disabled
        {
            get { return _disabled; }
            set { _disabled = value; }
        }

        public GenericRenderingRow Father
        {
            get { return _father; }
            set { _father = value; }
        }

        public List<GenericRenderingRow> Rows
        {
            get { return _rows; }
            set { _rows = value; }
        }

        /// <summary>
        /// Never returns less than 1. A cell with no nested rows counts as one row: 0 rows gives 1,
        /// and 3 rows give 3.
        /// </summary>
        public int ContainedRowsCount
        {
            get
            {
                if (this._rows.Count == 0)
                {
                    return 1;
                }
                else
                {
                    return this._rows.Count;
                }
            }
        }

        public GenericItemBase SchemaCell
        {
            get { return _schemaCell; }
            set { _schemaCell = value; }
        }

        /// <summary>
        /// Stringa contenete la/e classi css specifiche per il data type ed il read only delle celle
        /// </summary>
        public string CellCssClassByDataType
        {
            get { return _cellCssClassByDataType; }
            set { _cellCssClassByDataType = value; }
        }

        public string SerializedData
        {
            get { return _serializedData; }
            set { _serializedData = value; }
        }

        /// <summary>
        /// The data-type class takes precedence whenever it is not empty. Otherwise the schema
        /// class is used, with null turned into "". A null assigned through CellCssClassByDataType
        /// differs from string.Empty, so it is returned as null.
        /// </summary>
        public string CellCssClass
        {
            get
            {
                if (this._cellCssClassByDataType != string.Empty)
                    return this._cellCssClassByDataType;
                else
                    return this.SchemaCell.CellCssClass ?? "";
            }
        }

        /// <summary>
        /// A null schema value is returned as "" so it can be appended without a check.
        /// </summary>
        public string CellDisabledCssClass
        {
            get { return this.SchemaCell.CellDisabledCssClass ?? ""; }
        }

        public bool SpannedOnRecords
        {
            get { return this.SchemaCell.SpannedOnRecords; }
        }
        public byte Span
        {
            get { return this.SchemaCell.Span; }
        }
        public bool EverDisabled
        {
            get { return _everDisabled; }
            set { _everDisabled = value; }
        }

        public string HeaderText
        {
            get { return this.SchemaCell.HeaderText; }
        }

        public bool IsHeader
        {
            get { return this.SchemaCell.IsHeader; }
        }

        public bool IsInList
        {
            get { return this.SchemaCell.IsInList; }
        }

        public bool Selectable
        {
            get { return this.SchemaCell.Selectable; }
        }

        public string Label
        {
            get { return this.SchemaCell.Label; }
        }

        public bool LabelOnTheLeft
        {
            get { return this.SchemaCell.LabelOnTheLeft; }
        }

        public bool HasHtmlLabel
        {
            get { return this.SchemaCell.HasHtmlLabel; }
        }

        public string NestedTableCssClass
        {
            get { return this.SchemaCell.NestedTableCssClass; }
        }
        #endregion

        /// <summary>
        /// The builder and the row list are created here, so CellToHtml and ContainedRowsCount work
        /// without further setup. A new cell renders as plain Text.
        /// </summary>
        public GenericRenderingCell()
        {

            htmlStringBuilder = new StringBuilder();
            _rows = new List<GenericRenderingRow>();
            _cellType = GenericRenderingCellType.Text;
        }


        /// <summary>
        /// The builder is shared across calls. Clearing it first makes each call return only the
        /// current rendering instead of adding to earlier output.
        /// </summary>
        public string CellToHtml()
        {
            htmlStringBuilder.Remove(0, htmlStringBuilder.Length);

            //prefisso del contenuto
            this.ContentPrefixRendering();

            //inner
            this.CellInnerHtml();

            //suffisso del contenuto
            this.ContentSuffixRendering();

            return htmlStringBuilder.ToString();

        }

        private void CellInnerHtml()
        {
            // With an HTML label the whole control sits inside label tags. Label and values are
            // HTML-encoded, but Name, DomId and ValueKey are appended as they are.
            if (this.HasHtmlLabel)
                htmlStringBuilder.Append("<label>");

            switch (this.CellType)
            {

                case GenericRenderingCellType.CheckBox:
                    // LabelOnTheLeft only decides whether the encoded label text comes before or
                    // after the input. The checkbox always posts the value "on" when checked.
                    if (this.LabelOnTheLeft)
                        if (this.Selected)
                            htmlStringBuilder.Append(HttpUtility.HtmlEncode(Label)).Append(@"<input name=""").Append(Name).Append(@""" id=""").Append(DomId).Append(@""" value=""on"" type=""checkbox"" checked=""checked"" />");
                        else
                            htmlStringBuilder.Append(HttpUtility.HtmlEncode(Label)).Append(@"<input name=""").Append(Name).Append(@""" id=""").Append(DomId).Append(@""" value=""on"" type=""checkbox""/>");
                    else
                        if (this.Selected)
                            htmlStringBuilder.Append(@"<input name=""").Append(Name).Append(@""" id=""").Append(DomId).Append(@""" value=""on"" type=""checkbox"" checked=""checked"" />").Append(HttpUtility.HtmlEncode(Label));
                        else
                            htmlStringBuilder.Append(@"<input name=""").Append(Name).Append(@""" id=""").Append(DomId).Append(@""" value=""on"" type=""checkbox"" />").Append(HttpUtility.HtmlEncode(Label));
                    break;

                case GenericRenderingCellType.Radio:
                    string disabled;
                    // Only radios get a disabled attribute here, taken from the ReadOnly flag of
                    // the grid returned by SchemaCell.Grid().
                    if (SchemaCell.Grid().ReadOnly )
							disabled = "disabled=\"disabled\"";
						else
							disabled = "";

                    if (this.Selected)
                        htmlStringBuilder.Append(@"<input name=""").Append(Name).Append(@""" value=""").Append(ValueKey).Append(@""" id=""").Append(DomId).Append(@""" type=""radio"" checked=""checked"" ").Append(disabled).Append("/>");
                    else
                        htmlStringBuilder.Append(@"<input name=""").Append(Name).Append(@""" value=""").Append(ValueKey).Append(@""" id=""").Append(DomId).Append(@""" type=""radio"" ").Append(disabled).Append("/>");
                    break;

                case GenericRenderingCellType.Select:
                    htmlStringBuilder.Append(@"<select name=""").Append(Name).Append(@""" id=""").Append(DomId).Append(@""">");
                    // The optional leading option uses value -1, so choosing it posts "-1" instead
                    // of an item id.
                    if (AddFirstRow == true)
                        htmlStringBuilder.Append(@"<option value=""-1"">").Append(HttpUtility.HtmlEncode(FirstRowText)).Append(@"</option>");

                    foreach (GenericObject item in this.GenericAvailableList)
                    {
                        // An option is selected when its id, converted to a string, equals
                        // ValueKey exactly. Id 5 matches "5" but not "05" or " 5".
                        htmlStringBuilder.Append(@"<option value=""").Append(item.Id).Append(Convert.ToString(item.Id) == ValueKey ? @""" selected=""selected"">" : @""">").Append(HttpUtility.HtmlEncode(item.Name)).Append(@"</option>");
                    }

                    htmlStringBuilder.Append(@"</select>");

                    break;
                case GenericRenderingCellType.TextArea:
                    // With RowCount left at 0 the textarea is written with rows="0".
                    htmlStringBuilder.Append(@"<textarea name=""").Append(Name).Append(@""" id=""").Append(DomId).Append(@""" rows=""").Append(RowCount).Append(@""" wrap=""virtual"" >").Append(HttpUtility.HtmlEncode(ValueToDisplay)).Append(@"</textarea>");
                    break;
                case GenericRenderingCellType.TextBox:
                    // Both variants write the encoded ValueToDisplay into the value attribute and
                    // differ only in the input type.
                    if (IsPassword)
                        htmlStringBuilder.Append(@"<input type=""password"" name=""").Append(Name).Append(@""" id=""").Append(DomId).Append(@""" value=""").Append(HttpUtility.HtmlEncode(ValueToDisplay)).Append(@""" />");
                    else
                        htmlStringBuilder.Append(@"<input type=""text"" name=""").Append(Name).Append(@""" id=""").Append(DomId).Append(@""" value=""").Append(HttpUtility.HtmlEncode(ValueToDisplay)).Append(@""" />");
                    break;
                // Label and value are joined before encoding. With Label "Tot: " and value "5" on
                // the left this gives "Tot: 5", and otherwise "5Tot: ".
                case GenericRenderingCellType.Text:
                    if (this.LabelOnTheLeft)
                        htmlStringBuilder.Append(HttpUtility.HtmlEncode(Label + ValueToDisplay));
                    else
                        htmlStringBuilder.Append(HttpUtility.HtmlEncode(ValueToDisplay + Label));

                    // A CellType not matched by these cases writes nothing between the optional
                    // label tags.
                    break;
            }

            if (this.HasHtmlLabel)
                htmlStringBuilder.Append("</label>");
        }

        /// <summary>
        /// Closes the tags in the reverse order of ContentPrefixRendering, using the same two
        /// conditions, so every opened tag gets closed.
        /// </summary>
        private void ContentSuffixRendering()
        {
            if (this.IsHeader && !this.IsInList)
                htmlStringBuilder.Append("</label>");

            if (this.Selectable)
                htmlStringBuilder.Append("</a>");
        }

        private void ContentPrefixRendering()
        {
            // Selectable cells are wrapped in an anchor pointing to "#", and header cells outside
            // a list are wrapped in a label.
            if (this.Selectable)
                htmlStringBuilder.Append("<a href=\"#\">");

            if (this.IsHeader && !this.IsInList)
                htmlStringBuilder.Append("<label>");

        }
    }
}
