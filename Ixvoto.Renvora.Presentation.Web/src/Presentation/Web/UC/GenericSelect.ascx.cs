/*
 * Configures grid cells as dropdown lists on top of GenericItemBase. For each cell it sets the
 * Select type, copies the optional first-row settings, and uses the bound value as the key of the
 * selected option. It names the control by the schema ID, so the posted value arrives under that
 * key and is forwarded unchanged.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ixvoto.Presentation.Web.UC;

namespace Ixvoto.Presentation.Web.UC
{
    public class GenericSelect : GenericItemBase
    {
        private bool _addFirstRow;
        private string _firstRowText;
        protected System.Web.UI.WebControls.Literal litOutput;

        public bool AddFirstRow
        {
            get { return this._addFirstRow; }
            set { this._addFirstRow = value; }
        }

        public string FirstRowText
        {
            get { return this._firstRowText; }
            set { this._firstRowText = value; }
        }

        protected override void SetItemSpecificProperty(GenericRenderingCell cell)
        {
            cell.CellType = Ixvoto.Presentation.Web.UC.GenericRenderingCellType.Select;
            // The bound value is the key of the option rendered as selected.
            cell.ValueKey = cell.ValueToDisplay;
            cell.AddFirstRow = this.AddFirstRow;
            cell.FirstRowText = this.FirstRowText;
            // Name and DOM id both come from the schema item's ID. Cells sharing one schema item
            // therefore get the same name and id.
            cell.Name = this.GetItemName(cell);
            cell.DomId = this.GetItemId(cell);

        }

        protected override string GetItemName(GenericRenderingCell cell)
        {
            return cell.SchemaCell.ID;
        }

        /// <summary>
        /// The posted value is already the chosen option's key, or "-1" for the first row, so no
        /// conversion is applied.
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
            // Calling either of these overrides throws.
            throw new Exception("The method or operation is not implemented.");
        }

        protected override void SetImages()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
