/*
 * Shows the third step of the network discovery wizard, where a user reviews the networks found by
 * an earlier scan and chooses which to save. Page_Load reads the scanned site from Session and
 * sends the user back to the discovery start page if it is missing or if data acquisition is
 * stopped. It then binds the site's networks to a two-level grid, picks the visible columns and
 * filter sections, and hooks the toolbar. The toolbar handler reuses the scannedSite field that
 * Page_Load filled during the same request to read the posted grid selection, save it and
 * redirect.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ixvoto.Dictionary;
using Ixvoto.Presentation.Common;
using System.Drawing;
using Ixvoto.Presentation.Web.UC;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.BusinessObjects;
using Ixvoto.Enums;

namespace Ixvoto.Presentation.Web.Settings
{
    /// <summary>
    /// Summary description for Networks_Discover_02.
    /// </summary>
    public class Networks_Discover_02 : WebPage
    {
        protected ToolBar ToolBar1;
        protected Ixvoto.Presentation.Web.UC.NetworkFilter NetworkFilter1;
        protected Ixvoto.Presentation.Web.UC.NetworksGrid NetworksGrid1;
        protected Ixvoto.Presentation.Web.UC.SubtabMenuNetworks SubtabMenuNetworks1;
        /// <summary>
        /// Filled from Session in each Page_Load and read again by the toolbar handler, which
        /// ASP.NET raises after Page_Load on a postback.
        /// </summary>
        private NetworksGridSiteDTO scannedSite;
        protected Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;

        /// <summary>
        /// Gets the business function id of the page
        /// </summary>
        public override int BusinessFunctionId
        {
            get { return (int)BusinessFunctions.Common.DEVICE_NEWS; }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // View state is turned off for this page, so the grid and filter settings below are
            // applied again on every request instead of being restored.
            EnableViewState = false;

            // Response.Redirect with one argument ends the response, so none of the later steps
            // run once acquisition is stopped.
            if (SupervisorStatus.DataAcquisitionStatus == DataAcquisitionStatus.Stop)
            {
                Response.Redirect("/Settings/Networks_Discover.aspx");
            }

            // The scanned site is placed in Session by an earlier step. If it is missing, the user
            // is sent back to the discovery start page.
            this.scannedSite = (NetworksGridSiteDTO)Session["ScannedSite"];
            // The same redirect keeps scannedSite from being dereferenced when the Session entry
            // is absent.
            if (this.scannedSite == null)
            {
                Response.Redirect("/Settings/Networks_Discover.aspx");
            }
            this.NetworksGrid1.Networks = scannedSite.Networks;

            SetGridColumns();
            // The handler is attached on every request, postbacks included, because that is when
            // the toolbar raises the click.
            ToolBar1.ButtonClick += new ButtonClickEventHandler(PageToolbar1_ButtonClick);
            NetworksGrid1.ShowLevel = VisibleLevel.OneTwo;
            // Level2ResourcesCount is hidden after SetGridColumns, so it stays hidden even if the
            // grid's defaults show it.
            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2ResourcesCount.ToString()].Visible = false;
            // Level2Checked is set only on the first request, and postbacks leave it as it is.
            if (!IsPostBack)
            {
                NetworksGrid1.Level2Checked = true;
            }
 
            SetFilter();
        }

        /// <summary>
        /// Turns on a fixed set of columns for each grid level, looked up by the ColumnType name.
        /// Level 1 shows interface, license, port and device count, and level 2 shows select,
        /// address, default name and device state.
        /// </summary>
        private void SetGridColumns()
        {
            this.NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Icon.ToString()].Visible = true;
            this.NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1Interface.ToString()].Visible = true;
            this.NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1License.ToString()].Visible = true;
            this.NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1Port.ToString()].Visible = true;
            this.NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1DevicesCount.ToString()].Visible = true;

            this.NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Icon.ToString()].Visible = true;
            this.NetworksGrid1.Level2.ColumnsDictionary[ColumnType.CommandSelect.ToString()].Visible = true;
            this.NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2Address.ToString()].Visible = true;
            this.NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2DefaultName.ToString()].Visible = true;
            this.NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2DeviceState.ToString()].Visible = true;
        }

        /// <summary>
        /// Hides the devices, resources and maintenance sections of the filter and leaves the
        /// visual helpers section showing, with headers, table legend and both legends checked.
        /// </summary>
        private void SetFilter()
        {
            NetworkFilter1.DevicesSection.Visible = false;
            NetworkFilter1.ResourcesSection.Visible = false;
            NetworkFilter1.MaintenanceSection.Visible = false;
            NetworkFilter1.VisualHelpersSection.Visible = true;

            NetworkFilter1.VisualHelpersSection.Visible = true;
            NetworkFilter1.VisualHelpersSection.ShowTableHeadersChecked = true;
            NetworkFilter1.VisualHelpersSection.ShowTableLegendChecked = true;
            NetworkFilter1.VisualHelpersSection.ShowNetworksElementLegend = true;
            NetworkFilter1.VisualHelpersSection.ShowElementStatusLegend = true;

            
        }

        private void PageToolbar1_ButtonClick(object sender, ToolbarEventArgs ea)
        {
            switch (ea.ToolbarButtonType)
            {
                // Back returns to the previous wizard step, and Cancel returns to the start page
                // without saving.
                case ToolbarButtonType.Back:
                    Response.Redirect("/Settings/Networks_Discover_01.aspx");
                    break;
                case ToolbarButtonType.GridCancel:
                    Response.Redirect("/Settings/Networks_Discover.aspx");
                    break;
                case ToolbarButtonType.GridSave:
                    
                    // Reads the grid selection from the posted form, matched against the networks
                    // of the site stored in Session, and hands the result to the grid manager to
                    // save.
                    var postedData = NetworksGrid.LoadPostedItems(Request, this.scannedSite.Networks, 2);
                    NetworksGridManager.Instance.SaveScannedSite(postedData);

                    Response.Redirect("/Settings/Networks_SavedMessage.aspx");
                    break;
            }
        }

        #region Set Content Labels, Images and Title

        /// <summary>
        /// Sets the labels of the controls on the page.
        /// </summary>
        protected override void SetLabels()
        {
        }

        /// <summary>
        /// Sets the Images of the controls on the page.
        /// </summary>
        protected override void SetImages()
        {
        }

        /// <summary>
        /// Sets the title of the page.
        /// </summary>
        protected override void SetTitle()
        {
            // The title path has three menu levels, and the step label has " 3" added to the
            // localized text.
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], DictionaryProject.COMMON, DictionaryTable.Menu, MenusNamesKeys.MAIN_MENU_SETTINGS));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], DictionaryProject.COMMON, DictionaryTable.Menu, MenusNamesKeys.DISCOVERY));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], DictionaryProject.COMMON, DictionaryTable.Menu, MenusNamesKeys.NETWORKS_DISCOVERY));
            PageTitle1.AddStep(DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], DictionaryProject.COMMON, DictionaryTable.Menu, MenusNamesKeys.DEVICE_DISCOVERY_NEW) + " 3");            
        }
        #endregion Set Content Labels, Images and Title
    }
}
