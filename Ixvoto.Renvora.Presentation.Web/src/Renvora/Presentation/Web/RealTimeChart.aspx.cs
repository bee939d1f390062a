using System;
using System.Configuration;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Renvora.Presentation.Common;
using Ixvoto.Renvora.Presentation.Web.Common;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Dictionary;
using Ixvoto.Trace;
using Ixvoto.Business;

namespace Ixvoto.Renvora.Presentation.Web
{
	/// <summary>
	/// Chart page for a chosen measurement profile. The page reloads itself through a meta refresh
	/// tag, and every load rebuilds the chart from the latest real-time values.
	/// </summary>
	public class RealTimeChart : WebPage
	{
		private RenvoraDb _renvoraDb;
		private ProfileListDTO _profileList;
		private ProfileDTO _selectedProfileDTO = null;

        protected System.Web.UI.WebControls.Label lblProfile;
        protected System.Web.UI.WebControls.DropDownList ddlProfile;
        protected System.Web.UI.WebControls.Label lblLegenda;
        protected UC_PlantView PlantView1;
        protected System.Web.UI.WebControls.Panel pnlRealTimeChart;
        protected Ixvoto.Renvora.Presentation.Web.UC.Chart chart;
        protected Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;

		#region Page_Load

        /// <summary>
        /// Executed on each page load
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event Args</param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
            //Sets the value to the Session["DataAcquisitionStatus"]
            base.DataAcquisitionStatusHelper.ManageRenvoraStatus(true);
            
            // Set the Refresh tag in the main page
            SetMetaRefreshAttribute();

			// A new RenvoraDb is created on every request, postbacks included, because RefreshData
			// below uses it on every load.
			this._renvoraDb = new RenvoraDb();

			// Executed only at the first time the page is loaded.
			// Postbacks do not execute it.
            if (!this.IsPostBack)
            {
                this.SetLabels();
                this.LoadProfileList();

                // Fill the datatable with the devices and their associated resources
                try
                {
                    //Gets the plant view structured datatable
                    DataTable plantConfiguration = this._renvoraDb.GetNetworkConfigurations(DateTime.Now, DateTime.Now);
                    // DefaultView.ToTable() stores a separate table in Session, so later changes
                    // to plantConfiguration do not reach the session copy.
                    Session[RenvoraSessionKeys.PlantConfigurationResources] = plantConfiguration.DefaultView.ToTable();
                }
                catch (DbException dbEx) //RENVORA exceptions
                {
                    Tracer.Trace(TraceLevel.Error, this, "GetNetworkConfigurations on Page_Load", dbEx);
                    // The trace keeps the original DbException. The page gets a localized
                    // BusinessException that wraps it as the inner exception.
                    throw new BusinessException(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryProject.RENVORA, DictionaryTable.Message, RenvoraMessageKeys.RENVORA_DBERROR), dbEx);
                }

                //Tags & Alarms
                try
                {
                    // alarmsDataTable is not read after this. The call matters only because it can
                    // throw ServiceProxyException, which sends the user to the error page.
                    DataTable alarmsDataTable = Utilities.BuildWebRealTimeAlarmDataTable(RealTimeManager.Instance.GetRealTimeValues());

                    // The chart cache timer is started only on the first load, and only when
                    // reading the real-time values did not throw.
                    DataAcquisitionManager.Instance.StartStopTimerChartCachedValues(true);
                }
                catch (ServiceProxyException wsEx)
                {
                    ApplicationException ex = new ApplicationException(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryProject.RENVORA, DictionaryTable.Constants, RenvoraConstantWordKeys.NO_ALARMS));
                    Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, wsEx);
                    WebHelper.RedirectToErrorPage(ex);
                }
            }
            else
            {
                // Recupera la lista de perfiles guardada en ViewState
                _profileList = (ProfileListDTO)ViewState["ProfileList"];

                // On a postback the profile list comes from ViewState, not the database. If the
                // dropdown value is not in that list, _selectedProfileDTO ends up as whatever
                // GetProfile returns for a miss, and RefreshData then reads its Resources.
                _selectedProfileDTO = _profileList.GetProfile(new ProfileFilterDTO(Convert.ToInt16(ddlProfile.SelectedValue)));
            }

            // SaveCookie has to run after the dropdown has a selection, whether it came from the
            // cookie on first load or from the posted value, so the cookie stores what the chart
            // shows.
            SaveCookie();
            
            // Runs on every load, including each automatic meta refresh, so the chart always shows
            // the latest N values.
            RefreshData();
        }
		#endregion Page_Load

        /// <summary>
        /// Generates the Automatic Refresh of the page
        /// </summary>
        private void SetMetaRefreshAttribute()
        {
            // WebControl
            HtmlMeta tag = new HtmlMeta();

            // With HttpEquiv set to Refresh, the browser reloads the page after Content seconds. A
            // reload is a GET, so it is not a postback and the first-load branch runs again.
            tag.HttpEquiv = "Refresh";

            // When the RealTimeChartRefreshTime app setting is missing, the page reloads every 120
            // seconds. The setting's value is written into Content as it stands.
            if (ConfigurationManager.AppSettings["RealTimeChartRefreshTime"] == null)

                tag.Content = "120";
            else

                tag.Content = ConfigurationManager.AppSettings["RealTimeChartRefreshTime"].ToString();

            // Insert tag
            System.Web.UI.HtmlControls.HtmlHead head = Page.Header;

            // This requires the page to have a runat="server" head; otherwise Page.Header is null.
            head.Controls.Add(tag);
        }
		

		#region Set Content Labels, Images and Title
		/// <summary>
		/// Sets all the labels displayed in the page.
		/// </summary>
		protected override void SetLabels()
		{
			// Common
			this.lblProfile.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryProject.COMMON, DictionaryTable.Words, WordKeys.MEASURES_SHORT);
            this.lblLegenda.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryProject.COMMON, DictionaryTable.Words, WordKeys.SHOWVALUESINPLANTPROFILE);
		}

		/// <summary>
		/// Sets all the Images displayed in the page.
		/// </summary>
		protected override void SetImages()
		{
		}	
		
		/// <summary>
		/// Sets the page title in the PageTitle User Control.
		/// </summary>
		protected override void SetTitle()
		{
			this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryProject.RENVORA, DictionaryTable.Menu, RenvoraMenuKeys.SECURITY_SERVICE_MONITORING));
			this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryProject.RENVORA, DictionaryTable.Menu, RenvoraMenuKeys.REAL_TIME_CHARTS));
		}
		#endregion Set Content Labels, Images and Title

		#region Cookies

		/// <summary>
		/// Actualiza los controles con la última configuración guardada en la cookie por si el usuario
		/// es conocido
		/// </summary>
		private void ReadCookie()
		{
			// Picks the profile saved in the cookie, but only if it is still one of the dropdown
			// items. Otherwise the default first item stays selected.
			HttpCookie cookie = Request.Cookies[CookieConstants.RealTimeDataSettings.Name];
			if(cookie != null)
			{
				if(cookie.Values[CookieConstants.RealTimeDataSettings.Keys.FltSelection] != null)
				{
					string savedProfile = cookie.Values[CookieConstants.RealTimeDataSettings.Keys.FltSelection].ToString();
					if(ddlProfile.Items.FindByValue(savedProfile) != null)
					{
						ddlProfile.SelectedValue = savedProfile;
					}
				}
			}
		}

		/// <summary>
		/// Guarda la configuración actual en la cookie
        /// Records the current configuration of the page in a cookie
		/// </summary>
		private void SaveCookie()
		{
			// The incoming cookie is reused so that any other keys it holds are kept when it is
			// written back.
			HttpCookie cookie = (Request.Cookies[CookieConstants.RealTimeDataSettings.Name] != null) ?
				Request.Cookies[CookieConstants.RealTimeDataSettings.Name] :
				new HttpCookie(CookieConstants.RealTimeDataSettings.Name);

			if(cookie.Values[CookieConstants.RealTimeDataSettings.Keys.FltSelection] != null)
			{
				cookie.Values[CookieConstants.RealTimeDataSettings.Keys.FltSelection] = ddlProfile.SelectedValue;
			}
			else
			{
				cookie.Values.Add(CookieConstants.RealTimeDataSettings.Keys.FltSelection, ddlProfile.SelectedValue);
			}
			
			// Each save pushes the expiry 14 days ahead, so the cookie lasts as long as the page
			// is used at least once every 14 days.
			cookie.Expires = DateTime.Now.AddDays(14);

			Response.Cookies.Add(cookie);
		}

		#endregion Cookies

		/// <summary>
		/// Loads the Plant Profile DropDownList
		/// </summary>
		private void LoadProfileList()
		{
			try
			{
				// It is assumed the ProfileFilterDTO flags choose which profiles are listed, but
				// the code only shows two fixed boolean values being passed.
				this._profileList = this._renvoraDb.GetProfileList(new ProfileFilterDTO(true, false));
				
				// Supervisor returns a empty ProfileListDTO when there are no records.
				// RENVORA requires to have this table filled with records.
				if(this._profileList.ProfilesList.Count == 0)
				{
					ApplicationException appEx = new ApplicationException(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryProject.RENVORA, DictionaryTable.Message, RenvoraMessageKeys.RENVORA_PROFILE_REQUIRED));
                    // With no profiles the user is redirected to the message page, because the
                    // dropdown binding and the ID lookup below need at least one profile.
                    this.WebHelper.RedirectToMessagePage(appEx);
				}
            
				// Guarda la lista de perfiles en ViewState
				this.ViewState["ProfileList"] = this._profileList;

				this.ddlProfile.DataSource = this._profileList;
				this.ddlProfile.DataTextField = "Name";
				this.ddlProfile.DataValueField = "ID";
				this.ddlProfile.DataBind();

				// The cookie must be read after DataBind, because FindByValue only finds items
				// that already exist.
				ReadCookie();

				// Se selecciona el perfil y se actualiza
				_selectedProfileDTO = _profileList.GetProfile(new ProfileFilterDTO(Convert.ToInt16(ddlProfile.SelectedValue)));
			}
			catch (Exception ex)
			{
				// Any failure while loading, including a non-numeric or out-of-range ID in
				// Convert.ToInt16, sends the user to the error page.
				WebHelper.RedirectToErrorPage(ex);
			}
		}

		/// <summary>
		/// Refreshes the VS graph and table.
		/// </summary>
		private void RefreshData()
		{
			// RealTimeManager supplies the latest buffered values. GetRealTimeDataValues splits
			// them into spot values and analog segments for the profile's resources.
			Queue results = RealTimeManager.Instance.GetLastNResValues();

			// Fill the datatable with the spot tags and analog tag segments for the tag name and their valid segments
			DataTable spotTagsDataTable;
			DataTable analogTagSegmentsDataTable;
            // This needs _selectedProfileDTO to be set, either by LoadProfileList or by the
            // postback branch.
            this._renvoraDb.GetRealTimeDataValues(results, _selectedProfileDTO.Resources, out spotTagsDataTable, out analogTagSegmentsDataTable);

			// The source is stored in Session with only the profile set, so other controls on the
			// page can read the current profile.
			HistoricalDataSource tagSegmentAndSpotValuesDataSource = new HistoricalDataSource(null,
				null,
				DateTime.Now, DateTime.Now,
				"");
			tagSegmentAndSpotValuesDataSource.profileDTO = _selectedProfileDTO;

			this.Session[RenvoraSessionKeys.HistoricalData] = tagSegmentAndSpotValuesDataSource;
			
			// Both ends of the time range are DateTime.Now, so the chart is built from the values
			// as they are at this moment.
			this.chart.SetEntryValues(this._selectedProfileDTO, spotTagsDataTable, analogTagSegmentsDataTable, true, DateTime.Now, DateTime.Now);
		}

        protected void PlantView1_Unload(object sender, EventArgs e)
        {
            // The session entry set in RefreshData is removed when PlantView1 unloads.
            this.Session.Remove(RenvoraSessionKeys.HistoricalData);
        }
	}
}
