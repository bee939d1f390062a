/*
 * First step of an alarm-history wizard. The user picks a time window, either as a preset interval
 * or as custom from/to pickers. The page then loads the network configurations found in that
 * window and lists them in a dropdown. On Next, it narrows the window to the chosen
 * configuration's own start and end, stores an AlarmHistorySettings in Session, saves the interval
 * choice in a cookie and redirects to AlarmHistory02.aspx. LoadNetConfig fills _networkConfigs,
 * which LoadNetworkConfigsList reads in the same request. The distinct list it builds is kept in
 * ViewState so NextPage_Click can use it on a later postback.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Dictionary;
using Ixvoto.Trace;
using Ixvoto.Renvora.Presentation.Web.Common;
using Ixvoto.Presentation.Web.UC;
using System.Web;

namespace Ixvoto.Presentation.Web
{
    public partial class AlarmHistory01 : WebPage
    {
        #region Private variables
        /// <summary>
        /// Filled by LoadNetConfig and read by LoadNetworkConfigsList. It is a plain field, so it
        /// starts as null on every request and holds data only after LoadNetConfig has run in that
        /// request.
        /// </summary>
        private DataTable _networkConfigs = null;
        #endregion // Private variables

        #region Private Methods
        protected void Page_Load(object sender, EventArgs e)
        {
            // Event subscriptions are not kept between requests, so the handler is attached on
            // postbacks too.
            this.ToolBar1.ButtonClick += new ButtonClickEventHandler(PageToolbar1_ButtonClick);
            // Hidden at the start of each request. UpdateNetConfig or NextPage_Click show it again
            // later in the same request if the dates fail their check.
            this.timeIntervalError.Visible = false;

            if (!IsPostBack)
            {
                this.SetLabels();
                this.SetImages();

                this.quickSelection.Checked = true;
                // SetLabels has just added an item with this dictionary text and the value "3".
                // Because each item's value equals its index, the converted value works as
                // SelectedIndex.
                this.timeIntervals.SelectedIndex = 
                    Convert.ToInt16(timeIntervals.Items.FindByText(
                    DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 179)).Value);
                this.ManageInterval(quickSelection.Checked);

                // These settings exist only after NextPage_Click has run earlier in the session,
                // as when the user comes back from the next step. They take precedence over the
                // cookie.
                if (Session["HistoricalAlarmsSettings"] != null)
                {
                    AlarmHistorySettings historicalAlarmsSettings = (AlarmHistorySettings)Session["HistoricalAlarmsSettings"];
                    timeIntervals.SelectedValue = historicalAlarmsSettings.QuickSelectionValue;
                    quickSelection.Checked = historicalAlarmsSettings.QuickSelection;
                    custom.Checked = !(historicalAlarmsSettings.QuickSelection);
                    UcDateTimeFrom.SetTime(historicalAlarmsSettings.DateFrom);
                    UcDateTimeTo.SetTime(historicalAlarmsSettings.DateTo);

                    // For a quick selection, the window is recomputed from the current time and
                    // the stored index rather than from the stored dates, so it moves with the
                    // clock.
                    ManageInterval(historicalAlarmsSettings.QuickSelection);
                    if (historicalAlarmsSettings.QuickSelection == true)
                        LoadNetConfig(WebHelper.GetTimeSpan(DateTime.Now, this.timeIntervals.SelectedIndex), DateTime.Now);
                    else
                        LoadNetConfig(historicalAlarmsSettings.DateFrom, historicalAlarmsSettings.DateTo);
                    LoadNetworkConfigsList();
                    // The stored configuration is reselected only if it is still in the list for
                    // the new window. Otherwise the first entry, "ALL_VALUE", stays selected.
                    if (lstNetworkCfg.Items.FindByValue(historicalAlarmsSettings.NetworkConfig) != null)
                        lstNetworkCfg.SelectedValue = historicalAlarmsSettings.NetworkConfig;
                }
                else
                {
                    // The cookie may check or uncheck the radio buttons independently.
                    // ManageInterval then makes them consistent again and shows or hides the
                    // pickers to match.
                    GetCookies();
                    ManageInterval(quickSelection.Checked);
                    // The list is filled from the preset window whether or not the cookie chose
                    // custom.
                    LoadNetConfig(WebHelper.GetTimeSpan(DateTime.Now,this.timeIntervals.SelectedIndex),DateTime.Now);
                    LoadNetworkConfigsList();
                }
            }
        }

        /// <summary>
        /// Go to the next wizard step when the Next button is clicked.
        /// </summary>
        private void PageToolbar1_ButtonClick(object sender, ToolbarEventArgs ea)
        {
            // Only the Next button is handled here; every other toolbar button is ignored.
            if (ea.ToolbarButtonType == ToolbarButtonType.Next)
            {
                NextPage_Click(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Set the cookies for 'Alarm History' page.
        /// </summary>
        private void SetCookies()
        {
            // Only the two radio states and the preset value are stored, not the custom dates.
            // Custom dates come back only through the Session settings.
            HttpCookie cookies = new HttpCookie(CookieConstants.AlarmHistroySettings.Name);
            cookies.Values.Add("quickSelection", quickSelection.Checked.ToString());
            cookies.Values.Add("lstInterval", timeIntervals.SelectedValue);
            cookies.Values.Add("customInterval", custom.Checked.ToString());
            // The cookie lasts 14 days from the time it is written.
            cookies.Expires = DateTime.Now.AddDays(14);
            
            this.Response.Cookies.Add(cookies);
        }

        /// <summary>
        /// Get the cookies for the 'Alarm History' page.
        /// </summary>
        private void GetCookies()
        {
            HttpCookie cookies = this.Request.Cookies[CookieConstants.AlarmHistroySettings.Name];
            if(null != cookies)
            {
                if(null != cookies.Values["quickSelection"])
                {
                    // SetCookies writes bool.ToString(), which is "True" or "False". Any other
                    // text, including other casing, reads as false.
                    quickSelection.Checked = (cookies.Values["quickSelection"].ToString() == "True" ? true : false);
                }
                if (null != cookies.Values["lstInterval"])
                {
                    timeIntervals.SelectedValue = cookies.Values["lstInterval"].ToString();
                }
                if(null != cookies.Values["customInterval"])
                {
                    custom.Checked = (cookies.Values["customInterval"].ToString() == "True" ? true : false);
                }
            }
        }

        /// <summary>
        /// Update the Network Configuration table corresponding to the specified time interval.
        /// </summary>
        private void UpdateNetConfig()
        {
            // The range is accepted when both pickers validate, from is not after to, and from is
            // not in the future; to may be in the future. For example, from yesterday to tomorrow
            // loads, but from tomorrow shows the error and leaves the list unchanged.
            if (UcDateTimeFrom.Validate && UcDateTimeTo.Validate && UcDateTimeFrom.ControlTime <= UcDateTimeTo.ControlTime && UcDateTimeFrom.ControlTime <= DateTime.Now)
            {
                LoadNetConfig(UcDateTimeFrom.ControlTime, UcDateTimeTo.ControlTime);
                LoadNetworkConfigsList();
            }
            else
            {
                this.timeIntervalError.Visible = true;
            }

        }
        
        /// <summary>
        /// Clearing the list removes even the "ALL_VALUE" entry, so SelectedIndex becomes -1 and
        /// NextPage_Click returns without doing anything.
        /// </summary>
        private void LockWizard()
        {
            this.lstNetworkCfg.Items.Clear();
            this.plantConfigurationError.Text = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 192);
            this.plantConfigurationError.Visible = true;
        }

        /// <summary>
        /// Hides the message that LockWizard shows.
        /// </summary>
        private void UnlockWizard()
        {
            this.plantConfigurationError.Text = string.Empty;
            this.plantConfigurationError.Visible = false;
        }


        /// <summary>
        /// A DbException is traced and rethrown as a BusinessException with a localized message.
        /// Anything else is traced and rethrown. In both cases _networkConfigs keeps whatever it
        /// held before.
        /// </summary>
        private void LoadNetConfig(DateTime DtFrom, DateTime DtTo)
        {
            RenvoraDb tdb = new RenvoraDb();
            try
            {
                _networkConfigs = tdb.GetNetworkConfigurations(DtFrom, DtTo);
            }
            catch (DbException ex)
            {
                Tracer.Trace(TraceLevel.Error, this, "GetNetworkConfigurations on LoadNetConfig", ex);
                throw new BusinessException(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1031), ex);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, ".LoadNetConfig(DateTime, DateTime) - Unhandled exception.", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Keeps the two radio buttons mutually exclusive. The preset list is enabled only for
        /// quick selection, and the from/to table is visible only for custom.
        /// </summary>
        private void ManageInterval(bool QuickSelEnabled)
        {
            if (!QuickSelEnabled)
            {
                quickSelection.Checked = false;
                timeIntervals.Enabled = false;
                custom.Checked = true;
                dateTimeFromTo.Visible = true;
            }
            else
            {
                quickSelection.Checked = true;
                timeIntervals.Enabled = true;
                custom.Checked = false;
                dateTimeFromTo.Visible = false;
            }
        }

        protected void timeIntervals_SelectedIndexChanged(object sender, EventArgs e)
        {
            ManageTimeInterval();
        }
        protected void ManageTimeInterval()
        {
            // The window ends now. Its start comes from WebHelper.GetTimeSpan using the selected
            // index, so it relies on item indexes matching the order set in SetLabels.
            LoadNetConfig(WebHelper.GetTimeSpan(DateTime.Now, this.timeIntervals.SelectedIndex), DateTime.Now);
            LoadNetworkConfigsList();
        }

        protected void LoadNetworkConfigsList()
        {
            this.lstNetworkCfg.Items.Clear();
            // The "ALL_VALUE" entry comes first. If _networkConfigs is null it is the only entry,
            // and ViewState keeps its earlier table.
            this.lstNetworkCfg.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 728), "ALL_VALUE"));

            if (this._networkConfigs != null)
            {
                DataView dv = this._networkConfigs.DefaultView;
                // Sorted by configuration id, then start time, both descending. ToTable keeps this
                // order, so NextPage_Click's first match for an id is its latest start.
                dv.Sort = "IDNetConfig" + " desc," + "NetConfigStartTime" + " desc";
                DataTable dtItems;
                // With distinct set to true, rows with the same id, start and end collapse into
                // one. For example, ten rows for configuration 5 with equal times give one entry.
                // The same id with different times still gives separate entries.
                dtItems = dv.ToTable("DistinctTable",
                                                true,
                                                "IDNetConfig",
                                                "NetConfigStartTime",
                                                "NetConfigEndTime");


                // Saved so that NextPage_Click, on a later postback, can look up the start and end
                // for the selected id.
                ViewState.Add("HistoricalAlarmsNetworkConfig", dtItems);

                if (dtItems.Rows.Count == 0)
                {
                    this.LockWizard();
                }
                else
                {
                    string netEndTimeString;
                    foreach (DataRow dr in dtItems.Rows)
                    {
                        // An end equal to DateTime.MaxValue marks an open-ended configuration,
                        // which is labeled with dictionary text instead of a date.
                        if (Convert.ToDateTime(dr["NetConfigEndTime"]) == DateTime.MaxValue)
                        {
                            netEndTimeString = " " + DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 0, 11) + " " +
                                DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 151) + " (" +
                                DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 0, 208) + ")";                            
                        }
                        else
                        {
                            netEndTimeString = " " + DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 0, 11) + " " +
                                ((DateTime)dr["NetConfigEndTime"]).ToShortDateString() + " " +   
                                ((DateTime)dr["NetConfigEndTime"]).ToShortTimeString();
                        }

                        // The list value is the id as text, which NextPage_Click puts straight
                        // into a RowFilter expression.
                        this.lstNetworkCfg.Items.Add(new ListItem(
                                                        DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 629) + " " +
                                                        dr["IDNetConfig"].ToString() + " - " +

                                                        DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 0, 10) + " " +
                                                        ((DateTime)dr["NetConfigStartTime"]).ToShortDateString() + " " +
                                                        ((DateTime)dr["NetConfigStartTime"]).ToShortTimeString() + netEndTimeString,
                                                        dr["IDNetConfig"].ToString()));
                    }
                    this.UnlockWizard();
                }

                
            }
        }

        /// <summary>
        /// The list is reloaded from the preset window even when the event fires with the button
        /// unchecked.
        /// </summary>
        protected void quickSelection_CheckedChanged(object sender, EventArgs e)
        {
            if (quickSelection.Checked)
            {
                ManageInterval(true);
            }
            LoadNetConfig(WebHelper.GetTimeSpan(DateTime.Now, this.timeIntervals.SelectedIndex), DateTime.Now);
            LoadNetworkConfigsList();
        }

        /// <summary>
        /// The pickers keep their earlier values, so switching to custom either reloads the list
        /// for them or shows the interval error.
        /// </summary>
        protected void custom_CheckedChanged(object sender, EventArgs e)
        {
            if (custom.Checked)
            {
                ManageInterval(false);
            }
            UpdateNetConfig();
        }

        protected void DatePicker_Change(object sender, EventArgs e)
        {
            UpdateNetConfig();
        }

        /// <summary>
        /// Item values "0" to "7" equal their indexes, which Page_Load and WebHelper.GetTimeSpan
        /// rely on. This runs only on first load because the items persist in view state; calling
        /// it again would add duplicates.
        /// </summary>
        protected override void SetLabels()
        {
            this.lblSuggest.Text = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1021);
            this.timeInterval.Text = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 0, 72);
            this.quickSelection.Text = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 162);
            this.timeIntervals.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 178), "0"));
            this.timeIntervals.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1000), "1"));
            this.timeIntervals.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1001), "2"));
            this.timeIntervals.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 179), "3"));
            this.timeIntervals.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 180), "4"));
            this.timeIntervals.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 181), "5"));
            this.timeIntervals.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 727), "6"));
            this.timeIntervals.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 0, 202), "7"));
            this.custom.Text = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 177);
            this.dateTimeFrom.Text = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 0, 10);
            this.dateTimeTo.Text = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 0, 11);
            this.plantConfigurations.Text = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 155);
            this.timeIntervalError.Text = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 0, 209);
        }

        protected override void SetImages()
        {
        }

        public void NextPage_Click(object sender, EventArgs e)
        {
            // An empty list, left by LockWizard, stops the wizard here.
            if (this.lstNetworkCfg.SelectedIndex < 0)
                return;
            string netId = this.lstNetworkCfg.Items[this.lstNetworkCfg.SelectedIndex].Value;
            DateTime dtFrom;
            DateTime dtTo;
            DateTime minDate = DateTime.MinValue;
            DateTime maxDate = DateTime.MaxValue;


            // A quick window is recomputed at click time, so it can differ slightly from the
            // window used to fill the list.
            if (quickSelection.Checked)
            {
                dtFrom = WebHelper.GetTimeSpan(DateTime.Now, timeIntervals.SelectedIndex);
                dtTo = DateTime.Now;
            }
            else
            {
                // The same check as in UpdateNetConfig, repeated because the pickers may have
                // changed without a reload.
                if (UcDateTimeFrom.Validate && UcDateTimeTo.Validate && UcDateTimeFrom.ControlTime <= UcDateTimeTo.ControlTime && UcDateTimeFrom.ControlTime <= DateTime.Now)
                {
                    this.timeIntervalError.Visible = false;
                    dtFrom = UcDateTimeFrom.ControlTime;
                    dtTo = UcDateTimeTo.ControlTime;
                }
                else
                {
                    this.timeIntervalError.Visible = true;
                    return;
                }
            }

            // For "ALL_VALUE", minDate and maxDate stay at the DateTime extremes, so the window is
            // not narrowed.
            if (netId != "ALL_VALUE")
            {
                DataTable dtMinMaxExtractor = (DataTable)ViewState["HistoricalAlarmsNetworkConfig"];
                // The id comes from the list item's value. The first match in the unsorted default
                // view is the first row in table order, which is the latest start time for that
                // id.
                dtMinMaxExtractor.DefaultView.RowFilter = "IDNetConfig" + "=" + netId;
                DataView dv = dtMinMaxExtractor.DefaultView;
                minDate = Convert.ToDateTime(dv[0]["NetConfigStartTime"]);
                maxDate = Convert.ToDateTime(dv[0]["NetConfigEndTime"]);
            }  

            // Narrows the window to its overlap with the configuration. For example, with a 7-day
            // window and a configuration that started 3 days ago with an end of DateTime.MaxValue,
            // from becomes the configuration start and to stays at now.
            DateTime realDtFrom = dtFrom >= minDate ? dtFrom : minDate;
            DateTime realDtTo = dtTo <= maxDate ? dtTo : maxDate;

            AlarmHistorySettings AlarmHistorySettings = new AlarmHistorySettings(quickSelection.Checked, timeIntervals.SelectedValue.ToString(), netId, realDtFrom, realDtTo);

            // Read back by Page_Load if the user returns to this page during the session.
            Session["HistoricalAlarmsSettings"] = AlarmHistorySettings;
            this.SetCookies();
            // With endResponse true, the request ends here, so Session and the cookie must be set
            // before this line.
            Response.Redirect("/Alarms/AlarmHistory02.aspx", true);
        }

        /// <summary>
        /// Sets the page title
        /// </summary>
        protected override void SetTitle()
        {
            // Two title levels, then a step label with " 1" appended, marking this as the first
            // step.
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 57));
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1065));
            this.PageTitle1.AddStep(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1147) + " 1");
        }
        #endregion // Private Methods
    }
}
