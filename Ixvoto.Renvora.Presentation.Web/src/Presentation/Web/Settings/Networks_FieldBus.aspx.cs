/*
 * Shows the field-bus networks grid for editing and saves it from the toolbar. While data
 * acquisition is started, Page_Load shows a message, hides the page toolbar and the master page's
 * toolbar and filter areas, and does not load the grid. Otherwise it loads the site into the grid
 * with level one and level two columns. A save reads the posted values against the grid's
 * networks, stores the site and redirects to a confirmation page, while cancel reloads this page.
 * The filter panel is configured on every request.
 */
namespace Ixvoto.Presentation.Web.Settings 
{
    using System;
    using System.Collections.Generic;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    using Ixvoto.Business.Interfaces;
    using Ixvoto.BusinessObjects;
    using Ixvoto.Dictionary;
    using Ixvoto.Enums;
    using Ixvoto.Presentation.Common;
    using Ixvoto.Presentation.Web.Common;
    using Ixvoto.Presentation.Web.UC;

	public class Networks_FieldBus : WebPage
    {
		protected ToolBar ToolBar1;
		protected NetworkFilter NetworkFilter1;
		protected GeneralMessage GeneralMessage1;
		protected NetworksGrid NetworksGrid1;
		protected SubtabMenuNetworks SubtabMenuNetworks1;
		protected PageTitle PageTitle1;

		/// <summary>
		/// Identifies this page as the Networks business function.
		/// </summary>
		public override int BusinessFunctionId
		{
			get
			{
				return (int)ApplicationFunctionId.Networks;
			}
		}
		/// <summary>
        /// Page_Load method. 
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // With view state off, the grid's data comes from the manager call in LoadNetworksGrid
            // on each request.
            EnableViewState = false;
            // The toolbar handler is attached on every load because event wiring does not carry
            // over between requests.
            ToolBar1.ButtonClick += PageToolbar1_ButtonClick;

            if (BusinessObjects.SupervisorStatus.DataAcquisitionStatus == DataAcquisitionStatus.Started)
            {
                GeneralMessage1.Text = DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], DictionaryType.Label, (int)LabelDictionary.CommonMessages.StopDataAcquisitionToAlarmClassSave);
                ToolBar1.Visible = false;
                // The master page areas are looked up by id and hidden only if they are present.
                Control c = Page.Master.FindControl("WkaToolbarArea");
                if (c != null) c.Visible = false;
                Control d = Page.Master.FindControl("WkaFilterArea");
                if (d != null) d.Visible = false;
            }
            else
            {
                GeneralMessage1.Visible = false;
                ToolBar1.Visible = true;
                LoadNetworksGrid();

            }
            this.SetFilter();
        }




        private void LoadNetworksGrid()
        {

            // Loads the site through the manager and hands its networks to the grid.
            NetworksGridSiteDTO site = NetworksGridManager.Instance.GetSiteDTO(true, (string)Session["UserCultureCode"],false);
            this.NetworksGrid1.Networks = site.Networks;

            // Shows levels one and two and switches on the listed columns, keyed by the ColumnType
            // name.
            this.NetworksGrid1.ShowLevel = VisibleLevel.OneTwo;

            this.NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Icon.ToString()].Visible = true;
            this.NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1Interface.ToString()].Visible = true;
            this.NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1License.ToString()].Visible = true;
            this.NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1Port.ToString()].Visible = true;
            this.NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1DevicesCount.ToString()].Visible = true;

            this.NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Icon.ToString()].Visible = true;
            this.NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2Address.ToString()].Visible = true;
            this.NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2CalculatedName.ToString()].Visible = true;
            this.NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2ProfileSelect.ToString()].Visible = true;


        }
        /// <summary>
        /// Handles the two grid buttons; any other button type passes through without effect.
        /// </summary>
        private void PageToolbar1_ButtonClick(object sender, ToolbarEventArgs ea)
        {
            switch (ea.ToolbarButtonType)
            {
                case ToolbarButtonType.GridSave:
                    IList<NetworksGridNetworkDTO> networks = NetworksGrid1.Networks;
                    // Posted form values are read against the networks that LoadNetworksGrid
                    // placed on the grid earlier in this request, since Page_Load runs before
                    // control events.
                    NetworksGridPostedSiteInfo siteInfo = NetworksGrid.LoadPostedItems(Request, networks, 2);

                    NetworksGridManager.Instance.SaveSite(siteInfo, LogicalDataChange.Networks);
                    // Redirecting after the save keeps a browser refresh from posting the grid
                    // again.
                    Response.Redirect("/Settings/Networks_SavedMessage.aspx");
                    break;
                case ToolbarButtonType.GridCancel:
                    // Cancel drops the posted edits by requesting this page again, which reloads
                    // the stored site.
                    Response.Redirect("/Settings/Networks_FieldBus.aspx");
                    break; 
            }
        }
        /// <summary>
        /// Shows the devices and visual-helper sections, with table headers, table legend and both
        /// element legends turned on, and hides the maintenance section.
        /// </summary>
        protected void SetFilter()
        {
            NetworkFilter1.DevicesSection.Visible = true;
            // The position is 1-based, so 3 points at the third column.
            NetworkFilter1.DevicesSection.ColumnDescriptionPosition1Based = 3;

            NetworkFilter1.MaintenanceSection.Visible = false;

            NetworkFilter1.VisualHelpersSection.Visible = true;
            NetworkFilter1.VisualHelpersSection.ShowTableHeadersChecked = true;
            NetworkFilter1.VisualHelpersSection.ShowTableLegendChecked = true;
            NetworkFilter1.VisualHelpersSection.ShowNetworksElementLegend = true;
            NetworkFilter1.VisualHelpersSection.ShowElementStatusLegend = true;
        }
        protected override void SetLabels()
        {
        }

        /// <summary>
        /// SetImages method.
        /// </summary>
        protected override void SetImages()
        {
        }

        /// <summary>
        /// SetTitle method.
        /// </summary>
        protected override void SetTitle()
        {
            // Adds three title levels in order: settings, the network board title, then networks.
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)this.Session["UserCultureCode"], DictionaryType.Label, (int)LabelDictionary.Generic.Settings));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)this.Session["UserCultureCode"], DictionaryType.Label, (int)LabelDictionary.Generic.NetworkBoardTitleLabel));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)this.Session["UserCultureCode"], DictionaryType.Label, (int)LabelDictionary.Generic.Networks));
        }



    }
}
