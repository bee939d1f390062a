using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ixvoto.Enums;
using Ixvoto.Dictionary;
using Ixvoto.BusinessObjects.Authentication;
using Ixvoto.Common;
using Hashtable = System.Collections.Hashtable;

namespace Ixvoto.Presentation.Web.UC
{
    /// <summary>
    /// This User Control renders a radio input with label. Records that need this User
    /// Control will have this User Control placed in the row markup as a control.
    /// </summary>
    public class GenericRadio : GenericItemBase
    {
        protected Literal litOutput;
        #region Abstract Method Implementation
        protected override void SetItemSpecificProperty(GenericRenderingCell cell)
        {
            cell.CellType = GenericRenderingCellType.Radio;
            // Radio options carry their value as the key, so the key is copied from the displayed
            // value before the name and ID are built from it.
            cell.ValueKey = cell.ValueToDisplay;
            // Name must be set before DomId only by convention; GetItemId reads ValueKey, which
            // the line above has already filled.
            cell.Name = GetItemName(cell);
            cell.DomId = GetItemId(cell);
        }

        protected override string GetItemName(GenericRenderingCell cell)
        {
            // Grouping is based on the ID of this UC in the schema
            return cell.SchemaCell.ID;
        }

        protected override string GetDataToForward(string dataFromPost, GenericRenderingCell cell)
        {
            // A radio posts only the value of the checked option, which is forwarded unchanged;
            // nothing posted means no option was checked.
            return dataFromPost;
        }

        protected override string GetItemId(GenericRenderingCell cell)
        {
            // Each option must have a unique ID
            return cell.SchemaCell.ID + "_" + cell.ValueKey;
        }

        protected override void SetLabels()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected override void SetImages()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
    }
}
