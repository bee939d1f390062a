using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Ixvoto.Presentation.Web.UC
{
    /// <summary>
    /// Plain text cell: name and DOM id are both the schema cell ID.
    /// </summary>
    public class GenericText : GenericItemBase
    {
        protected Literal litOutput;

        /// <summary>
        /// Setta la proprietà specifica della cella
        /// </summary>
        protected override void SetItemSpecificProperty(GenericRenderingCell cell)
        {
            // The cell type is set before name and id; GetItemName and GetItemId only read the
            // schema cell.
            cell.CellType = GenericRenderingCellType.Text;
            cell.Name = GetItemName(cell);
            cell.DomId = GetItemId(cell);
        }

        /// <summary>
        /// Restituisce il nome dell'item
        /// </summary>
        protected override string GetItemName(GenericRenderingCell cell)
        {
            return cell.SchemaCell.ID;
        }

        /// <summary>
        /// Restituisce il data passato dalla pagina se onPost
        /// </summary>
        protected override string GetDataToForward(string dataFromPost, GenericRenderingCell cell)
        {
            // Posted data is forwarded unchanged.
            return dataFromPost;
        }

        /// <summary>
        /// Restituisce il valore da mettere nell'atrributo id del controllo
        /// </summary>
        protected override string GetItemId(GenericRenderingCell cell)
        {
            return cell.SchemaCell.ID;
        }

        #region VIRTUAL METHODS
        
        /// <summary>
        /// Calling SetLabels or SetImages on this control always throws.
        /// </summary>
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
