using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Web.UI.WebControls;

using Ixvoto.Enums;
using Ixvoto.Trace;
using DictionaryFacade = Ixvoto.Dictionary.DictionaryFacade;
using Ixvoto.Renvora.Presentation.Web.Common;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Renvora.Presentation.Common;
using Ixvoto.Renvora.Presentation.Web;
using Ixvoto.Presentation.Web;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Enums;
using Ixvoto.Renvora.Presentation.Web.UC;

namespace Ixvoto.Renvora.Presentation.Web
{
    /// <summary>
    /// Code Behind corresponding to DataArchive_HistoricalTable.aspx. 
    /// This page displays a table having for headers the plant configuration elements 
    /// and this is for each virtual instrument, the columns correspond to resource of this instrument
    /// and for rows, it contains the corresponding records.
    /// </summary>
    public partial class DataArchive_HistoricalTable : WebPage
    {
        #region Variables

        protected SubtabMenuDataArchive SubtabMenuDataArchive1;
        protected Ixvoto.Presentation.Web.ToolBar ToolBar1;
        protected Label lblCurrentSelection;
        protected Label lblFrom;
        protected Label lblDateFrom;
        protected Label lblTo;
        protected Label lblDateTo;
        protected Label lblPlantCfg;
        protected Label lblPlantCfgValue;
        protected Panel Panel02;
        protected Literal litHeaderTable;
        protected Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;
        private RenvoraDb _renvoraDb;

        private HistoricalDataSource _historicalDataSource = null;
        private const int COL_WIDTH_DATETIME = 160;
        private const int COL_WIDTH = 90;
        private const int MAX_COLUMNS = 1000;
        private const string DATETIME_EXPORT_COLUMN_HEADER = "DateTime";

        #endregion

        #region Page Events

        /// <summary>
        /// Handle the Page Load event.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Each archive subtab is shown only if that kind of data has been restored.
            SubtabMenuDataArchive1.AlarmsTabVisible = SessionHelper.FlashAlarmsRestoredForArchive;
            SubtabMenuDataArchive1.DataTabVisible = SessionHelper.HistoricalDataRestoredForArchive;

            //Our Historical Data wizard is on step 3
            SessionHelper.HistoricalDataRestoredWizardStep = HistoricalDataStep.PART_3;

            //Handle the click events of the PageToolBar Buttons
            ToolBar1.ButtonClick += new ButtonClickEventHandler(PageToolbar1_ButtonClick);

            //Building the target commands for SqlDb classes
            _renvoraDb = new RenvoraDb();

            //Sets labels to their corresponding dictionary values
            SetLabels();

            //Sets images to their corresponding pages
            SetImages();

            //Retreives the HistoricalDataSource object from Session
            _historicalDataSource = (HistoricalDataSource)Session["ArchiveHistoricalData"];

            // Response.Redirect ends the response by default, so the table is built only when
            // column metadata exists. Archive pages use their own session key and return to the
            // archive step 2 page.
            if (_historicalDataSource == null || _historicalDataSource.dtColumns == null)
            {
                //Redirect to DataArchive_Historical02.aspx because we can't use this page.
                Response.Redirect("/Data/DataArchive_Historical02.aspx");
            }

            string[] arrColumnsNames;
            Hashtable htColumns;

            // Builds the list of instrument names and counts how many resources each instrument
            // has, for the header spans.
            CreateHeaderTable(out arrColumnsNames, out htColumns);

            StringBuilder sbTable = new StringBuilder();
            sbTable.Append("<table width='600' cellpadding='1' cellspacing='1' border='0' style='border-color:#ebebeb;'>");

            string vrName;
            // vrName comes back holding the VRName of the last column row, or empty when there are
            // none. It is used only in the trace text.
            DesignHeaders(arrColumnsNames, htColumns, sbTable, out vrName);

            DesignRows(sbTable, vrName);

            sbTable.Append("</table>");
            // The table is rebuilt on every request. The period and plant labels are set only on
            // the first request.
            litHeaderTable.Text = sbTable.ToString();

            if (!Page.IsPostBack)
            {
                //Sets labels to their corresponding values
                lblDateFrom.Text = _historicalDataSource.dtStart.ToShortDateString() + " " + _historicalDataSource.dtStart.ToShortTimeString();
                lblDateTo.Text = _historicalDataSource.dtEnd.ToShortDateString() + " " + _historicalDataSource.dtEnd.ToShortTimeString();
                lblPlantCfgValue.Text = _historicalDataSource.lbl_PlantCfgValue;
            }
        }
        /// <summary>
        /// Back returns to the archive wizard's second step.
        /// </summary>
        private void PageToolbar1_ButtonClick(object sender, ToolbarEventArgs ea)
        {
            if (ea.ToolbarButtonType == ToolbarButtonType.Back)
            {
                Response.Redirect("/Data/DataArchive_Historical02.aspx");
            }
        }
        #endregion

        #region Population

        /// <summary>
        /// Create the table that contains the headers
        /// </summary>
        private void CreateHeaderTable(out string[] arrColumnsNames, out Hashtable htColumns)
        {
            // Index 0 stays empty and names start at 1, so at most 999 distinct instruments fit
            // before an IndexOutOfRangeException.
            arrColumnsNames = new string[MAX_COLUMNS];
            arrColumnsNames[0] = string.Empty;

            //Store the column number that contains the corresponding virtual instrument name
            int colVI = 0;

            htColumns = new Hashtable();

            foreach (DataRow dr in _historicalDataSource.dtColumns.Rows)
            {
                string viName = dr["VIName"].ToString();

                // A new name takes the next slot with a count of 1, and a repeated name only
                // raises its count. Rows A, A, B give [1]=A and [2]=B, with counts A=2 and B=1.
                if (!htColumns.ContainsKey(viName))
                {
                    colVI++;
                    arrColumnsNames[colVI] = viName;
                    htColumns.Add(viName, 1);
                }
                else
                {
                    int count = Convert.ToInt32(htColumns[viName]);
                    count++;
                    htColumns[viName] = count;
                }
            }
        }

        /// <summary>
        /// Writes one row per archived record. Column 0 is the timestamp, and column j (j &gt;= 1)
        /// maps to column row j-1.
        /// </summary>
        private void DesignRows(StringBuilder sbTable, string vrName)
        {
            int nNumberOfColumns = _historicalDataSource.dtHistory.Columns.Count;

            int rows = 0;

            //Add rows
            foreach (DataRow dr in _historicalDataSource.dtHistory.Rows)
            {
                // Counting starts at 1, so odd rows, including the first, are white and even rows
                // are grey.
                rows++;

                //To change the color of rows
                if ((rows % 2) != 0)
                    sbTable.Append("<tr bgcolor=#ffffff>");
                else
                    sbTable.Append("<tr bgcolor=#ebebeb>");

                for (int j = 0; j < nNumberOfColumns; j++)
                {
                    if (j == 0)
                    {
                        sbTable.Append("<td align=\"center\" width=" + COL_WIDTH_DATETIME + ">" + this.FormatHelper.FormatDateTimeValue((DateTime)dr[j]) + "</td>");
                    }
                    else
                    {
                        int nResourceType;
                        string sDisplay;
                        // The value columns must stay in the same order as the column rows, or
                        // values get formatted with the wrong resource type.
                        nResourceType = Convert.ToInt32(_historicalDataSource.dtColumns.Rows[j - 1]["ResourceType"]);

                        // A missing value becomes an empty cell and a trace entry, not a zero.
                        if (dr[j] == System.DBNull.Value)
                        {
                            Tracer.Trace(TraceLevel.Info, this, "Page_Load: No value for the resource '" + vrName + "' and timestamp=" + this.FormatHelper.FormatDateTimeValue((DateTime)dr[0]));
                            sDisplay = string.Empty;
                        }
                        else
                        {
                            sDisplay = this.FormatHelper.FormatResourceValue(Convert.ToDouble(dr[j]), nResourceType);
                        }

                        sbTable.Append("<td align=\"center\">" + sDisplay + "</td>");
                    }
                }

                //Close the TR Tag
                sbTable.Append("</tr>");
            }
        }

        /// <summary>
        /// Writes the instrument row with spans, then the resource row with names and units.
        /// </summary>
        private void DesignHeaders(string[] arrColumnsNames, Hashtable htColumns, StringBuilder sbTable, out string vrName)
        {
            //Differents design types
            sbTable.Append("<tr height=35 bgcolor=#808080>");

            sbTable.Append("<td width =" + COL_WIDTH_DATETIME.ToString() + ">" + "&nbsp;" + "</td>");

            //Add the first row containing the virtual instrument (calculation name) name over there corresponding resources
            for (int j = 0; j < htColumns.Count; j++)
            {
                // Spans line up with their resources only when each instrument's column rows are
                // contiguous and in first-seen order.
                int viCalculationNbResources = Convert.ToInt32(htColumns[arrColumnsNames[j + 1]]);

                //Dynamic calculation
                int viStartNbPixels = viCalculationNbResources * COL_WIDTH;

                sbTable.Append("<td align=\"center\" width =" + viStartNbPixels + " colspan=" + viCalculationNbResources + "><font color=#ffffff><b>" + arrColumnsNames[j + 1] + "</b></font></td>");
            }

            //Close current row
            sbTable.Append("</tr>");

            //Start a new hearder row (VR Name and it's resource unit)
            sbTable.Append("<tr height=35 bgcolor=#ebebeb>");
            sbTable.Append("<td width=" + COL_WIDTH_DATETIME + "" + " align=\"center\"><b>" + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 193) + "</b></td>");

            vrName = string.Empty;
            //Get the previously stored table on DataSet
            foreach (DataRow dr in _historicalDataSource.dtColumns.Rows)
            {
                short MeasureUnitID;
                // Throws if MeasureUnitID is not numeric or does not fit in a short.
                MeasureUnitID = short.Parse(dr["MeasureUnitID"].ToString());
                vrName = dr["VRName"].ToString();

                //Verify that this resource ins't a string type 
                if ((ResourceType)dr["ResourceType"] == ResourceType.Analog)
                    sbTable.Append("<td width=" + COL_WIDTH + "" + " align=\"center\"><b>" + vrName + "&nbsp;" + "(" + WebHelper.GetDescResourceUnit(MeasureUnitID) + ")" + "</b></td>");
                else
                    sbTable.Append("<td width=" + COL_WIDTH + "" + " align=\"center\"><b>" + vrName + "&nbsp;" + "</b></td>");

            }

            //Close row
            sbTable.Append("</tr>");
        }

        #endregion

        #region Set labels and images

        /// <summary>
        /// Sets labels to their corresponding dictionary values
        /// </summary>
        protected override void SetLabels()
        {
            // Set the Labels dictionary item.
            lblPlantCfg.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 155);
            lblCurrentSelection.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 72);
            lblTo.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 11);
            lblFrom.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 10);
        }

        /// <summary>
        /// Sets images to their corresponding pages
        /// </summary>
        protected override void SetImages()
        {
        }
        #endregion

        #region Title

        /// <summary>
        /// Sets the page title
        /// </summary>
        protected override void SetTitle()
        {
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 859));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 9));
        }
        #endregion
    }
}
