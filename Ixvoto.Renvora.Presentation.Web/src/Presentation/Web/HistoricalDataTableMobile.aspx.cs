/*
 * Renders a small mobile HTML table of recent historical values for one resource, whose id comes
 * from the Resource_id query string. Page_Load sets a time window that ends now and whose length
 * comes from the HistoricalMobileFilterPeriod app setting. LoadData then fills the column
 * descriptions and history rows in the shared _cHDV holder, and the table is built in a
 * StringBuilder. CreateHeaderTable groups the column rows by VIName, DesignHeaders writes the two
 * header rows and DesignRows writes one row per history record. The finished markup goes into
 * litHeaderTable, and every builder reads _cHDV, so all of them must run after LoadData.
 */
using System;
using System.Collections;
using Ixvoto.Presentation.Common;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Dictionary;
using System.Data;
using System.Configuration;
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;
using Ixvoto.Business;
using System.Text;
using Ixvoto.Trace;
using System.Collections.ObjectModel;
using Ixvoto.Renvora.Presentation.Web.Common;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common;
using System.Web.UI;


using Ixvoto.Enums;

namespace Ixvoto.Presentation.Web
{
    public class HistoricalDataTableMobile : WebPage
	{

        private const Int32 COL_WIDTH_DATETIME = 152;
        private const Int32 COL_WIDTH = 80;

        /// <summary>
        /// Receives the whole generated table markup as its text at the end of Page_Load.
        /// </summary>
        protected System.Web.UI.WebControls.Literal litHeaderTable;

        /// <summary>
        /// Holds the window and the two tables. LoadData replaces dtColumns and dtHistory, and
        /// every table builder reads them, with dtColumns row k describing dtHistory column k + 1.
        /// </summary>
        private HistoricalDataSource _cHDV = null;        

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // A missing Resource_id converts from null to 0 rather than throwing, while
            // non-numeric text throws a FormatException.
            int resourceId = Convert.ToInt32(Request.QueryString["Resource_id"]);

            DataTable dtColumns = new DataTable();
            DataTable dtHistory = new DataTable();
            DateTime[] dt = new DateTime[2];
            // The setting is a length in seconds; for example 3600 makes the window the last hour
            // before the request. DateTime.Now is read twice, so the end lies a moment later than
            // start plus the period.
            string seconds = ConfigurationManager.AppSettings["HistoricalMobileFilterPeriod"];
            dt[0] = DateTime.Now.AddSeconds(-Convert.ToDouble(seconds));
            dt[1] = DateTime.Now;
            
            // Created with empty tables, which the out arguments of LoadData overwrite below.
            _cHDV = new Ixvoto.Renvora.Presentation.Web.Common.HistoricalDataSource(dtColumns, dtHistory,
                dt[0], dt[1], string.Empty);

            ProfileResourceDTO cResource = new ProfileResourceDTO(resourceId);
            Collection<ProfileResourceDTO> resourcesDTO = new Collection<ProfileResourceDTO>();
            resourcesDTO.Add(cResource);

            try
            {
                // Both tables are written straight into _cHDV through out, which works only
                // because dtColumns and dtHistory are fields, not properties.
                LoadData(dt, out _cHDV.dtColumns, out _cHDV.dtHistory, resourcesDTO);
            }
            catch (Exception e1)
            {
                WebHelper.RedirectToErrorPage(e1);
            }            

            SetLabels();
            SetImages();

            string[] arrColumnsNames;
            Hashtable htColumns;
            CreateHeaderTable(out arrColumnsNames, out htColumns);

            StringBuilder sbTable = new StringBuilder();

            sbTable.Append("<table cellpadding='1' cellspacing='1' border='0' width=\"232\">");

            string vrName;
            // vrName comes back as the VRName of the last column row and is used only in the trace
            // messages of DesignRows.
            DesignHeaders(arrColumnsNames, htColumns, sbTable, out vrName);
            DesignRows(sbTable, vrName);

            sbTable.Append("</table>");

            litHeaderTable.Text = sbTable.ToString();

        }

        /// <summary>
        /// Counts how many column rows share each VIName: a name seen for the first time goes into
        /// the next array slot with a count of 1, and later rows raise its count. For rows with
        /// VIName A, A the result is arrColumnsNames[1] = "A" and htColumns["A"] = 2.
        /// </summary>
        private void CreateHeaderTable(out string[] arrColumnsNames, out Hashtable htColumns)
        {
            //sent to the design			
            arrColumnsNames = new string[2];

            // Slot 0 stays empty so the first name sits at index 1, which is where DesignHeaders
            // starts reading with i + 1.
            arrColumnsNames[0] = string.Empty;

            //loop for the hashtable counter (unuseful columns)
            Int32 i = 0;
            //To verify if exist in the HashTable

            string sColumn = null;
            htColumns = new Hashtable();

            int val;
            foreach (DataRow dr in _cHDV.dtColumns.Rows)
            {
                sColumn = dr["VIName"].ToString();
                if (!htColumns.ContainsKey(sColumn))
                {
                    i = i + 1;
                    arrColumnsNames[i] = sColumn;
                    htColumns.Add(sColumn, 1);                    
                }
                else
                {
                    val = Convert.ToInt32(htColumns[sColumn]);
                    val++;
                    htColumns[sColumn] = val;
                }
            }
        }

        /// <summary>
        /// Writes a grey top row with one cell per distinct VIName, then a light row with a date
        /// caption followed by one cell per column row, in the same order DesignRows reads the
        /// history columns.
        /// </summary>
        private void DesignHeaders(string[] arrColumnsNames, Hashtable htColumns, StringBuilder sbTable, out string vrName)
        {
            //Head Written Dynamically
            sbTable.Append("<tr bgcolor=#808080>");

            int hashValue;

            for (int i = 0; i < htColumns.Count; i++)
            {

                // Every group cell spans two columns; only htColumns.Count is read here, not the
                // stored counts.
                hashValue = 2;

                sbTable.Append("<td align=\"center\" colspan=" +
                    hashValue + "><font color=#ffffff><b>" + arrColumnsNames[i + 1] + "</b></font></td>");
            }

            sbTable.Append("</tr>");

            sbTable.Append("<tr bgcolor=#ebebeb>");
            // The first cell captions the timestamp column of the history table, taken from the
            // dictionary in the session's culture.
            sbTable.Append("<td align=\"center\"><b>" + DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 193) + "</b></td>");

            vrName = string.Empty;

            Int16 MeasureUnitID;
            int resourceType;

            foreach (DataRow dr in _cHDV.dtColumns.Rows)
            {
                MeasureUnitID = Int16.Parse(dr["MeasureUnitID"].ToString());
                resourceType = Convert.ToInt32(dr["ResourceType"]);
                vrName = dr["VRName"].ToString();

                #region Show the measure unit if it is a point
                // Only Point resources get a unit, looked up from the row's MeasureUnitID; other
                // types show the name alone.
                if (resourceType == Convert.ToInt32(Ixvoto.Enums.ResourceType.Point))
                {
                    sbTable.Append("<td align=\"center\"><b>" + vrName + "&nbsp;" +
                        "(" + WebHelper.GetDescResourceUnit(MeasureUnitID) + ")</b></td>");
                }
                else
                {
                    sbTable.Append("<td align=\"center\"><b>" + vrName + "&nbsp;" +
                        "</b></td>");
                }
                #endregion
            }


            sbTable.Append("</tr>");
        }

        /// <summary>
        /// Writes one table row per history record, white for odd and #ebebeb for even counts, so
        /// the first record is white and the second grey.
        /// </summary>
        private void DesignRows(StringBuilder sbTable, string vrName)
        {
            int columnsCount = _cHDV.dtHistory.Columns.Count;
            int iCont = 0;
            string sFormatted = string.Empty;

            foreach (DataRow dr in _cHDV.dtHistory.Rows)
            {
                //Change Color every row                
                iCont = iCont + 1;
                if (iCont % 2 != 0)
                {
                    sbTable.Append("<tr bgcolor=#ffffff>");
                }
                else
                {
                    sbTable.Append("<tr bgcolor=#ebebeb>");
                }

                for (int j = 0; j < columnsCount; j++)
                {
                    if (j == 0)
                    {
                        // Column 0 holds the timestamp and is cast directly, so it must be a
                        // non-null DateTime.
                        sbTable.Append("<td align=\"center\">" + base.FormatHelper.FormatDateTimeValue((DateTime)dr[j]) + "</td>");
                    }
                    else
                    {
                        // History column j is described by column row j - 1 because the timestamp
                        // sits in front; for example history column 1 takes its resource type from
                        // dtColumns row 0.
                        int resourceType = Convert.ToInt32(_cHDV.dtColumns.Rows[j - 1]["ResourceType"]);

                        #region Format type numeric
                        //Verify not null values before converting value to double
                        if (dr[j] == DBNull.Value)
                        {
                            // A null value yields an empty cell and an informational trace, which
                            // names vrName, the last column's VRName, whatever column is empty.
                            Tracer.Trace(TraceLevel.Info, this, "Page_Load: No value for the resource '" + vrName + "' and timestamp=" + FormatHelper.FormatDateTimeValue((DateTime)dr[0]));
                            sFormatted = string.Empty;
                        }
                        else
                        {
                            // Non-null values are converted to double and formatted by the
                            // column's resource type.
                            sFormatted = base.FormatHelper.FormatResourceValue(System.Convert.ToDouble(dr[j]), resourceType);
                        }
                        #endregion

                        sbTable.Append("<td align=\"center\">" + sFormatted + "</td>");
                    }
                }

                sbTable.Append("</tr>");
            }
        }

        /// <summary>
        /// Queries the database for the window dt[0] to dt[1] and the given resources.
        /// GetHistoricalDataValues returns history before columns, so its out arguments are passed
        /// in the reverse order of this method's parameters.
        /// </summary>
        private static void LoadData(DateTime[] dt, out DataTable dtColumns, out DataTable dtHistory,
            Collection<ProfileResourceDTO> dummyResourcesDTO)
        {
            RenvoraDb db = new RenvoraDb();
            db.GetHistoricalDataValues(dt[0], dt[1], dummyResourcesDTO, out dtHistory, out dtColumns);
        }

        
        protected override void SetLabels()
        {
        }

        protected override void SetImages()
        {
        }

        protected override void SetTitle()
        {
        }

        /// <summary>
        /// Adds a link to CSS/Style2.css in the page head; Page.Header is null when the page has no
        /// server-side head, and then nothing is added.
        /// </summary>
        private void ApplyFurtherStylesheet()
        {
            System.Web.UI.HtmlControls.HtmlHead head = this.Page.Header;
            if (head != null)
            {
                System.Web.UI.HtmlControls.HtmlLink link = new System.Web.UI.HtmlControls.HtmlLink();

                link.Href = "CSS/Style2.css";
                link.Attributes.Add("rel", "stylesheet");
                link.Attributes.Add("type", "text/css");

                head.Controls.Add(link);
            }
        }

    }
}
