/*
 * Runs the first step of a wizard for historical data: the user picks a profile, a scope, a time
 * window and a plant configuration that exists within that window. Page_Load first lets
 * ManageHistoricalDisplayMode redirect to a later step, and then either fills the controls (first
 * request) or rebuilds the working profile from the list saved in ViewState (postback). The change
 * handlers write the user's choices into selectedProfileDTO and then re-query the configurations
 * for the window from ParIntervalDates, which fills the configuration list or hides Next.
 * lnbNext_Click validates the input, copies the controls into the profile, clips the window to the
 * chosen configuration, stores a HistoricalDataSource in the session and redirects to step two.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Ixvoto.Dictionary;
using Ixvoto.Enums;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Presentation.Web.UC;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Renvora.Presentation.Web.Common;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Enums;
using Ixvoto.Trace;
using BusinessException = Ixvoto.Renvora.Common.BusinessException;

namespace Ixvoto.Presentation.Web
{
    public class HistoricalTable_01 : WebPage 
    {
        /// <summary>
        /// Query string key read by ManageHistoricalDisplayMode; the value "Table" selects table
        /// mode and any other non-null value selects chart mode.
        /// </summary>
        public const string QUERY_TYPE = "type";
        public const string QUERYVALUE_TYPE_TABLE = "Table";
        public const string QUERYVALUE_TYPE_CHART = "Chart";

	#region Data Members
    /// <summary>
    /// Working profile for the current request; the handlers change TypePeriod, StartPeriod,
    /// EndPeriod and IDNetConfig on it, and UseQuickSelection and ParIntervalDates read it.
    /// </summary>
    private ProfileDTO selectedProfileDTO = null;
    /// <summary>
    /// Read from the database on the first request and kept in ViewState, so postbacks get it back
    /// without another query.
    /// </summary>
    private ProfileListDTO profileList;
        private RenvoraDb _renvoraDb;
		/// <summary>
		/// Distinct configuration rows from the last RenderNetworkList call; locals of the same
		/// name in other methods hide this field.
		/// </summary>
		private DataTable dtConfigs = null;
        /// <summary>
        /// Taken from the session by Initialize, or built by lnbNext_Click before it is written
        /// back to the session.
        /// </summary>
        private HistoricalDataSource _historicalDataSource = null;

        protected ToolBar ToolBar1;
        protected Label profile;
        protected DropDownList ddlProfile;
        protected Label scope;
        protected RadioButtonList rbScope;
        protected Label timeInterval;
        protected RadioButton quickSelection;
        protected DropDownList timeIntervals;
        protected RadioButton custom;
        protected Label timeIntervalError;
        protected HtmlTable dateTimeFromTo;
        protected Label dateTimeFrom;
        protected UC_DateTimePicker UcDateTimeFrom;
        protected Label dateTimeTo;
        protected UC_DateTimePicker UcDateTimeTo;
        protected Label plantConfigurations;
        protected DropDownList ddlPlantConfiguration;
        protected Label plantConfigurationError;
        protected Label lblSuggest;
        protected PageTitle PageTitle1;
                
        /// <summary>
        /// Selects which of the two time inputs SwitchTimeSelection enables.
        /// </summary>
        enum TimeSelection
        {
            Quick,
            Custom
        };
#endregion
        
	#region Event Handlers
        /// <summary>
        /// ManageHistoricalDisplayMode runs first because its one-argument Response.Redirect ends
        /// the response, so no database work is done for a request that belongs to a later step.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ManageHistoricalDisplayMode();
            // Web Forms doesn't keep event subscriptions between requests, so the toolbar handler
            // is attached again on every request.
            this.ToolBar1.ButtonClick += new ButtonClickEventHandler(PageToolbar1_ButtonClick);
            // Hidden at the start of every request and shown again only by a handler that finds
            // invalid dates.
            timeIntervalError.Visible = false;
            _renvoraDb = new RenvoraDb();

            if (!this.Page.IsPostBack)
            {
                // The order matters: LoadProfileList sets selectedProfileDTO, which Initialize
                // reads unless the session holds saved data.
                this.SetLabels();
                LoadProfileList();
                Initialize();


            }
            else
            {
                profileList = (ProfileListDTO)ViewState["ProfileList"];
                // Each request rebuilds the selected profile from the saved list, so changes made
                // in earlier postbacks, apart from those written to the session and the time
                // selection taken from the controls, are lost.
                selectedProfileDTO = profileList.GetProfile(new ProfileFilterDTO(Convert.ToInt16(ddlProfile.SelectedValue)));
                // UseQuickSelection depends on TypePeriod, so it is set from the controls before
                // any handler runs: custom checked gives PERIOD_TYPE_CUST, otherwise the quick
                // list value is cast to PeriodType.
                selectedProfileDTO.TypePeriod = custom.Checked ? PeriodType.PERIOD_TYPE_CUST : (PeriodType)Convert.ToInt16(timeIntervals.SelectedValue);
            }
        }

        /// <summary>
        /// A failure while reading the session or the query string is logged and the code goes on
        /// with the defaults: step 0 and display type "Table".
        /// </summary>
        private void ManageHistoricalDisplayMode()
        {
            short currentStep = 0;
            string displayType = QUERYVALUE_TYPE_TABLE;

            try
            {
                currentStep = ((WebUser)(this.Session["WebUser"])).HistoricalDataStep;
                Tracer.Trace(TraceLevel.INFO, "currentStep: " + currentStep);
                displayType = Request.QueryString[QUERY_TYPE];
                Tracer.Trace(TraceLevel.INFO, "displayType: " + displayType);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.ERROR, "Session error - initialize to default value", ex); 
            }


            // Only a request that carries the type parameter stores a display mode and may be
            // redirected. For example, type=Chart with step PART_3 goes to
            // HistoricalChart_03.aspx, while PART_2 goes to HistoricalTable_02.aspx in either
            // mode.
            if (displayType != null)
            {
                HistoricalDataDisplayMode mode = (displayType.Equals(QUERYVALUE_TYPE_TABLE) ? HistoricalDataDisplayMode.Table : HistoricalDataDisplayMode.Chart);
                ((WebUser)(this.Session["WebUser"])).HistoricalDataDisplayMode = mode;

                // Any other step skips the switch, and the step is then reset to PART_1 for the
                // session.
                switch (currentStep)
                {
                    case HistoricalDataStep.PART_2:
                        Response.Redirect("/Data/HistoricalTable_02.aspx");
                        break;
                    case HistoricalDataStep.PART_3:
                        if (mode == HistoricalDataDisplayMode.Table)
                        {
                            Response.Redirect("/Data/HistoricalTable_03.aspx");
                        }
                        else
                        {
                            Response.Redirect("/Data/HistoricalChart_03.aspx");
                        }
                        break;
                }
            }

            ((WebUser)(this.Session["WebUser"])).HistoricalDataStep = HistoricalDataStep.PART_1;
        }
        /// <summary>
        /// With no saved session data, the controls come from the profile that LoadProfileList
        /// chose. With data saved by a previous Next, they restore the earlier profile, scope,
        /// period and configuration.
        /// </summary>
        private void Initialize()
        {
            if (Session["HistoricalData"] == null)
            {
                rbScope.SelectedValue = Convert.ToString((short)selectedProfileDTO.IdxTableData);
                custom.Checked =  ( (selectedProfileDTO.TypePeriod == PeriodType.PERIOD_TYPE_CUST) ? true : false );

                dateTimeFromTo.Disabled = !custom.Checked;
                dateTimeFromTo.Visible = custom.Checked;
                UcDateTimeFrom.Enabled = UcDateTimeTo.Enabled = custom.Checked;
                // Chained assignment: quickSelection becomes the opposite of custom, and the quick
                // list is enabled to match.
                timeIntervals.Enabled = quickSelection.Checked = !custom.Checked;

                UcDateTimeFrom.SetTime(selectedProfileDTO.StartPeriod);
                UcDateTimeTo.SetTime(selectedProfileDTO.EndPeriod);

                // Blank config list, and quick selection
                ddlPlantConfiguration.Items.Clear();
                timeIntervals.Items.Clear();
                // The quick list is filled before a value is selected, because SelectedValue can
                // only name an item that exists.
                LoadIntervalList();
                if (!custom.Checked)
                    timeIntervals.SelectedValue = Convert.ToString((int)selectedProfileDTO.TypePeriod);
                // Validates the custom dates first, then fills the configuration list for the
                // profile's window.
                UpdatePlantConfig();
            }
            else
            {
                _historicalDataSource = (HistoricalDataSource)Session["HistoricalData"];
                rbScope.SelectedValue = Convert.ToString((int)_historicalDataSource.profileDTO.IdxTableData);
                custom.Checked = ((_historicalDataSource.profileDTO.TypePeriod == PeriodType.PERIOD_TYPE_CUST) ? true : false);

                dateTimeFromTo.Disabled = !custom.Checked;
                dateTimeFromTo.Visible = custom.Checked;
                UcDateTimeFrom.Enabled = UcDateTimeTo.Enabled = custom.Checked;
                timeIntervals.Enabled = quickSelection.Checked = !custom.Checked;
                UcDateTimeFrom.SetTime(_historicalDataSource.profileDTO.StartPeriod);
                UcDateTimeTo.SetTime(_historicalDataSource.profileDTO.EndPeriod);


                ddlPlantConfiguration.Items.Clear();
                timeIntervals.Items.Clear();

                LoadIntervalList();
                ddlProfile.SelectedValue = _historicalDataSource.profileDTO.Id.ToString();
                // A custom period selects the value "0" in the quick list; any other period
                // selects its own numeric value.
                timeIntervals.SelectedValue = _historicalDataSource.profileDTO.TypePeriod != PeriodType.PERIOD_TYPE_CUST ? Convert.ToString((int)_historicalDataSource.profileDTO.TypePeriod) : "0";
                // A clone, so changes made on this page don't alter the profile held in the
                // session object.
                selectedProfileDTO = (ProfileDTO)_historicalDataSource.profileDTO.Clone();
                UpdatePlantConfig();
                // The saved configuration is selected only if it is still in the freshly loaded
                // list; otherwise the list's default stays.
                if (ddlPlantConfiguration.Items.FindByValue(_historicalDataSource.profileDTO.IDNetConfig.ToString()) != null)
                    ddlPlantConfiguration.SelectedValue = _historicalDataSource.profileDTO.IDNetConfig.ToString();
            }
        }
	#endregion

	#region Methods
        /// <summary>
        /// After DataBind, a DropDownList with no selection reports its first item, so the first
        /// profile becomes the working one. Any failure sends the user to the error page.
        /// </summary>
        private void LoadProfileList()
        {
            try
            {
                profileList = _renvoraDb.GetProfileList(new ProfileFilterDTO(false));
                ViewState["ProfileList"] = profileList;
                ddlProfile.DataSource = profileList;
                ddlProfile.DataTextField = "Name";
                ddlProfile.DataValueField = "ID";
                ddlProfile.DataBind();

                selectedProfileDTO = profileList.GetProfile(new ProfileFilterDTO(Convert.ToInt16(ddlProfile.SelectedValue))); ;
            }
            catch (Exception ex)
            {
                WebHelper.RedirectToErrorPage(ex);
            }
        }

        /// <summary>
        /// Fetches the profile again from the saved list, loads its scope and period into the
        /// controls and reloads the configurations. It calls RenderNetworkList directly, without
        /// the date check in UpdatePlantConfig.
        /// </summary>
        protected void ddlProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedProfileDTO = profileList.GetProfile((new ProfileFilterDTO(Convert.ToInt16(ddlProfile.SelectedValue))));
            string profileIdx = selectedProfileDTO.Id.ToString();
            if (ddlProfile.Items.FindByValue(profileIdx) != null)
            {
                ddlProfile.SelectedValue = profileIdx;
            }
            LoadControlsFromProfile();
            RenderNetworkList();

        }
        /// <summary>
        /// A custom profile shows its stored dates in the pickers; any other profile selects its
        /// quick interval. A failure is logged and sent to the error page.
        /// </summary>
        private void LoadControlsFromProfile()
        {
            try
            {
                rbScope.SelectedValue = ((int)selectedProfileDTO.IdxTableData).ToString();

                if (selectedProfileDTO.TypePeriod == PeriodType.PERIOD_TYPE_CUST)
                {
                    //set custom times
                    RenderCustomDates();
                    SwitchTimeSelection(TimeSelection.Custom);
                }
                else
                {
                    timeIntervals.SelectedValue = ((int)selectedProfileDTO.TypePeriod).ToString();
                    SwitchTimeSelection(TimeSelection.Quick);
                }
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.ERROR, this, "LoadControlsFromProfile()", ex);
                WebHelper.RedirectToErrorPage(ex);
            }
        }

        /// <summary>
        /// In custom mode, an invalid picker value, a start after the end, or a start in the future
        /// shows the error and leaves the configuration list as it was. For example, from 10:00 to
        /// 09:00 is refused.
        /// </summary>
        private void UpdatePlantConfig()
        {
            if (!UseQuickSelection())
            {
                if (!UcDateTimeFrom.Validate ||
                     !UcDateTimeTo.Validate ||
                     UcDateTimeFrom.ControlTime > UcDateTimeTo.ControlTime ||
                     UcDateTimeFrom.ControlTime > DateTime.Now)
                {
                    timeIntervalError.Visible = true;
                    return;
                }
            }

            RenderNetworkList();
        }



        /// <summary>
        /// Queries the configurations for the current window. A DbException is logged and rethrown
        /// as a BusinessException with a localized message.
        /// </summary>
        private void RenderNetworkList()
        {
            DataTable dtConfigs;
            DateTime[] timeSpan = ParIntervalDates;

            try
            {
                dtConfigs = _renvoraDb.GetNetworkConfigurations(timeSpan[0], timeSpan[1]);
            }
            catch (DbException ex)
            {
                Tracer.Trace(TraceLevel.ERROR, this, "GetNetworkConfigurations on RenderNetworkList", ex);
                throw new BusinessException(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1031), ex);
            }
            DataView dv = dtConfigs.DefaultView;
            // Sorting by id and then start time, both descending, and taking distinct rows over
            // the three columns leaves one row per id and period. An id with two periods therefore
            // gives two items with the same value.
            dv.Sort = "IDNetConfig" + " desc," + "NetConfigStartTime" + " desc";
            string[] distColumns = { "IDNetConfig", "NetConfigStartTime", "NetConfigEndTime" };
            this.dtConfigs = dv.ToTable("DistinctTable", true, distColumns);

            if (this.dtConfigs.Rows.Count == 0)
            {
                // No configuration in the window: the list is emptied and Next is hidden, so the
                // wizard can't go on.
                BlockWizard();
            }
            else
            {
                ddlPlantConfiguration.Items.Clear();
                foreach (DataRow row in this.dtConfigs.Rows)
                {
                    string x;
                    // An end time of DateTime.MaxValue gets a bracketed dictionary text; any other
                    // end time is shown after its own label.
                    if (Convert.ToDateTime(row["NetConfigEndTime"]) != DateTime.MaxValue)
                    {
                        x = "   " + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 297) + " " + row["NetConfigEndTime"];
                    }
                    else
                        x = "   " + "(" + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 208) + ") ";

                    ddlPlantConfiguration.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 629) + " " + row["IDNetConfig"] + " -  " + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 10) + " " + row["NetConfigStartTime"] + x, row["IDNetConfig"].ToString()));
                }

                // Restores the previous choice if it is still listed; otherwise the dropdown keeps
                // its first item.
                string sel = GetPlantConfig;
                if (sel != null)
                {
                    ListItem item = ddlPlantConfiguration.Items.FindByValue(sel);                
                    if (item != null)
                        ddlPlantConfiguration.SelectedValue = sel;
                }
                UnblockWizard();
            }
        }
        
        /// <summary>
        /// Called only for custom profiles, so ParIntervalDates returns the profile's stored
        /// StartPeriod and EndPeriod.
        /// </summary>
        private void RenderCustomDates()
        {
            DateTime[] timeSpan =  ParIntervalDates;
            UcDateTimeFrom.SetTime(timeSpan[0]);
            UcDateTimeTo.SetTime(timeSpan[1]);
        }
        
        /// <summary>
        /// Returns the profile's stored period. When there is no profile yet, it returns the widest
        /// range the pickers allow.
        /// </summary>
        private DateTime[] GetIntervalDates()
        {
            DateTime endTime, startTime;

            if (selectedProfileDTO != null)
            {
                endTime = selectedProfileDTO.EndPeriod;
                startTime = selectedProfileDTO.StartPeriod;
            }
            else
            {
                startTime = UcDateTimeFrom.MinValue;
                endTime = UcDateTimeTo.MaxValue;
            }

            return new DateTime[] { startTime, endTime };
        }

        /// <summary>
        /// Reads the profile's TypePeriod, not the radio buttons; the handlers keep the two in
        /// step.
        /// </summary>
        private bool UseQuickSelection()
	    {
		    return selectedProfileDTO.TypePeriod != PeriodType.PERIOD_TYPE_CUST;
	    }

        /// <summary>
        /// Only the Next button is handled; any other toolbar button is ignored.
        /// </summary>
        protected void PageToolbar1_ButtonClick(object sender, ToolbarEventArgs fea)
        {
            if (fea.ToolbarButtonType == ToolbarButtonType.Next)
            {
                lnbNext_Click(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Checks the dates in the same way as UpdatePlantConfig. It then copies the controls into
        /// the profile, so in custom mode ParIntervalDates now returns the picker times.
        /// </summary>
        protected void lnbNext_Click(object sender, EventArgs e)
        {
            if (!UseQuickSelection())
            {
                if (!UcDateTimeFrom.Validate ||
                     !UcDateTimeTo.Validate ||
                     UcDateTimeFrom.ControlTime > UcDateTimeTo.ControlTime ||
                     UcDateTimeFrom.ControlTime > DateTime.Now)
                {
                    timeIntervalError.Visible = true;
                    return;
                }
            }

            SetSettingsPageToProfile();
            DateTime[] calcTimeSpan = CalculateDates();
            // The selected profile's display text is passed as the plant argument.
            string plant = ddlProfile.SelectedItem.Text == "" ? "" : ddlProfile.SelectedItem.Text;


            _historicalDataSource = new HistoricalDataSource(null, null, calcTimeSpan[0], calcTimeSpan[1], plant);

            // add old informative labels
            _historicalDataSource.lbl_ProfileValue = ddlProfile.SelectedItem.Text;
            _historicalDataSource.lbl_ScopeValue = rbScope.SelectedItem.Text;
            _historicalDataSource.lbl_TimeValue = quickSelection.Checked ? quickSelection.Text : custom.Text;
            _historicalDataSource.lbl_PlantCfgValue = ddlPlantConfiguration.SelectedItem.Text;
            _historicalDataSource.lbl_QuickValue = timeIntervals.SelectedItem.Text;
            _historicalDataSource.lbl_FromValue = calcTimeSpan[0].ToShortDateString() + " " + calcTimeSpan[0].ToShortTimeString();
            _historicalDataSource.lbl_ToValue = calcTimeSpan[1].ToShortDateString() + " " + calcTimeSpan[1].ToShortTimeString();
            // save a copy of the profile object
            _historicalDataSource.profileDTO = (ProfileDTO)selectedProfileDTO.Clone();
            
            DataTable dtConfigs;
            DateTime[] timeSpan = ParIntervalDates;

            try
            {
                dtConfigs = _renvoraDb.GetNetworkConfigurations(timeSpan[0], timeSpan[1]);
            }
            catch (DbException ex)
            {
                Tracer.Trace(TraceLevel.ERROR, this, "GetNetworkConfigurations on next_click", ex);
                throw new BusinessException(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1031), ex);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.ERROR, this, ".lbnNext_Click(Object, EventArgs) - Unhandled exception.", ex);
                throw ex;
            }
            DataView dv = dtConfigs.DefaultView;
            // The filter compares the id as a string literal; for example, configuration 3 gives
            // "IDNetConfig = '3'". There is no distinct step here, so every row for that id is
            // kept.
            dv.RowFilter = string.Format("{0} = '{1}'", "IDNetConfig", GetPlantConfig);

            DataTable dtConfigPlant = dv.ToTable();

            _historicalDataSource.dtConfigPlant = dtConfigPlant;
            // Initialize reads this key when the user comes back to this step and restores the
            // choices from it.
            Session["HistoricalData"] = _historicalDataSource;

            Response.Redirect("/Data/HistoricalTable_02.aspx", true);
        }

        /// <summary>
        /// Queries the configurations again for the current window and finds the first row whose id
        /// matches the dropdown. It throws an ApplicationException if no row matches. It returns
        /// the overlap of the window and that configuration's period.
        /// </summary>
        private DateTime[] CalculateDates()
        {
            string idPlantConfig = ddlPlantConfiguration.SelectedValue.ToString();
            DataTable dtConfigs;
            DateTime[] timeSpan = ParIntervalDates;

            try
            {
                dtConfigs = _renvoraDb.GetNetworkConfigurations(timeSpan[0], timeSpan[1]);
            }
            catch (DbException ex)
            {
                Tracer.Trace(TraceLevel.ERROR, this, "GetNetworkConfigurations on CalculateDates", ex);
                throw new BusinessException(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1031), ex);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.ERROR, this, ".CalculateDates() - Unhandled exception.", ex);
                throw ex;
            }

            bool fIdFound = false;
            DateTime netConfStart = UcDateTimeFrom.MinValue;
            DateTime netConfEnd = UcDateTimeTo.MaxValue;
            foreach (DataRow row in dtConfigs.Rows)
            {
                if (row["IDNetConfig"].ToString() == idPlantConfig)
                {
                    fIdFound = true;
                    netConfStart = Convert.ToDateTime(row["NetConfigStartTime"]);
                    netConfEnd = Convert.ToDateTime(row["NetConfigEndTime"]);
                    break;

                }
            }
            if (!fIdFound)
            {
                ApplicationException ex = new ApplicationException("CalculateDates: no IDNetConfig matches with Config selected");
                Tracer.Trace(TraceLevel.ERROR, this, string.Format("CalculateDates() - No {0} matches with selected Config", "IDNetConfig"), ex);
                throw ex;
            }
            // Later start and earlier end of the two ranges. For example, a last-day window from
            // yesterday 12:00 to now, with configuration 5 starting today at 08:00 and ending at
            // MaxValue, gives today 08:00 to now.
            DateTime[] retTimeSpan = { timeSpan[0] < netConfStart ? netConfStart : timeSpan[0],
                                timeSpan[1] < netConfEnd ? timeSpan[1] : netConfEnd
                            };
            return retTimeSpan;

        }

        /// <summary>
        /// Gives the start of a relative window counted back from the current time.
        /// PERIOD_TYPE_CUST and unknown values give DateTime.MinValue.
        /// </summary>
        private DateTime GetTimeSpan(PeriodType periodtype)
        {
            switch (periodtype)
            {
                case PeriodType.PERIOD_TYPE_CUST:
                    return DateTime.MinValue;

                case PeriodType.PERIOD_TYPE_LASTHOUR:
                    return DateTime.Now.AddHours(-1);

                case PeriodType.PERIOD_TYPE_LASTDAY:
                    return DateTime.Now.AddDays(-1);

                case PeriodType.PERIOD_TYPE_LASTWEEK:
                    return DateTime.Now.AddDays(-7);

                case PeriodType.PERIOD_TYPE_LASTMONTH:
                    // AddMonths moves by calendar month and uses the last valid day, so 31 March
                    // goes back to 28 or 29 February.
                    return DateTime.Now.AddMonths(-1);

                default:
                    return DateTime.MinValue;
            }
        }

        /// <summary>
        /// StartPeriod and EndPeriod are copied from the pickers even when quick selection is
        /// active.
        /// </summary>
        protected void SetSettingsPageToProfile()
        {
            selectedProfileDTO.IdxTableData = (HistoricalDataType)Convert.ToInt16(rbScope.SelectedValue);
            selectedProfileDTO.TypePeriod = quickSelection.Checked ? (PeriodType)Convert.ToInt16(timeIntervals.SelectedValue) : PeriodType.PERIOD_TYPE_CUST;

            selectedProfileDTO.StartPeriod = UcDateTimeFrom.ControlTime;
            selectedProfileDTO.EndPeriod = UcDateTimeTo.ControlTime;
            selectedProfileDTO.IDNetConfig = Convert.ToInt16(ddlPlantConfiguration.SelectedValue);
        }

        /// <summary>
        /// Quick mode needs no date check, so the new interval is set on the profile and the
        /// configurations are reloaded.
        /// </summary>
        protected void timeIntervals_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedProfileDTO.TypePeriod = (PeriodType)Convert.ToInt16(timeIntervals.SelectedValue);
            UpdatePlantConfig();
        }

        /// <summary>
        /// Only a valid range is written to the profile; an invalid one shows the error and the
        /// profile keeps its earlier dates.
        /// </summary>
        protected void DatePicker_Change(object sender, EventArgs e)
        {
            if (UcDateTimeFrom.Validate &&
                 UcDateTimeTo.Validate &&
                 UcDateTimeFrom.ControlTime <= UcDateTimeTo.ControlTime &&
                 UcDateTimeFrom.ControlTime <= DateTime.Now)
            {
                selectedProfileDTO.StartPeriod = UcDateTimeFrom.ControlTime;
                selectedProfileDTO.EndPeriod = UcDateTimeTo.ControlTime;

                UpdatePlantConfig();
            }
            else
            {
                timeIntervalError.Visible = true;
            }
        }
        /// <summary>
        /// Switches the enabled inputs, sets TypePeriod to match and reloads the configurations.
        /// The custom branch uses the profile's current StartPeriod and EndPeriod.
        /// </summary>
        protected void rbTimeSelection_CheckedChanged(object sender, EventArgs e)
        {
            if (quickSelection.Checked)
            {
                SwitchTimeSelection(TimeSelection.Quick);
                selectedProfileDTO.TypePeriod = (PeriodType)Convert.ToInt16(timeIntervals.SelectedValue);
            }
            else
            {
                SwitchTimeSelection(TimeSelection.Custom);
                selectedProfileDTO.TypePeriod = PeriodType.PERIOD_TYPE_CUST;                
            }
            UpdatePlantConfig();
        }

        /// <summary>
        /// Keeps the two radio buttons opposite to each other and enables only the active input;
        /// the from/to table is hidden in quick mode.
        /// </summary>
        void SwitchTimeSelection(TimeSelection sel)
        {
            if (sel == TimeSelection.Quick)
            {
                quickSelection.Checked = true;
                custom.Checked = false;
                timeIntervals.Enabled = true;
                dateTimeFromTo.Disabled = true;
                dateTimeFromTo.Visible = false;
                UcDateTimeFrom.Enabled = false;
                UcDateTimeTo.Enabled = false;
                
            }
            else
            {
                quickSelection.Checked = false;
                custom.Checked = true;
                timeIntervals.Enabled = false;
                dateTimeFromTo.Disabled = false;
                dateTimeFromTo.Visible = true;
                UcDateTimeFrom.Enabled = true;
                UcDateTimeTo.Enabled = true;
            }
        }

        /// <summary>
        /// The item values come from HistoricalDataSpan and are later turned into PeriodType with
        /// Convert.ToInt16, so each must parse as a number that names a PeriodType member.
        /// </summary>
        private void LoadIntervalList()
        {
            timeIntervals.Items.Clear();
            timeIntervals.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 178), HistoricalDataSpan.LAST_HOUR));
            timeIntervals.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 179), HistoricalDataSpan.LAST_DAY));
            timeIntervals.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 180), HistoricalDataSpan.LAST_WEEK));
            timeIntervals.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 181), HistoricalDataSpan.LAST_MONTH));
        }
        
        /// <summary>
        /// In quick mode the window ends now; for example, last hour at 14:30 gives 13:30 to 14:30.
        /// Each read recomputes it, so successive queries use slightly later windows. In custom
        /// mode the profile's stored period is returned.
        /// </summary>
        private DateTime[] ParIntervalDates
	    {
            get
            {
                DateTime[] timeSpan = new DateTime[2];
                if (UseQuickSelection())
                {
                    timeSpan[0] = GetTimeSpan(selectedProfileDTO.TypePeriod);
                    timeSpan[1] = DateTime.Now;
                    return timeSpan;
                }
                else
                {
                    return GetIntervalDates();
                }
            }
	    }

        /// <summary>
        /// Returns the profile's configuration id. In quick mode, if that id isn't in the dropdown,
        /// the dropdown's selection is returned instead; in custom mode the id is returned as it
        /// is.
        /// </summary>
        private string GetPlantConfig
        {
            get
            {
                string sel = selectedProfileDTO.IDNetConfig.ToString();
                if (UseQuickSelection() || sel == null)
                {
                    if (ddlPlantConfiguration.Items.FindByValue(sel) == null) 
                        sel = ddlPlantConfiguration.SelectedValue.ToString();
                }
                return sel;
            }
        }

        /// <summary>
        /// Empties the list, hides Next and shows a localized message; UnblockWizard undoes each of
        /// these.
        /// </summary>
        private void BlockWizard()
        {
            ddlPlantConfiguration.Items.Clear();
            ToolBar1.NextVisible = false;
            plantConfigurationError.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 192);
            plantConfigurationError.Visible = true;
        }

        private void UnblockWizard()
        {
            ToolBar1.NextVisible = true;
            plantConfigurationError.Text = string.Empty;
            plantConfigurationError.Visible = false;
        }
    #endregion
        

        /// <summary>
        /// Runs only on the first request; labels keep their text through ViewState on postbacks.
        /// The markup must define at least two scope items.
        /// </summary>
        protected override void SetLabels()
        {
            
            
            lblSuggest.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1021);
            plantConfigurations.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 155);
            profile.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 884);
            scope.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 188);
            timeInterval.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 72);
            dateTimeFrom.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 10);
            dateTimeTo.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 11);
            timeIntervalError.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 209);
            rbScope.Items[0].Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 182);
            rbScope.Items[1].Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 183);
            custom.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 177);
            quickSelection.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 162);
        }


        protected override void SetImages()
        {
        }

        /// <summary>
        /// Adds two breadcrumb levels and a step label ending in " 1".
        /// </summary>
        protected override void SetTitle()
        {
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 859));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 9));
            PageTitle1.AddStep(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1147) + " 1");
        }
    }
}
