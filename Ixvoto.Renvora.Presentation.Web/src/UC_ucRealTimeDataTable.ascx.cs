using System;
using System.Data;
using System.Web.UI.WebControls;
using Ixvoto.Business;
using Ixvoto.Presentation.Web.Common;

/// <summary>
/// One column of the real-time table: a row per instrument with its link, alarm and state images,
/// and below it the instrument's resources with their values. The page binds the instruments;
/// each row takes its resources from the filtered view the page keeps in session, narrowed by the
/// user's resource choice, when the page asks for the rows to be expanded.
/// </summary>
public partial class UC_ucRealTimeDataTable : WebUserControl
{
    protected ExtGridView GridRealTime;

    protected void GridRealTime_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            ExtGridViewRow erow = (ExtGridViewRow)e.Row;
            DataRowView drv = (DataRowView)e.Row.DataItem;
            GridView details = (GridView)e.Row.FindControl("GridRealTimeDetails");
            DataView resources = Session[RealTimeDataTableConstants.SS_RT_TABLE_RESOURCES_FILTERED] as DataView;

            if (GridRealTime.ExpandAll && resources != null)
            {
                string filter = RealTimeManager.RT_WSROW_INSTRUMENT_ID + "=" + drv[RealTimeManager.RT_WSROW_INSTRUMENT_ID];
                string userChoice = Session[RealTimeDataTableConstants.SS_RT_TABLE_USER_CHOICE] as string;
                if (!string.IsNullOrEmpty(userChoice))
                    filter += " AND (" + userChoice + ")";

                DataView dv = new DataView(resources.Table, filter, RealTimeManager.RT_WSROW_RESOURCE_ID, DataViewRowState.CurrentRows);
                details.DataSource = dv;
                details.DataBind();
                erow.ShowExpand = dv.Count > 0;
            }
            else
            {
                details.Visible = false;
                erow.ShowExpand = false;
            }
            e.Row.ToolTip = drv[RealTimeManager.RT_WSROW_INSTRUMENT_NAME].ToString();
        }
    }

    protected override void SetLabels()
    {
    }

    protected override void SetImages()
    {
    }
}
