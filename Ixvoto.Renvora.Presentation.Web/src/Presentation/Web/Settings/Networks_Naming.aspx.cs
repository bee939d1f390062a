/*
 * Lets the user edit names and alarm delays of networks, devices and resources in a three-level
 * grid, and fill device resources from saved templates. When acquisition is running, Page_Load
 * reloads the grid and renders the template drop-down on every request. The toolbar handler then
 * reads the posted grid values and either saves them and redirects, or puts them back into the
 * grid with KeepPostedData so the edits survive the round trip. The apply-template branch reads
 * _selectedTemplate, which only LoadNetworksTemplates assigns from the posted drop-down choice, so
 * it depends on that method having run earlier in the same request.
 */
namespace Ixvoto.Presentation.Web.Settings
{
	using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using Ixvoto.Presentation.Web;
    using Ixvoto.BusinessObjects;
    using Ixvoto.Presentation.Common;
    using Ixvoto.Presentation.Web.Common;
    using Ixvoto.Dictionary;
    using Ixvoto.Presentation.Web.UC;
    using Ixvoto.Business;
    using Ixvoto.Enums;
    using Ixvoto.Renvora.Business;

    /// <summary>
    /// 
    /// </summary>
	public class Networks_Naming : WebPage
	{
        /// <summary>
        /// Holds the template chosen for this request. It stays null when nothing is selected or
        /// the list was not built, and the apply step then shows a no-template message instead.
        /// </summary>
        private NetworksDeviceTemplate _selectedTemplate = null;

        /// <summary>
        /// Serves both as the name of the rendered select element and as the form key its value is
        /// read back from, so the two uses must stay equal.
        /// </summary>
        private const string _litTemplates = "litTemplates";

        protected ToolBar ToolBar1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl TemplateSection;
        protected System.Web.UI.HtmlControls.HtmlGenericControl TemplateTitle;
        protected System.Web.UI.WebControls.Literal litTemplates;
        protected Ixvoto.Presentation.Web.UC.NetworkFilter NetworkFilter1;
        protected Ixvoto.Presentation.Web.UC.GeneralMessage GeneralMessage1;
        protected Ixvoto.Presentation.Web.UC.NetworksGrid NetworksGrid1;
        protected Ixvoto.Presentation.Web.UC.SubtabMenuNetworks SubtabMenuNetworks1;
        protected Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
            this.ToolBar1.ButtonClick += new ButtonClickEventHandler(this.PageToolbar1_ButtonClick);
            // Cleared first so that only a message set later in this request is shown.
            this.GeneralMessage1.Text = "";

			// With acquisition off, neither the grid nor the template list is loaded and the
			// toolbar is hidden, so no save or apply can be started.
			if (SupervisorManager.Instance.GetDataAcquisitionStatus() == DataAcquisitionStatus.Off)
			{
                this.GeneralMessage1.Text = DictionaryFacade.GetDictionaryItem((string)this.Session["UserCultureCode"], (int)DictionaryLabelType.Common, (int)DictionaryKey.Renvora_NoApplySettings);
                this.ToolBar1.Visible = false;
                Control cntFiltro = this.Master.FindControl("WkaToolbarArea");
                if (cntFiltro != null)
                    cntFiltro.Visible = false;
                Control cntToolbar = this.Master.FindControl("WkaFilterArea");
                if (cntToolbar != null)
                    cntToolbar.Visible = false;
			}
			else
			{
                this.ToolBar1.Visible = true;
                this.LoadNetworksGrid();
                this.LoadNetworksTemplates();
			}

            // Viewer managers never see the template section, whatever the acquisition status.
            if (SupervisorManager.Type == ManagerType.Viewer)
            {
                this.TemplateSection.Visible = false;
            }

			SetFilter();
            SetLabels();
		}

        private void LoadNetworksGrid()
        {

            // The grid is rebuilt from a fresh site DTO in the session culture on every call,
            // including the reload after a rejected save.
            NetworksGridSiteDTO siteDTO = Ixvoto.Presentation.Common.NetworksGridManager.Instance.GetSiteDTO(true, (string)this.Session["UserCultureCode"], false);
            this.NetworksGrid1.Networks = siteDTO.Networks;

            //Level1
            this.NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Icon.ToString()].Visible = true;
            // Columns are looked up by the ColumnType name, so each key must match the name under
            // which the grid holds that column.
            this.NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1Interface.ToString()].Visible = true;
            this.NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1License.ToString()].Visible = true;
            this.NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1Port.ToString()].Visible = true;
            this.NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1DevicesCount.ToString()].Visible = true;

            //Level2
            this.NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Icon.ToString()].Visible = true;
            this.NetworksGrid1.Level2.ColumnsDictionary[ColumnType.CommandSelect.ToString()].Visible = true;
            this.NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2Address.ToString()].Visible = true;
            this.NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2LogicalNameEdit.ToString()].Visible = true;
            this.NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2ResourcesCount.ToString()].Visible = true;

            //Level3
            this.NetworksGrid1.Level3.ColumnsDictionary[ColumnType.Icon.ToString()].Visible = true;
            // Data-acquisition managers get the code and physical-name columns; other manager
            // types get the calculated-name and short-name edit columns instead.
            if (DataAcquisitionManager.Type == ManagerType.DataAcquisition)
            {
                this.NetworksGrid1.Level3.ColumnsDictionary[ColumnType.Level3Code.ToString()].Visible = true;
                this.NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2PhysicalName.ToString()].Visible = true;
            }
            else
            {
                // This overrides the CommandSelect visibility set above, so non-acquisition
                // managers get no device selection column; it must stay after that assignment.
                this.NetworksGrid1.Level2.ColumnsDictionary[ColumnType.CommandSelect.ToString()].Visible = false;
                this.NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2CalculatedName.ToString()].Visible = true;
                this.NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2LogicalShortNameEdit.ToString()].Visible = true;
                this.NetworksGrid1.Level3.ColumnsDictionary[ColumnType.Level3LogicalShortNameEdit.ToString()].Visible = true;
            }
            // These three Level3 columns are shown for every manager type.
            this.NetworksGrid1.Level3.ColumnsDictionary[ColumnType.Level3PhysicalName.ToString()].Visible = true;
            this.NetworksGrid1.Level3.ColumnsDictionary[ColumnType.Level3LogicalNameEdit.ToString()].Visible = true;
            this.NetworksGrid1.Level3.ColumnsDictionary[ColumnType.Level3AlarmDelayEdit.ToString()].Visible = true;
        }

        /// <summary>
        /// 
        /// </summary>
        private void PageToolbar1_ButtonClick(object sender, ToolbarEventArgs ea)
        {
            switch (ea.ToolbarButtonType)
            {
                case ToolbarButtonType.GridSave:
                    IList<NetworksGridNetworkDTO> networks = NetworksGrid1.Networks;
                    // Rebuilds the user's edits from the raw form fields, matched against the
                    // networks the grid currently holds.
                    NetworksGridPostedSiteInfo siteInfo = UC.NetworksGrid.LoadPostedItems(Request, networks, 3/*DOC_TYPE.NETWORKS*/);

                    var manager = new GenericSettingsManager();

                    var values = manager.GetDictionary();
                    // The limit defaults to 24 when the generic settings hold no AlarmDelay entry;
                    // a stored value replaces it through Convert.ToInt32.
                    int alarmDelay = 24;
                    if (values.ContainsKey("AlarmDelay"))
                    {
                        alarmDelay = Convert.ToInt32(values["AlarmDelay"]);
                    }
                    // Only a valid set of values is saved. Response.Redirect ends the request, so
                    // nothing after it runs in this branch.
                    if (siteInfo.AlarmDelayIsValid(alarmDelay))
                    {
                        Ixvoto.Presentation.Common.NetworksGridManager.Instance.SaveSite(siteInfo, LogicalDataChange.AnagraphicAndCommands);
                        Response.Redirect("/Settings/Networks_SavedMessage.aspx");
                    }
                    else
                    {
                        GeneralMessage1.Text = DictionaryFacade.GetDictionaryItem((string)this.Session["UserCultureCode"], (int)DictionaryLabelType.Common, (int)DictionaryKey.Renvora_AlarmDelayMustBeIntegerLessThan24Digits2);
                        // Postback to reload a page with modification errors
                        NetworksGrid1.PostedData = siteInfo;
                        // Setting PostedData together with KeepPostedData makes the reloaded grid
                        // show the rejected input instead of the stored values, so the user can
                        // correct it.
                        NetworksGrid1.KeepPostedData = true;
                        LoadNetworksGrid();
                    }
                    break;
                case ToolbarButtonType.GridCancel:
                    // Redirecting to this same page drops every unsaved edit.
                    Response.Redirect("/Settings/Networks_Naming.aspx");
                    break;
                // Nothing is saved here. Selected devices get the template values in the posted
                // data only, and the grid is shown again with them.
                case ToolbarButtonType.GridApplyTemplate:
                    networks = NetworksGrid1.Networks;
                    siteInfo = UC.NetworksGrid.LoadPostedItems(Request, networks, 3/*DOC_TYPE.NETWORKS*/);

                    // Continue with apply template
                    if (_selectedTemplate != null)
                    {
                        foreach (NetworksGridPostedNetworkInfo networkInfo in siteInfo.PostedNetworks)
                        {
                            foreach (NetworksGridPostedDeviceInfo deviceInfo in networkInfo.PostedDevices)
                            {
                                if (deviceInfo.Selected)
                                {
                                    this.ApplyTemplate(deviceInfo, this._selectedTemplate);
                                    // Clearing Selected makes the redisplayed grid show the device
                                    // as unselected once the template has been applied.
                                    deviceInfo.Selected = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        GeneralMessage1.Text = DictionaryFacade.GetDictionaryItem((string)this.Session["UserCultureCode"], (int)DictionaryLabelType.Common, (int)DictionaryKey.networks_notemplateloaded);
                    }

                    // The posted data is kept whether or not a template was loaded, so edits made
                    // before the button was pressed survive.
                    NetworksGrid1.PostedData = siteInfo;
                    NetworksGrid1.KeepPostedData = true;
                    LoadNetworksGrid();
                    break;
                case ToolbarButtonType.GridManageTemplates:
                    Response.Redirect("/Settings/Networks_Templates.aspx");
                    break;
            }			
        }

        /// <summary>
        /// Copies Delay and Name from matching template resources onto one posted device. Digital
        /// and analog sensors are keyed by their position among resources of the same type, and
        /// other resources by their Code. A template resource matches when both key and type are
        /// equal. For resources digital, analog, digital, and other with code X, the keys are "0",
        /// "0", "1" and "X". When several template entries match, the last one wins; resources with
        /// no match keep their posted values.
        /// </summary>
        protected void ApplyTemplate(NetworksGridPostedDeviceInfo deviceInfo, NetworksDeviceTemplate deviceTemplate)
        {
            int digitalSensorCount = 0;
            int analogSensorCount = 0;
            string key;	// It must correspond to the level2code
            foreach (NetworksGridPostedResourceInfo resourceInfo in deviceInfo.PostedResources)
            {
                if (resourceInfo.Type == ResourceType.DigitalSensor)
                {
                    key = digitalSensorCount.ToString();
                    digitalSensorCount++;
                }
                else if (resourceInfo.Type == ResourceType.AnalogSensor)
                {
                    key = analogSensorCount.ToString();
                    analogSensorCount++;
                }
                else
                {
                    key = resourceInfo.Code;
                }
                foreach (NetworksResourceTemplate resourceTemplate in deviceTemplate.Resources)
                {
                    if (key == resourceTemplate.Code && resourceInfo.Type == resourceTemplate.Type)
                    {
                        resourceInfo.Delay = resourceTemplate.Delay;
                        resourceInfo.Name = resourceTemplate.Name;
                    }
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        protected void SetFilter()
        {
            // The devices section is hidden for data-acquisition managers. Otherwise it is shown,
            // with its description taken from the third column, counting from one.
            if (DataAcquisitionManager.Type == ManagerType.DataAcquisition)
            {
                NetworkFilter1.DevicesSection.Visible = false;
            }
            else
            {
                NetworkFilter1.DevicesSection.Visible = true;
                NetworkFilter1.DevicesSection.ColumnDescriptionPosition1Based = 3;
            }
            // These settings apply to every manager type.
            NetworkFilter1.DevicesSection.ChildNodeType = NetworksFilterChildNodeType.Input;
            NetworkFilter1.ResourcesSection.Visible = true;
            NetworkFilter1.MaintenanceSection.Visible = false;

            NetworkFilter1.VisualHelpersSection.Visible = true;
            NetworkFilter1.VisualHelpersSection.ShowTableHeadersChecked = true;
            NetworkFilter1.VisualHelpersSection.ShowTableLegendChecked = true;
            NetworkFilter1.VisualHelpersSection.ShowNetworksElementLegend = true;
            NetworkFilter1.VisualHelpersSection.ShowElementStatusLegend = true;
        }

        /// <summary>
        /// 
        /// </summary>
        protected void LoadNetworksTemplates()
        {
            // The value -1 means no form value was posted, as on the first load. Otherwise the
            // posted option value is the template's position in the list that GetAll returns.
            int selectedIndex = this.Request.Form.Get(_litTemplates) == null ? -1 : int.Parse(this.Request.Form.Get(_litTemplates));
            string templateFolder = this.Server.MapPath("/Templates/");
            // Option values are positions in this list, so its order must be the same on every
            // request for a posted index to pick the same template.
            IList<NetworksDeviceTemplate> networksTemplates = NetworksTemplateManager.GetAll(templateFolder);

            // Build the list
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.AppendFormat(
                "<select name=\"{0}\" id=\"{0}\">",
                _litTemplates);

            // The empty option has the value -1 and is marked selected only when -1 is the posted
            // or default choice; this also resets _selectedTemplate.
            if (selectedIndex == -1)
            {
                stringBuilder.AppendFormat(
                    "<option selected=\"selected\" value=\"{0}\">{1}</option>",
                    -1,
                    string.Empty);
                this._selectedTemplate = null;
            }
            else
            {
                stringBuilder.AppendFormat(
                    "<option value=\"{0}\">{1}</option>",
                    -1,
                    string.Empty);
            }

            // index counts list positions and becomes each option's value, matching how
            // selectedIndex is read back.
            short index = 0;
            foreach (NetworksDeviceTemplate networkTemplate in networksTemplates)
            {
                if (selectedIndex == index)
                {
                    // Only the chosen entry is loaded in full from its XML file under the
                    // Templates folder, which gives the apply step the template's resources.
                    stringBuilder.AppendFormat(
                        "<option selected=\"selected\" value=\"{0}\">{1}</option>",
                        index,
                        HttpUtility.HtmlEncode(networkTemplate.FileName));
                    // Load the whole data of the selected file
                    this._selectedTemplate = NetworksTemplateManager.LoadFromFile(this.Server.MapPath("/Templates/") + networkTemplate.FileName + ".xml");
                }
                else
                {
                    stringBuilder.AppendFormat(
                        "<option value=\"{0}\">{1}</option>",
                        index,
                        HttpUtility.HtmlEncode(networkTemplate.FileName));
                }
                index++;
            }

            stringBuilder.Append("</select></td></tr>");
            this.litTemplates.Text = stringBuilder.ToString();
        }

		#region WebPage region

        protected override void SetLabels()
        {
            this.TemplateTitle.InnerText = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)DictionaryLabelType.Common, 1255);
        }

		/// <summary>
		/// 
		/// </summary>
		protected override void SetImages()
		{

		}

		/// <summary>
		/// 
		/// </summary>
		protected override void SetTitle()
		{
            // Builds a three-level breadcrumb, with every level localized from the session
            // culture.
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)this.Session["UserCultureCode"], (int)DictionaryLabelType.Common, (int)DictionaryKey.Common_Settings));
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)this.Session["UserCultureCode"], (int)DictionaryLabelType.Common, (int)DictionaryKey.Common_Networks));
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)this.Session["UserCultureCode"], (int)DictionaryLabelType.Common, (int)DictionaryKey.Common_NamingHierarchies));
        }

		#endregion
    }
}
