using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Ixvoto.Presentation.Web.UC
{
    /// <summary>
    /// Grid cell rendered as a text area whose name and DOM ID are both the schema cell ID.
    /// </summary>
    public class GenericTextArea : GenericItemBase
    {
        protected Literal litOutput;

        #region Attributes
        /// <summary>
        /// the value representing the heigth in row of the control
        /// default value 3
        /// </summary>
        private byte _rowCount;

        /// <summary>
        /// the value representing the heigth in row of the control
        /// default value 3
        /// </summary>
        public byte RowCount
        {
            get { return _rowCount; }
            set { _rowCount = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// default value
        /// _rowCount = 3
        /// </summary>
        public GenericTextArea()
        {
            // Three rows by default; the byte type caps RowCount at 255.
            _rowCount = 3;
        }
        #endregion

        #region Overridden methods
        protected override void SetItemSpecificProperty(GenericRenderingCell cell)
        {
            cell.CellType = GenericRenderingCellType.TextArea;
            cell.RowCount = RowCount;
            cell.Name = GetItemName(cell);
            cell.DomId = GetItemId(cell);
        }
        protected override string GetItemName(GenericRenderingCell cell)
        {
            return cell.SchemaCell.ID;
        }

        /// <summary>
        /// The posted value, already HTML-encoded by the base class, is forwarded unchanged.
        /// </summary>
        protected override string GetDataToForward(string dataFromPost, GenericRenderingCell cell)
        {
            return dataFromPost;
        }

        protected override string GetItemId(GenericRenderingCell cell)
        {
            return cell.SchemaCell.ID;
        }

        #region WebControl Implementation
        /// <summary>
        /// Set label for the controll in the page
        /// </summary>
        protected override void SetLabels()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Set image for the controll in the page
        /// </summary>
        protected override void SetImages()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
        #endregion
    }
}
