/*
 * Shows the real-time values of one instrument, chosen by the instrument_id query parameter that
 * AlarmStatusMobile puts in its links. On the first request the flat real-time table is taken from
 * Session or, when absent, fetched from RealTimeManager, given display columns once and cached in
 * Session. A view filtered to that instrument is stored in Session together with a filter string
 * that excludes light resources. The view is then reduced to one master row per instrument, bound
 * to the grid inside a loaded user control, and added to tblGrids. Postbacks do nothing beyond
 * reading the id.
 */
#region using

using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data;
using Ixvoto.Business;
using Ixvoto.Dictionary;

using Ixvoto.Presentation.Web;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Trace;
using Ixvoto.Enums;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Presentation.Web.Common;
using System.Web.UI.HtmlControls;



#endregion

namespace Ixvoto.Presentation.Web
{
    /// <summary>
    /// Share a condition of a station of measurement
    /// </summary>
    public class RealTimeDataTableMobile : WebPage
    {
        #region declarations
        /// <summary>
        /// Query-string key read in Page_Load and used by AlarmStatusMobile when it builds the
        /// instrument links.
        /// </summary>
        public const string QUERY_DEVICE_ID = "instrument_id";

        /// <summary>
        /// Flat real-time table; it is the same object cached in Session under
        /// SS_RT_TABLE_RESOURCES.
        /// </summary>
        private DataTable _realTimeValues = null;
        private DataTable _masterTable = null;
        protected Table tblGrids;
        private int _instrumentIdSelected;
       
        #endregion

        #region overrides

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Page_Load is attached to the Load event here instead of by naming convention.
            Load += new EventHandler(Page_Load);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            DataAcquisitionStatusHelper.ManageRenvoraStatus(true);

            // Read on every request. A missing parameter converts to 0 and then matches no row; a
            // non-numeric one makes Convert.ToInt32 throw.
            _instrumentIdSelected = Convert.ToInt32(Request.QueryString[QUERY_DEVICE_ID]);

            if (!IsPostBack)
            {
                SetLabels();
				
                SetImages();
                
                RealTimeDataTable_eWorkCompleted();
               
               
            }
        }
        #endregion

        private void SetMetaRefreshAttribute()
        {
            HtmlMeta newMeta = new HtmlMeta();
            newMeta.HttpEquiv = "Refresh";
            // The refresh delay comes from the RealTimeTableRefreshTime app setting.
            newMeta.Content = ConfigurationManager.AppSettings["RealTimeTableRefreshTime"].ToString();
            HtmlHead head = Page.Header;
            head.Controls.Add(newMeta);
        }

        /// <summary>
        /// It performs the status of work of the system WebService of Browse
        /// </summary>
        private void RealTimeDataTable_eWorkCompleted()
        {
			
			// LoadData wraps plant errors as BusinessException; any exception is sent to the error
			// page.
			try
            {
                LoadData();
            }
			
            catch (Exception ex)
            {
                WebHelper.RedirectToErrorPage(ex);
            }

            // An empty master table is built on each request; only the flat table is cached.
            PrepareMaster();

            /***** filter by instrument_id *****/
            DataView dwResourcesFiltered = _realTimeValues.DefaultView;
            // Example: with instrument_id=7 the filter is "<instrument id column> IN (7)", so only
            // that instrument's rows stay in the view. Setting it on DefaultView changes the view
            // of the table held in Session.
            dwResourcesFiltered.RowFilter = string.Format("{0} IN ({1})", RealTimeManager.RT_WSROW_INSTRUMENT_ID, _instrumentIdSelected);
            // The filtered view and the user-choice filter are left in Session for other code;
            // nothing in this class reads them back.
            Session["RealTimeTableResourcesFiltered"] = dwResourcesFiltered;
            SetChildFilterForDisplayControl();

            // get child Grid control object
            UC_ucRealTimeDataTableMobile ucRealTimeDataTableMobile = (UC_ucRealTimeDataTableMobile) Page.LoadControl("~/UC/RealTimeDataTableMobile.ascx");
            // The master table is filled before binding, so the grid gets one row per instrument
            // left in the filtered view.
            FillMasterTable(_masterTable, dwResourcesFiltered);
            BindGridSource(ucRealTimeDataTableMobile, _masterTable);

            //create table row and cell
            TableCell gridsRowCell = new TableCell();
            gridsRowCell.Controls.Add(ucRealTimeDataTableMobile);
            // tblGrids must already have a first row; the new cell is added to it.
            tblGrids.Rows[0].Cells.Add(gridsRowCell);
        }
		
        private void SetChildFilterForDisplayControl()
        {
            // Filter expression that excludes resources of type Light, written as "<type
            // column><>N", where N is the enum's integer.
            string filterSelection = RealTimeManager.RT_WSROW_RESOURCE_TYPE + "<>" +
                                    Convert.ToInt32(ResourceType.Light);
            Session.Add(RealTimeDataTableConstants.SS_RT_TABLE_USER_CHOICE, filterSelection);
        }

        private void PrepareMaster()
        {
            _masterTable = new DataTable();
            // Column names and types must match what FillMasterTable copies; the instrument id is
            // typed int here.
            _masterTable.Columns.Add(RealTimeManager.RT_INSTRUMENT_LINK_IMAGE_URL, typeof(string));
            _masterTable.Columns.Add(RealTimeManager.RT_INSTRUMENT_ALARM_IMAGE_URL, typeof(string));
            _masterTable.Columns.Add(RealTimeManager.RT_WSROW_INSTRUMENT_ID, typeof(int));
            _masterTable.Columns.Add(RealTimeManager.RT_WSROW_INSTRUMENT_NAME, typeof(string));
            _masterTable.Columns.Add(RealTimeManager.RT_INSTRUMENT_COMPRESSOR_IMAGE_URL, typeof(string));
            _masterTable.Columns.Add(RealTimeManager.RT_INSTRUMENT_DEFROST_IMAGE_URL, typeof(string));
            _masterTable.Columns.Add(RealTimeManager.RT_INSTRUMENT_FAN_IMAGE_URL, typeof(string));
            _masterTable.Columns.Add(RealTimeManager.RT_INSTRUMENT_DOOR_IMAGE_URL, typeof(string));
        }

        private void LoadData()
        {
            // check the session if data are into session
            if (Session[RealTimeDataTableConstants.SS_RT_TABLE_RESOURCES] == null)
            {
                try
                {
                    _realTimeValues =
                        Utilities.BuildWebRealTimeAlarmDataTable(RealTimeManager.Instance.GetRealTimeValues());
                }
                catch (PlantException ex)
                {
                    // The plant error is traced under a localized message and rethrown as
                    // BusinessException, which RealTimeDataTable_eWorkCompleted sends to the error
                    // page.
                    String messageKey = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode,
                                                                           1,
                                                                           1032);
                    Tracer.Trace(TraceLevel.Error, this, messageKey, ex);
                    BusinessException wex = new BusinessException(messageKey, ex);
                    throw wex;
                }

                // put data into session
                Session.Add(RealTimeDataTableConstants.SS_RT_TABLE_RESOURCES, _realTimeValues);
                PrepareRealTimeHeaderAndChild();
            }
            else
            {
                _realTimeValues = ((DataTable) Session[RealTimeDataTableConstants.SS_RT_TABLE_RESOURCES]);
            }
        }

        private void PrepareRealTimeHeaderAndChild()
        {
            // add in table columns
            _realTimeValues.Columns.Add(new DataColumn(RealTimeManager.RT_INSTRUMENT_LINK_IMAGE_URL, typeof (string)));
            _realTimeValues.Columns.Add(new DataColumn(RealTimeManager.RT_INSTRUMENT_ALARM_IMAGE_URL, typeof (string)));
            _realTimeValues.Columns.Add(
                new DataColumn(RealTimeManager.RT_INSTRUMENT_COMPRESSOR_IMAGE_URL, typeof (string)));
            _realTimeValues.Columns.Add(
                new DataColumn(RealTimeManager.RT_INSTRUMENT_DEFROST_IMAGE_URL, typeof (string)));
            _realTimeValues.Columns.Add(new DataColumn(RealTimeManager.RT_INSTRUMENT_FAN_IMAGE_URL, typeof (string)));
            _realTimeValues.Columns.Add(new DataColumn(RealTimeManager.RT_INSTRUMENT_DOOR_IMAGE_URL, typeof (string)));
            _realTimeValues.Columns.Add(new DataColumn(RealTimeManager.RT_RESOURCE_IMAGE_URL, typeof(string)));
            _realTimeValues.Columns.Add(new DataColumn(RealTimeDataTableConstants.RT_C_DISP_VALUE, typeof(string)));

            int iResourceTypeId;
            int iResourceMeasureUnit;
            foreach (DataRow drRTValue in _realTimeValues.Rows)
            {
                iResourceTypeId = Convert.ToInt32(drRTValue[RealTimeManager.RT_WSROW_RESOURCE_TYPE]);
                iResourceMeasureUnit = Convert.ToInt32(drRTValue[RealTimeManager.RT_WSROW_RESOURCE_MEASURE_UNIT]);
                // fill new columns

                drRTValue[RealTimeManager.RT_INSTRUMENT_LINK_IMAGE_URL] =
                    StatusHelperWeb.GetNoLinkImageUrl(Convert.ToBoolean(drRTValue[RealTimeManager.RT_WSROW_INSTRUMENT_NO_LINK]));

                drRTValue[RealTimeManager.RT_INSTRUMENT_ALARM_IMAGE_URL] =
                    StatusHelperWeb.GetAlarmImageUrl((AlarmsStatus)Convert.ToInt32(drRTValue[RealTimeManager.RT_WSROW_INSTRUMENT_ALARM_STATUS]), true, true);

                drRTValue[RealTimeManager.RT_INSTRUMENT_COMPRESSOR_IMAGE_URL] =
                    StatusHelperWeb.GetCompressorImageUrl(drRTValue[RealTimeManager.RT_WSROW_INSTRUMENT_COMPRESSOR_STATUS]);

                drRTValue[RealTimeManager.RT_INSTRUMENT_DEFROST_IMAGE_URL] =
                    StatusHelperWeb.GetDefrostImageUrl(drRTValue[RealTimeManager.RT_WSROW_INSTRUMENT_DEFROST_STATUS]);

                drRTValue[RealTimeManager.RT_INSTRUMENT_FAN_IMAGE_URL] =
                    StatusHelperWeb.GetFanImageUrl(drRTValue[RealTimeManager.RT_WSROW_INSTRUMENT_FAN_STATUS]);

                drRTValue[RealTimeManager.RT_INSTRUMENT_DOOR_IMAGE_URL] =
                    StatusHelperWeb.GetDoorImageUrl(drRTValue[RealTimeManager.RT_WSROW_INSTRUMENT_DOOR_OPEN_STATUS]);

                drRTValue[RealTimeManager.RT_RESOURCE_IMAGE_URL] =
                    StatusHelperWeb.GetResourceImageUrl(drRTValue[RealTimeManager.RT_WSROW_RESOURCE_TYPE]);


                // The display value is formatted from the raw value, the resource type and the
                // stand-by flag; for temperature resources the unit description of the measure
                // unit is then appended after a space.
                drRTValue[RealTimeDataTableConstants.RT_C_DISP_VALUE] =
                    FormatHelper.FormatResourceValue(
                        Convert.ToDouble(drRTValue[RealTimeManager.RT_WSROW_RESOURCE_VALUE]),
                        iResourceTypeId, 
                        Convert.ToInt32(drRTValue[RealTimeManager.RT_WSROW_RESOURCE_STAND_BY_FLAG]));

                if (iResourceTypeId == (int)ResourceType.Temperature)
                {
                    drRTValue[RealTimeDataTableConstants.RT_C_DISP_VALUE] += " " + WebHelper.GetDescResourceUnit(iResourceMeasureUnit);
                }
            }
        }

        #region new implementation

        /// <summary>
        /// It fills a new master table with one and only one row for each instrument
        /// using total filtered data view
        /// </summary>
        /// <param name="dt">master table to fill</param>
        /// <param name="dw">total filtered data view</param>
        private void FillMasterTable(DataTable dt, DataView dw)
        {
            // Clearing first leaves the table with only the rows built from this view.
            dt.Rows.Clear();
            int lastInstrumentId = -1;
            // Rows of one instrument must be adjacent for the id check to deduplicate them. With
            // the view filtered to a single id this holds, so at most one master row results, and
            // none when the id matched no row.
            for (int i = 0; i < dw.Count; i++)
            {
                DataRowView drv = dw[i];
                int instrId = Convert.ToInt32(drv[RealTimeManager.RT_WSROW_INSTRUMENT_ID]);
                if (instrId != lastInstrumentId)
                {
                    DataRow drInstr = dt.NewRow();
                    // fill columns
                    drInstr[RealTimeManager.RT_INSTRUMENT_LINK_IMAGE_URL] = drv[RealTimeManager.RT_INSTRUMENT_LINK_IMAGE_URL];
                    drInstr[RealTimeManager.RT_INSTRUMENT_ALARM_IMAGE_URL] = drv[RealTimeManager.RT_INSTRUMENT_ALARM_IMAGE_URL];
                    drInstr[RealTimeManager.RT_WSROW_INSTRUMENT_ID] = drv[RealTimeManager.RT_WSROW_INSTRUMENT_ID];
                    drInstr[RealTimeManager.RT_WSROW_INSTRUMENT_NAME] = drv[RealTimeManager.RT_WSROW_INSTRUMENT_NAME];
                    drInstr[RealTimeManager.RT_INSTRUMENT_COMPRESSOR_IMAGE_URL] = drv[RealTimeManager.RT_INSTRUMENT_COMPRESSOR_IMAGE_URL];
                    drInstr[RealTimeManager.RT_INSTRUMENT_DEFROST_IMAGE_URL] = drv[RealTimeManager.RT_INSTRUMENT_DEFROST_IMAGE_URL];
                    drInstr[RealTimeManager.RT_INSTRUMENT_FAN_IMAGE_URL] = drv[RealTimeManager.RT_INSTRUMENT_FAN_IMAGE_URL];
                    drInstr[RealTimeManager.RT_INSTRUMENT_DOOR_IMAGE_URL] = drv[RealTimeManager.RT_INSTRUMENT_DOOR_IMAGE_URL];
                    // add to master table
                    dt.Rows.Add(drInstr);
                    lastInstrumentId = instrId;
                }
            }
        }

        /// <summary>
        /// It binds final values to instrument grid control
        /// </summary>
        /// <param name="theUserControl">user control grid object</param>
        /// <param name="theMasterTable">master table of instruments</param>
        private void BindGridSource(UC_ucRealTimeDataTableMobile theUserControl, DataTable theMasterTable)
        {
            // The user control must contain an ExtGridView named GridRealTime.
            ExtGridView theInstrumentGrid = (ExtGridView)theUserControl.FindControl("GridRealTime");

            theInstrumentGrid.ExpandAll = true;

            /***** datasource *****/
            theInstrumentGrid.DataSource = theMasterTable;

            /***** label of columns *****/
            ((ImageField)theInstrumentGrid.Columns[0]).AlternateText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 212);
            ((ImageField)theInstrumentGrid.Columns[1]).AlternateText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 736);

            /***** bind *****/
            theInstrumentGrid.DataBind();
        }
        #endregion
        /// <summary>
        /// This page needs no label, image or title setup, so the overrides are empty.
        /// </summary>
        protected override void SetLabels() { }
        protected override void SetImages() { }
        protected override void SetTitle() { }
    }
}
