/*
 * Fills a generic grid's rendering cell as a text box. Its form name and its DOM id are both the
 * schema control's ID, and the posted text goes on as it came; the overrides here are the
 * GenericItemBase hooks for a cell's type, naming and posted data.
 */
using System;
using System.Web.UI.WebControls;

namespace Ixvoto.Presentation.Web.UC
{
    /// <summary>
    /// Text box cell (a password box when IsPassword is set); the posted text is forwarded unchanged.
    /// </summary>
    public class GenericTextBox : GenericItemBase
    {
        protected Literal litOutput;

        public bool IsPassword { get; set; }

        /// <summary>
        /// Name and DomId both come from the schema ID whatever the data object is, so in a list
        /// grid every row's box carries the same name and id.
        /// </summary>
        protected override void SetItemSpecificProperty(GenericRenderingCell cell)
        {
            cell.CellType = GenericRenderingCellType.TextBox;
            cell.IsPassword = IsPassword;
            cell.Name = GetItemName(cell);
            cell.DomId = GetItemId(cell);
        }

        protected override string GetItemName(GenericRenderingCell cell)
        {
            return cell.SchemaCell.ID;
        }

        /// <summary>
        /// No conversion or trimming is done: an empty or null post is returned as it is.
        /// </summary>
        protected override string GetDataToForward(string dataFromPost, GenericRenderingCell cell)
        {
            return dataFromPost;
        }

        protected override string GetItemId(GenericRenderingCell cell)
        {
            return cell.SchemaCell.ID;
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
