/*
 * Shows a site's devices with command, status and value columns, but only while data acquisition
 * is running; otherwise it shows a message and hides the toolbar and the master page's toolbar and
 * filter areas. The grid is limited to the first network and its first 51 devices, fetched at most
 * once per request into _siteDTO. On a postback Page_Load only flags the grid to keep posted data.
 * The grid is rebound when the ExecuteCommand toolbar button fires, so posted selections and
 * values are applied again.
 */
using System;
using System.Web.UI;
using Ixvoto.Dictionary;
using Ixvoto.BusinessObjects;
using Ixvoto.Enums;
using Ixvoto.Presentation.Web.UC;
using Ixvoto.Presentation.Common;
using Ixvoto.Renvora.Service.Common;
using Ixvoto.Presentation.Web.Common;

namespace Ixvoto.Presentation.Web
{
    /// <summary>
    /// Site manager web page
    /// </summary>
	public partial class SiteManager : WebPage
	{
        protected string _waitingText;

        private NetworksGridSiteDTO _siteDTO = null;
        private int _postedCommandId;

        /// <summary>
        /// Page id
        /// </summary>
        public override int BusinessFunctionId
        {
            get
            {
                return 1;
            }
        }


        /// <summary>
        /// Page load
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event args</param>
        protected void Page_Load(Object sender, EventArgs e)
        {
            // When acquisition is not in the Run state, no grid is bound and no filter is set.
            if (SupervisorStatus.DataAcquisitionStatus != DataAcquisitionStatus.Run)
            {
                GeneralMessage1.Text = DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], 1, 432);

                ToolBar1.Visible = false;
                //NOTE: + + + The following code is required beacuse DataTablePanel.ascx has a panel with  CssClass="OpenPanel_2 fl" 
                Control toolbarArea = Master.FindControl("WkaToolbarArea");
                // FindControl returns null if the master page has no such control, hence the
                // checks.
                if (toolbarArea != null) { toolbarArea.Visible = false; }
                Control filterArea = Master.FindControl("WkaFilterArea");
                if (filterArea != null) { filterArea.Visible = false; }
            }
            else
            {
                if (!IsPostBack)
                {
                    LoadNetworksGrid();
                }
                else
                {
                    // Page_Load runs before postback events, so this flag is already set when
                    // PageToolbar1_ButtonClick calls LoadNetworksGrid and makes it apply the
                    // posted items.
                    NetworksGrid1.KeepPostedData = true;
                }

                EnableViewState = false;
                SetFilter();
            }
        }

        /// <summary>
        /// Load grid data
        /// </summary>
        private void LoadNetworksGrid()
        {
            // The site data is fetched at most once per page instance; later calls reuse it.
            if (_siteDTO == null) GetSiteDTO();
            NetworksGrid1.Networks = _siteDTO.Networks;

            // Posted items are matched against the already trimmed network list, at level depth 2.
            if (NetworksGrid1.KeepPostedData) NetworksGrid1.PostedData = NetworksGrid.LoadPostedItems(Request, _siteDTO.Networks, 2);

            NetworksGrid1.ShowLevel = VisibleLevel.OneTwo;

            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Icon.ToString()].Visible = true;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1Interface.ToString()].Visible = true;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1License.ToString()].Visible = true;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1Port.ToString()].Visible = true;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1Profile.ToString()].Visible = true;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1Protocol.ToString()].Visible = true;

            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.CommandSelect.ToString()].Visible = true;
            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Icon.ToString()].Visible = true;
            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2CalculatedName.ToString()].Visible = true;            
            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2DigitalStatus.ToString()].Visible = true;
            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2DigitalStatus.ToString()].Width = 200;
            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2AnalogValue.ToString()].Visible = true;
            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2ParameterEdit.ToString()].Visible = true;
            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2CommandResult.ToString()].Visible = true;
            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2CommandResult.ToString()].Width = 150;
        }

        private void GetSiteDTO()
        {
            // Unlike RVD01 the first flag is true here, and the culture comes from
            // SessionHelper.CultureCode.
            _siteDTO = NetworksGridManager.Instance.GetSiteDTO(true, SessionHelper.CultureCode, false);
            int i = _siteDTO.Networks.Count - 1;
            // Removes networks from the end down to index 1, leaving only the first: with 3
            // networks, indexes 2 and 1 go. An empty list gives i = -1 and nothing runs.
            for (; i > 0; i--) { _siteDTO.Networks.RemoveAt(i); }
            // Guards against an empty list or a null first entry before touching its devices.
            if (_siteDTO.Networks.Count > 0 && _siteDTO.Networks[0] != null)
            {
                i = _siteDTO.Networks[0].Devices.Count - 1;
                // Removes devices above index 50, so at most 51 remain: with 60 devices, indexes
                // 59 down to 51 are removed.
                for (; i > 50; i--) { _siteDTO.Networks[0].Devices.RemoveAt(i); }
            }
        }        

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            ToolBar1.ButtonClick += new ButtonClickEventHandler(PageToolbar1_ButtonClick);
        }

        /// <summary>
        /// Set filter
        /// </summary>
        protected void SetFilter()
        {
            NetworkFilter1.AutorefreshSection.Visible = true;
            NetworkFilter1.DevicesSection.Visible = true;
            // The description column is set to position 3, counted from 1.
            NetworkFilter1.DevicesSection.ColumnDescriptionPosition1Based = 3;
            NetworkFilter1.CustomizeDevicesSection.Visible = true;
            NetworkFilter1.ResourcesSection.Visible = false;
            NetworkFilter1.MaintenanceSection.Visible = false;
            NetworkFilter1.AlarmsSection.Visible = false;
            NetworkFilter1.AlarmsSection.SleepingChecked = false;
            NetworkFilter1.VisualHelpersSection.Visible = true;
            NetworkFilter1.VisualHelpersSection.ShowTableHeadersChecked = true;
            NetworkFilter1.VisualHelpersSection.ShowElementStatusLegend = true;
            NetworkFilter1.VisualHelpersSection.ShowControllingStatusLegend = true;
            NetworkFilter1.CommandsSection.Visible = true;
        }

        protected void Page_PreRender(Object s, EventArgs e)
        {
        }

        protected void PageToolbar1_ButtonClick(Object sender, ToolbarEventArgs fea)
        {
            // Only ExecuteCommand is handled; it rebinds the grid, which on a postback also
            // reloads the posted data.
            switch (fea.ToolbarButtonType)
            {
                case ToolbarButtonType.ExecuteCommand:
                
                    LoadNetworksGrid();
                    break;
            }
        }

        protected override void SetLabels()
        {
        }

        protected override void SetImages()
        {
        }

        protected override void SetTitle()
        {
            PageTitle1.AddLevel(Translate(71));
            PageTitle1.AddLevel(Translate(1508));
        }
	}
}
