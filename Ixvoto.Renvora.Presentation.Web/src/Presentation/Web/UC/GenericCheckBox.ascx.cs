using System;
using System.Web.UI.WebControls;

namespace Ixvoto.Presentation.Web.UC
{
    /// <summary>
    /// Check box cell: a checked box posts "on", and its name is forwarded as the selected key.
    /// </summary>
    public class GenericCheckBox : GenericItemBase
    {
        protected Literal litOutput;

        /// <summary>
        /// Renders the box checked when no posted value says otherwise (a new record's default).
        /// </summary>
        public bool Selected { get; set; }

        protected override void SetItemSpecificProperty(GenericRenderingCell cell)
        {
            cell.CellType = GenericRenderingCellType.CheckBox;
            cell.Name = GetItemName(cell);
            cell.DomId = GetItemId(cell);
            // A bound boolean value checks the box; Selected checks it by default.
            cell.Selected = Selected || cell.ValueToDisplay == bool.TrueString;
        }

        protected override string GetItemName(GenericRenderingCell cell)
        {
            // A box bound to a key (one of a list, e.g. a permission id) is named after it:
            // "decPermissions_3"; an unbound or boolean-bound box keeps its own id.
            string key = cell.ValueToDisplay;
            if (string.IsNullOrEmpty(key) || key == bool.TrueString || key == bool.FalseString)
                return cell.SchemaCell.ID;
            return cell.SchemaCell.ID + "_" + key;
        }

        protected override string GetDataToForward(string dataFromPost, GenericRenderingCell cell)
        {
            return cell.Name;
        }

        protected override string GetItemId(GenericRenderingCell cell)
        {
            return GetItemName(cell);
        }

        protected override void SetLabels()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected override void SetImages()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
