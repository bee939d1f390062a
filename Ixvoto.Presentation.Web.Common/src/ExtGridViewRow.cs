using System.Web.UI;
using System.Web.UI.WebControls;

namespace Ixvoto.Presentation.Web.Common
{
    /// <summary>
    /// A row of an ExtGridView. A row with nothing to expand is rendered with the "noexpand" class.
    /// </summary>
    public class ExtGridViewRow : GridViewRow
    {
        public ExtGridViewRow(int rowIndex, int dataItemIndex, DataControlRowType rowType, DataControlRowState rowState)
            : base(rowIndex, dataItemIndex, rowType, rowState)
        {
            ShowExpand = true;
        }

        /// <summary>
        /// True when the row has child rows to show.
        /// </summary>
        public bool ShowExpand { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            if (!ShowExpand)
            {
                CssClass = string.IsNullOrEmpty(CssClass) ? "noexpand" : CssClass + " noexpand";
            }
            base.Render(writer);
        }
    }
}
