using System.Web.UI.WebControls;

namespace Ixvoto.Presentation.Web.Common
{
    /// <summary>
    /// A grid whose rows can hold a child grid (a master row per instrument with its resources
    /// below). ExpandAll tells the page to bind the child grids; each row says whether it has
    /// anything to expand.
    /// </summary>
    public class ExtGridView : GridView
    {
        #region Properties

        /// <summary>
        /// Kept in view state; false until set.
        /// </summary>
        public bool ExpandAll
        {
            get { object value = ViewState["ExpandAll"]; return value != null && (bool)value; }
            set { ViewState["ExpandAll"] = value; }
        }

        #endregion

        #region Overrides

        protected override GridViewRow CreateRow(int rowIndex, int dataSourceIndex, DataControlRowType rowType, DataControlRowState rowState)
        {
            return new ExtGridViewRow(rowIndex, dataSourceIndex, rowType, rowState);
        }

        #endregion
    }
}
