/*
 * Shows a mobile alarm-status list: one row per instrument, each with a nested grid of that
 * instrument's resources, filtered by a time span and an ending-alarms checkbox. On the first
 * request Page_Load fills the interval list, restores the last checkbox and interval from a
 * cookie, and then ApplyFilters saves that choice to ViewState and the cookie before calling
 * LoadData. LoadData asks RealTimeManager for the data of that span into _realTimeValues, adds
 * image-URL columns, builds _filter and the deduplicated _masterTable, and binds it to
 * gridRealTime. gridRealTime_RowCreated then gives each instrument row a child grid drawn from
 * _realTimeValues with the same _filter. Paging refetches everything from the filter kept in
 * ViewState, because the fields start empty on each new request.
 */
#region using

using System;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Reflection;
using Ixvoto.Business;
using Ixvoto.BusinessObjects;
using Ixvoto.Dictionary;
using Ixvoto.Enums;
using Ixvoto.Presentation.Common;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Presentation.Web.Common;
using Ixvoto.Trace;

#endregion

namespace Ixvoto.Presentation.Web
{
    public class AlarmStatusMobile : WebPage
    {
        #region declarations
        protected Label lblInterval;
        protected DropDownList lstInterval;
        protected Image EndingAlarmImageUrl;
        protected CheckBox chkEndingAlarms;
        protected Label lblStatus;
        protected Label lblResource;
        protected GridView gridRealTime;

        /// <summary>
        /// Flat table from the alarm-status service, with several rows per instrument each carrying
        /// instrument and resource columns; filled by LoadNtwCfg and extended by PrepareImageUrls.
        /// </summary>
        private DataTable _realTimeValues = null;
        /// <summary>
        /// One row per instrument id, built by PrepareAlarmsHeader and bound to gridRealTime.
        /// </summary>
        private DataTable _masterTable = null;
        /// <summary>
        /// RowFilter expression on the resource alarm status built by PrepareAlarmsHeader;
        /// RowCreated reuses it so child rows match the rows that produced the master rows. It
        /// starts empty on each request because the page object is new.
        /// </summary>
        private String _filter = String.Empty;

        /// <summary>
        /// Holds the checkbox and interval choice; it is Serializable so it can be stored in
        /// ViewState and read back on a paging postback.
        /// </summary>
        [Serializable]
        class _currentFilters {
            public Boolean FltEndAlarm = false;
            public int iFltTimeSpan = 0;
        }

        /// <summary>
        /// Request DTO for the service call; LoadNtwCfg overwrites its TimeSpan and cache before
        /// every call.
        /// </summary>
        private AlarmStatusFilterDTO _alarmStatusFilterDTO = new AlarmStatusFilterDTO();
        private AlarmStatusDTO _alarmStatusDTO = new AlarmStatusDTO();
        #endregion

        #region web form designer generated code

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request builds the list and the data; on postbacks the event handlers
            // call ApplyFilters or LoadData themselves. SetLabels must run before ReadCookie,
            // which selects among the items it adds, and ReadCookie before ApplyFilters, which
            // reads the restored selection.
            if (!IsPostBack)
            {
                DataAcquisitionStatusHelper.ManageRenvoraStatus(true);

                SetLabels();
                SetImages();
                ReadCookie();
                ApplyFilters();
            }
        }
        #endregion

        #region event handlers
        /// <summary>
        /// Both selection handlers re-read the controls through ApplyFilters, so any change also
        /// rewrites the ViewState filter and the cookie.
        /// </summary>
        protected void chkResList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyFilters();
        }


        protected void lstInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyFilters();
        }

        /// <summary>
        /// On a paging postback the data fields are null, so after the new page index is set the
        /// data are fetched again with the filters ApplyFilters last stored in ViewState; LoadData
        /// ends in LoadGrid, which binds gridRealTime at the new PageIndex.
        /// </summary>
        protected void gridRealTime_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
        {
            gridRealTime.PageIndex = e.NewPageIndex;
            gridRealTime.DataBind();

            // ripristino del filtro
            _currentFilters ViewStateInSession =
                    ((_currentFilters)this.ViewState["ViewStateInSession"]);

            LoadData(ViewStateInSession);

        }



        protected void gridRealTime_RowCreated(object sender, GridViewRowEventArgs e)
        {
            // DataItem is set only while the grid is being data-bound; rows rebuilt from ViewState
            // on a postback have none and are skipped.
            if (e.Row.RowType == DataControlRowType.DataRow && e.Row.DataItem != null)
            {
                DataRowView rowView = (DataRowView)e.Row.DataItem;
                GridViewRow row = e.Row;
                // load datasource for child table
                GridView gridDetails = (GridView)e.Row.FindControl("gridRealTimeDetails");

                // create dataview from masterTable
                DataTable copyOfMasterTable = _realTimeValues.Copy();
                // The copy has its own DefaultView, so each child grid, whose DataSource is that
                // view, keeps its own filter and sort, and _realTimeValues.DefaultView keeps the
                // one set by PrepareAlarmsHeader.
                DataView dataViewTotal = copyOfMasterTable.DefaultView;

                // Appends this instrument's condition to _filter. Example: with an empty _filter
                // and instrument 7 the RowFilter is "(<instrument id column> = 7)"; with a status
                // filter it becomes "(<status clauses>)  AND (<instrument id column> = 7)".
                string filterDetails = String.Format("{0}({1} = {2})",
                                              (_filter.Equals(string.Empty)) ? string.Empty : " AND ",
                                              RealTimeManager.RT_WSROW_INSTRUMENT_ID,
                                              rowView[RealTimeManager.RT_WSROW_INSTRUMENT_ID]);

                dataViewTotal.RowFilter = _filter + filterDetails;
                // Child rows are listed by resource id.
                dataViewTotal.Sort = RealTimeManager.RT_WSROW_RESOURCE_ID;

                // The label sits in the third cell; the link opens RealTimeDataTableMobile for
                // this instrument through its QUERY_DEVICE_ID parameter.
                Label lbl = (Label)e.Row.Cells[2].FindControl("lblInstrumentName");
                String sHref = string.Format("{0}?{1}={2}", RealTimeDataTableConstants.REAL_TIME_TABLE_MOBILE_WEBPAGE,
                            RealTimeDataTableMobile.QUERY_DEVICE_ID, rowView[RealTimeManager.RT_WSROW_INSTRUMENT_ID]);
                // The name is HTML-encoded, and the href has no quotes; it
                // holds no spaces only because the id is numeric.
                lbl.Text = " <a href=" + sHref + "> " + HttpUtility.HtmlEncode(Convert.ToString(rowView[RealTimeManager.RT_WSROW_INSTRUMENT_NAME])) + " </a> ";
                gridDetails.DataSource = dataViewTotal;
            }
        }

        protected void gridRealTimeDetails_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // The first two columns are left as they are; from the third on, each visible cell
                // whose text WebHelper treats as DateTime.MinValue is blanked, so unset dates show
                // as empty.
                for (int i = 2; i < e.Row.Cells.Count; i++)
                {
                    if (e.Row.Cells[i].Visible && WebHelper.IsDateTimeMinValue(e.Row.Cells[i].Text))
                    {
                        e.Row.Cells[i].Text = string.Empty;
                    }
                }
            }
        }
        #endregion

        #region other methods

        /// <summary>
        /// Fills the localized labels and the ten interval choices. The items are added only on the
        /// first request, since ViewState keeps them across postbacks and a second call would
        /// duplicate them.
        /// </summary>
        protected override void SetLabels()
        {
            lblInterval.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 72);
            lblResource.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 737) + " / " + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 327);
            lblStatus.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 57);

            // ApplyFilters parses each item value with Convert.ToInt32 and sends it as the service
            // TimeSpan; the last item carries -1.
            this.lstInterval.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 178), "60"));
            this.lstInterval.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 996), "120"));
            this.lstInterval.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 997), "180"));
            this.lstInterval.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 998), "240"));
            this.lstInterval.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 999), "300"));
            this.lstInterval.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1000), "360"));
            this.lstInterval.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1001), "720"));
            this.lstInterval.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 179), "1440"));
            this.lstInterval.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1002), "2880"));
            this.lstInterval.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 202), "-1"));
        }

        protected override void SetImages()
        {

            // The checkbox legend uses the no-alarm image, matching the NoAlarms clause the
            // checkbox adds to _filter.
            EndingAlarmImageUrl.ImageUrl = StatusHelperWeb.GetAlarmImageUrl(AlarmsStatus.NoAlarms, true, false);
        }

        protected override void SetTitle()
        {
        }

        /// <summary>
        /// LoadNtwCfg must fill _realTimeValues before LoadGrid reads it. Show-resources, active
        /// and confirmed are always on, so only ending alarms follow the checkbox.
        /// </summary>
        private void LoadData(_currentFilters ea)
        {
            LoadNtwCfg(ea.iFltTimeSpan);
            
            LoadGrid(true,ea.FltEndAlarm,true,true);
        }


        private void LoadGrid(bool filterShowResources, bool filterEndingAlarms, bool filterActiveAlarms, bool filterConfirmedAlarms)
        {
            // PrepareImageUrls must come first because PrepareAlarmsHeader copies the image
            // columns it adds into _masterTable.
            PrepareImageUrls();
            PrepareAlarmsHeader(filterConfirmedAlarms, filterActiveAlarms, filterEndingAlarms, filterShowResources);
            gridRealTime.DataSource = _masterTable;
            gridRealTime.DataBind();
        }

        /// <summary>
        /// Load data from  Manager service
        /// </summary>
        private void LoadNtwCfg(int iTimeSpan)
        {
            // business call to understand if there are historical data for management
            try
            {
                _alarmStatusFilterDTO.TimeSpan = iTimeSpan;
                // A new, empty cache dictionary is passed on each call.
                _alarmStatusFilterDTO.ResourcesCache = new Dictionary<int, CdmValue>();

                _alarmStatusDTO = RealTimeManager.Instance.ServiceAlarmStatus(_alarmStatusFilterDTO);


                // A business error comes back inside the DTO rather than as an exception; in that
                // case _realTimeValues is not assigned.
                if (_alarmStatusDTO.AlarmStatusBusinessException != null)
                    WebHelper.RedirectToErrorPage(_alarmStatusDTO.AlarmStatusBusinessException);
                else
                    _realTimeValues = _alarmStatusDTO.AlarmStatusData;

            }

            // catch of a possible exception WebService
            catch (ServiceProxyException ex)
            {
                // A proxy failure is traced and replaced by a localized message before
                // redirecting; any other exception goes to the error page as it is.
                ApplicationException aex = new ApplicationException(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 
                                                                                                       1, 1059));
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
                WebHelper.RedirectToErrorPage(aex);
            }

            // catch of a generic exception
            catch (Exception ex)
            {
                WebHelper.RedirectToErrorPage(ex);
            }

        }

        #region setmetarefreshattribute

        /// <summary>
        /// Adds a meta Refresh tag whose content is the AlarmStatusRefreshTime app setting, so the
        /// browser reloads the page after that delay.
        /// </summary>
        private void SetMetaRefreshAttribute()
        {
            HtmlMeta newMeta = new HtmlMeta();
            newMeta.HttpEquiv = "Refresh";
            newMeta.Content = ConfigurationManager.AppSettings["AlarmStatusRefreshTime"].ToString();
            HtmlHead head = Page.Header;
            head.Controls.Add(newMeta);
        }

        #endregion


        private void ApplyFilters()
        {
            bool endingAlarm = this.chkEndingAlarms.Checked;
            // With no cookie nothing was selected, and a DropDownList then reports index 0, so the
            // first interval applies.
            int intervallo = Convert.ToInt32(lstInterval.Items[lstInterval.SelectedIndex].Value);

            _currentFilters currentFilters = new _currentFilters();
            currentFilters.FltEndAlarm = endingAlarm;
            currentFilters.iFltTimeSpan = intervallo;
            // Stored before loading so that a later paging postback can rebuild the same data
            // without reading the controls.
            this.ViewState["ViewStateInSession"] = currentFilters;

            LoadData(currentFilters);
            // The cookie is rewritten on every application, so its 14-day expiry restarts each
            // time.
            WriteCookie(endingAlarm, intervallo);
        }

        #endregion other methods


        #region cook

        private void ReadCookie()
        {
            HttpCookie myCookie = Request.Cookies[CookieConstants.AlarmStatus.Name];
            if (myCookie != null)
            {
                // Compares with "True", the text bool.ToString produces in WriteCookie; any other
                // stored value unchecks the box.
                if (myCookie.Values["FltEndAlarm"] != null)
                    chkEndingAlarms.Checked = (myCookie.Values["FltEndAlarm"].ToString() == "True");

                // A missing interval, or one outside HistoricalAlarmsSpan.DOMAIN, falls back to
                // index 8, the "2880" item of SetLabels; only values inside the domain reach
                // SelectedValue.
                if (myCookie.Values["iFltTimeSpan"] == null ||
                    !(HistoricalAlarmsSpan.DOMAIN.Contains(myCookie.Values["iFltTimeSpan"])))
                {
                    lstInterval.SelectedIndex = 8;
                }
                else
                {
                    lstInterval.SelectedValue = myCookie.Values["iFltTimeSpan"];
                }

            }
      }

        private void WriteCookie(Boolean FltEndAlarm, int iFltTimeSpan)
        {
            HttpCookie myCookie = new HttpCookie(CookieConstants.AlarmStatus.Name);
            myCookie.Values.Add("FltEndAlarm", FltEndAlarm.ToString());
            myCookie.Values.Add("iFltTimeSpan", iFltTimeSpan.ToString());
            myCookie.Expires = DateTime.Now.AddDays(14);
            Response.Cookies.Add(myCookie);
        }

        private void PrepareImageUrls()
        {
            // Adds three display columns and fills them for each row from the instrument alarm,
            // resource alarm and no-link fields. Columns.Add throws DuplicateNameException for a
            // name already present, so this must not run twice on the same table.
            _realTimeValues.Columns.Add(new DataColumn(RealTimeManager.RT_INSTRUMENT_ALARM_IMAGE_URL, typeof(string)));
            _realTimeValues.Columns.Add(new DataColumn(RealTimeManager.RT_RESOURCE_IMAGE_URL, typeof(string)));
            _realTimeValues.Columns.Add(new DataColumn(RealTimeDataTableConstants.NOLINK_IMAGESRC, typeof(string)));
            foreach (DataRow drv in _realTimeValues.Rows)
            {
                drv[RealTimeManager.RT_INSTRUMENT_ALARM_IMAGE_URL] =
                    StatusHelperWeb.GetAlarmImageUrl(drv[RealTimeManager.RT_WSROW_INSTRUMENT_ALARM_STATUS], true, true);
                drv[RealTimeManager.RT_RESOURCE_IMAGE_URL] =
                    StatusHelperWeb.GetAlarmImageUrl(drv[RealTimeManager.RT_WSROW_RESOURCE_ALARM_STATUS], false, true);
                drv[RealTimeDataTableConstants.NOLINK_IMAGESRC] = StatusHelperWeb.GetNoLinkImageUrl(drv[RealTimeManager.RT_WSROW_INSTRUMENT_NO_LINK]);            
           }
        }

        private void PrepareAlarmsHeader(bool filterConfirmedAlarms, bool filterActiveAlarms, bool filterEndingAlarms, bool filterShowResources)
        {
            // Builds _filter and _masterTable. The view is sorted by instrument id so that rows of
            // one instrument are adjacent, and a master row is added only when the id differs from
            // the previous one; lastInstrId starts at -1, so the first row opens a master row
            // unless its id is -1.
            int lastInstrId = -1;
            _masterTable = new DataTable();
            _masterTable.Columns.Add(new DataColumn(RealTimeManager.RT_WSROW_INSTRUMENT_ID, typeof(string)));
            _masterTable.Columns.Add(new DataColumn(RealTimeManager.RT_WSROW_INSTRUMENT_NAME, typeof(string)));
            _masterTable.Columns.Add(new DataColumn(RealTimeManager.RT_INSTRUMENT_ALARM_IMAGE_URL, typeof(string)));
            _masterTable.Columns.Add(new DataColumn(RealTimeDataTableConstants.NOLINK_IMAGESRC, typeof(string)));
            DataView dv = _realTimeValues.DefaultView;
            dv.Sort = RealTimeManager.RT_WSROW_INSTRUMENT_ID + " ASC";

            // With the flags LoadData passes, the filter always holds the active and confirmed
            // clauses, plus NoAlarms when the checkbox is on, e.g. "(S=<NoAlarms> OR
            // S=<ActiveAlarms> OR S=<ConfirmedAlarms>) ", where S is the resource alarm-status
            // column and each status is written as its integer.
            if (filterShowResources)
            {
                if (filterEndingAlarms)
                {
                    _filter = RealTimeManager.RT_WSROW_RESOURCE_ALARM_STATUS + "=" + Convert.ToInt32(AlarmsStatus.NoAlarms);
                }
                if (filterActiveAlarms)
                {
                    if (_filter.Length > 0) _filter += " OR ";
                    _filter += RealTimeManager.RT_WSROW_RESOURCE_ALARM_STATUS + "=" + Convert.ToInt32(AlarmsStatus.ActiveAlarms);
                }
                if (filterConfirmedAlarms)
                {
                    if (_filter.Length > 0) _filter += " OR ";
                    _filter += RealTimeManager.RT_WSROW_RESOURCE_ALARM_STATUS + "=" + Convert.ToInt32(AlarmsStatus.ConfirmedAlarms);
                }
                // The parentheses let RowCreated append " AND (...)" without the AND binding only
                // to the last OR clause.
                if (_filter.Length > 0) _filter = "(" + _filter + ") ";
            }

            // An instrument with no resource row matching the filter gets no master row.
            dv.RowFilter = _filter;
            for (int i = 0; i < dv.Count; i++)
            {
                DataRowView drv = dv[i];
                int instrId = Convert.ToInt32(drv[RealTimeManager.RT_WSROW_INSTRUMENT_ID]);
                if (instrId != lastInstrId)
                {
                    DataRow instrDataRow = _masterTable.NewRow();
                    instrDataRow[RealTimeManager.RT_WSROW_INSTRUMENT_ID] = drv[RealTimeManager.RT_WSROW_INSTRUMENT_ID];
                    instrDataRow[RealTimeManager.RT_WSROW_INSTRUMENT_NAME] = drv[RealTimeManager.RT_WSROW_INSTRUMENT_NAME];
                    instrDataRow[RealTimeManager.RT_INSTRUMENT_ALARM_IMAGE_URL] = drv[RealTimeManager.RT_INSTRUMENT_ALARM_IMAGE_URL];
                    instrDataRow[RealTimeDataTableConstants.NOLINK_IMAGESRC] = drv[RealTimeDataTableConstants.NOLINK_IMAGESRC];
                    _masterTable.Rows.Add(instrDataRow);
                    lastInstrId = instrId;
                }
            }
        }
        #endregion cook
    }
}
