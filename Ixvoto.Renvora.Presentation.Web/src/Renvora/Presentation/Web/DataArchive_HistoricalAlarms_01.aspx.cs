/*
 * First step of a historical alarms wizard: the user picks a time interval and one restored
 * network configuration, then Next stores the choice in session and redirects to step two. On
 * first load the configuration list is filled from the database, and settings already in session
 * are used to refill the dates and selection when the user comes back. LoadNetConfig loads the
 * restored configurations into _networkConfigs. LoadNetworkConfigsList removes duplicates, keeps a
 * copy in ViewState for later postbacks and builds the list items; an empty result locks the
 * wizard. GoToNextStep is virtual, so a derived page can send the same checked values elsewhere.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ixvoto.Renvora.Presentation.Web.Common;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common;
using Ixvoto.Dictionary;
using Ixvoto.Presentation.Web;
using Ixvoto.Trace;

namespace Ixvoto.Renvora.Presentation.Web
{
	public class DataArchive_HistoricalAlarms_01 : Ixvoto.Presentation.Web.Common.WebPage
	{
        protected ToolBar ToolBar1;
        protected Ixvoto.Renvora.Presentation.Web.UC.SubtabMenuDataArchive SubtabMenuDataArchive1;
        protected Label timeInterval;
        protected HtmlTable dateTimeFromTo;
        protected Label dateTimeFrom;
        protected UC_DateTimePicker UcDateTimeFrom;
        protected Label dateTimeTo;
        protected UC_DateTimePicker UcDateTimeTo;
        protected Label timeIntervalError;
        protected Label plantConfigurations;
        protected DropDownList lstNetworkCfg;
        protected Label plantConfigurationError;
        protected Label lblSuggest;
        protected Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;

        /// <summary>
        /// Per-request field that stays null until LoadNetConfig succeeds. It is not kept across
        /// postbacks, which is why a copy is kept in ViewState.
        /// </summary>
        private DataTable _networkConfigs = null;

		/// <summary>
		/// Subtab visibility and the toolbar handler are set on every request. The interval error
		/// is hidden on each request, so it shows only when validation fails in the current one.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
            // handler for toolbar
            SubtabMenuDataArchive1.AlarmsTabVisible = base.SessionHelper.FlashAlarmsRestoredForArchive;
            SubtabMenuDataArchive1.DataTabVisible = base.SessionHelper.HistoricalDataRestoredForArchive;
            ToolBar1.ButtonClick += new ButtonClickEventHandler(PageToolbar1_ButtonClick);
            timeIntervalError.Visible = false;

			if (!IsPostBack)
			{
				SetLabels();
				SetImages();

                // check session object and popuate form controls
                if (Session["ArchiveHistoricalAlarmsSettings"] != null)
                {
                    // returning to this page, preset the settings
                    AlarmHistorySettings settings = (AlarmHistorySettings)Session["ArchiveHistoricalAlarmsSettings"];

                    this.UcDateTimeFrom.SetTime(settings.DateFrom);
                    this.UcDateTimeTo.SetTime(settings.DateTo);
                    LoadNetConfig();
                    LoadNetworkConfigsList();
                    // The saved configuration is selected again only if it is still in the list.
                    // Otherwise the list keeps its default selection.
                    if (lstNetworkCfg.Items.FindByValue(settings.NetworkConfig) != null)
                        lstNetworkCfg.SelectedValue = settings.NetworkConfig;
                }
                else
                {
                    LoadNetConfig();
                    LoadNetworkConfigsList();
                }
			}
		}

        /// <summary>
        /// Only the Next button is handled; other toolbar buttons are ignored.
        /// </summary>
        private void PageToolbar1_ButtonClick(object sender, ToolbarEventArgs ea)
        {
            // continue
            if (ea.ToolbarButtonType == ToolbarButtonType.Next)
            {
                NextPage_Click(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Uses the same interval rule as NextPage_Click. Both pickers must validate, From must not
        /// be after To, and From must not be in the future; To may be. For example, From today
        /// 10:00 with To yesterday shows the error and leaves the list unchanged.
        /// </summary>
        private void UpdateNetConfig()
        {
            //Validate the date values.
            if (!UcDateTimeFrom.Validate || !UcDateTimeTo.Validate ||
                UcDateTimeFrom.ControlTime > UcDateTimeTo.ControlTime ||
                UcDateTimeFrom.ControlTime > DateTime.Now)
            {
                timeIntervalError.Visible = true;
                return;
            }

            LoadNetConfig();
            LoadNetworkConfigsList();
        }

        /// <summary>
        /// Empties the list, so SelectedIndex becomes -1 and NextPage_Click cannot proceed until
        /// the list is reloaded.
        /// </summary>
        private void LockWizard()
        {
            lstNetworkCfg.Items.Clear();

            plantConfigurationError.Text = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 192);
            plantConfigurationError.Visible = true;
        }

        private void UnlockWizard()
        {
            plantConfigurationError.Text = string.Empty;
            plantConfigurationError.Visible = false;
        }

        /// <summary>
        /// A DbException is traced as Fatal and wrapped in a BusinessException with a localized
        /// message. Any other exception is traced and thrown again. In both cases _networkConfigs
        /// is not assigned.
        /// </summary>
        private void LoadNetConfig()
        {
            //Load the restored network configs
            RenvoraDb db = new RenvoraDb();

            try
            {
                _networkConfigs = db.GetAllRestoredNetworkConfigurations();

            }
            catch (DbException dbEx)
            {
                Tracer.Trace(TraceLevel.Fatal,this, "GetNetworkConfigurations on LoadNetConfig", dbEx);
                throw new BusinessException(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 1031), dbEx);
            }
            catch(Exception ex)
            {
                Tracer.Trace(TraceLevel.Fatal,this, ".LoadNetConfig(DateTime, DateTime) - Unhandled exception.", ex);
                throw ex;
            }
        }

        protected void LoadNetworkConfigsList()
        {
            // Clear the list box
            lstNetworkCfg.Items.Clear();

            // Without loaded data the list stays empty. The wizard is not locked and ViewState is
            // not updated.
            if(_networkConfigs == null)
            {
                return;
            }
            // The sorted view is copied with ToTable and distinct set to true, keeping only the
            // id, start and end columns. Rows equal in all three collapse to one, while the same
            // id with different times stays as separate items. The copy goes to ViewState because
            // NextPage_Click runs on a later postback, when _networkConfigs is null again.
            DataView dv = _networkConfigs.DefaultView;
            // Sorts highest id first, then latest start first. For example, ids 3, 7, 5 are listed
            // as 7, 5, 3.
            dv.Sort = "IDNetConfig" + " desc," + "NetConfigStartTime" + " desc";

            //Remove duplicate lines
            DataTable dtDistinctNetworkConfig = dv.ToTable("DistinctTable", true,
                                                                "IDNetConfig", "NetConfigStartTime", "NetConfigEndTime");

            //        ***This is an important step: Load the Distinct Network Configurations
            //Save the distinct table to the viewstate to make it available to the page events
            ViewState.Add("ArchiveHistoricalAlarmsNetworkConfig", dtDistinctNetworkConfig);

            //Verify if there is something in the table, else the user cannot use the form anymore
            if (dtDistinctNetworkConfig.Rows.Count == 0)
            {
                // The empty table has already been saved to ViewState when the wizard is locked
                // here.
                LockWizard();
                return;
            }

            // Populate the list box
            foreach (DataRow dr in dtDistinctNetworkConfig.Rows)
            {
                string endTime;

                // An end time equal to DateTime.MaxValue is shown with dictionary text instead of
                // a date and time.
                if (Convert.ToDateTime(dr["NetConfigEndTime"]) == DateTime.MaxValue)
                {
                    endTime = " " + DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Generic, 11) + " " + DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 151) +
                             " (" + DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Generic, 208) + ")";

                }
                else
                {
                    endTime = " " + DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Generic, 11) +
                                " " + ((DateTime)dr["NetConfigEndTime"]).ToShortDateString() +
                                " " + ((DateTime)dr["NetConfigEndTime"]).ToShortTimeString();

                }
                // Item text is a dictionary word, the id, " - ", the start date and time, then the
                // end part. The item value is just the id string. Example: id 7 with a MaxValue
                // end gives text "<word> 7 - <start date> <start time> <end text>" and value "7".
                lstNetworkCfg.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 629) + " " +
                    dr["IDNetConfig"].ToString() + " - " +
                    ((DateTime)dr["NetConfigStartTime"]).ToShortDateString() + " " +
                    ((DateTime)dr["NetConfigStartTime"]).ToShortTimeString() + endTime
                    , dr["IDNetConfig"].ToString()));
            }
            // Called after a successful load so that an error left by an earlier LockWizard is
            // cleared.
            UnlockWizard();
        }

        /// <summary>
        /// Called only on first load. The texts set here persist across postbacks through view
        /// state.
        /// </summary>
        protected override void SetLabels()
        {
            lblSuggest.Text = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 1021);

            timeInterval.Text = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Generic, 72);
            dateTimeFrom.Text = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Generic, 10);
            dateTimeTo.Text = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Generic, 11);
            plantConfigurations.Text = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 155);
            timeIntervalError.Text = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Generic, 209);
        }

        protected override void SetImages()
        {}

        /// <summary>
        /// With no selection, the wizard is locked, which also empties the list, and the method
        /// stops before any date check.
        /// </summary>
        public void NextPage_Click(Object sender, EventArgs e)
        {
            if (lstNetworkCfg.SelectedIndex < 0)
            {
                LockWizard();
                return;
            }
            string netConfiguration = lstNetworkCfg.Items[lstNetworkCfg.SelectedIndex].Value;
            DateTime from;
            DateTime to;

            //Validate the fields.
            if (!UcDateTimeFrom.Validate || !UcDateTimeTo.Validate
                || UcDateTimeFrom.ControlTime > UcDateTimeTo.ControlTime
                || UcDateTimeFrom.ControlTime > DateTime.Now)
            {
                timeIntervalError.Visible = true;
                return;
            }

            //Normalize the form fields to avoid inconsistencies.
            timeIntervalError.Visible = false;

            //Process the date and time
            from = UcDateTimeFrom.ControlTime;
            to = UcDateTimeTo.ControlTime;

            // For a specific configuration, the DefaultView of the ViewState table is filtered to
            // that id. The value is joined into the filter text, so it is expected to be a numeric
            // id as built by LoadNetworkConfigsList.
            if (netConfiguration != "ALL_VALUE")
            {
                DataTable dtNetworkConfig = (DataTable)ViewState["ArchiveHistoricalAlarmsNetworkConfig"];

                //Generate an especifical interval for the selected network config
                dtNetworkConfig.DefaultView.RowFilter = "IDNetConfig" + "=" + netConfiguration;
            }
            GoToNextStep(netConfiguration, from, to);
        }

        /// <summary>
        /// Hands the checked choices on to step two; the archived data wizard, which shares this
        /// step, hands them on to its own.
        /// </summary>
        protected virtual void GoToNextStep(string netConfiguration, DateTime from, DateTime to)
        {
            //Everything is OK: save the chosen dates to the next page level.
            AlarmHistorySettings settings = new AlarmHistorySettings
                (false, "ALL", netConfiguration, from, to);
            // Stored under the same session key that Page_Load reads to refill this step on
            // return. Response.Redirect with true ends the current response, so nothing after it
            // runs.
            Session["ArchiveHistoricalAlarmsSettings"] = settings;

            // Redirect to the next page
            Response.Redirect("/Data/DataArchive_HistoricalAlarms_02.aspx", true);
        }

        /// <summary>
        /// The third entry is a step label with " 1" appended, marking this page as the first step.
        /// </summary>
        protected override void SetTitle()
        {
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 57));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 1065));
            PageTitle1.AddStep(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 1147) + " 1");
        }
	}
}
