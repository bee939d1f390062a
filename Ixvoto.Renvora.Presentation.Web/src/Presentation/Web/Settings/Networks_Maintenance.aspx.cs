/*
 * Shows a networks grid for editing, or a read-only notice while data acquisition is running.
 * Page_Load attaches the toolbar handler and checks the acquisition status: when it is operating,
 * the page shows a message and hides every toolbar; otherwise it shows the toolbar and fills the
 * grid through LoadNetworksGrid. SetFilter runs in both cases. A save click matches the posted
 * form values against the grid's networks, stores them through NetworksGridManager and redirects
 * to a confirmation page, while a cancel click reloads this page. SetTitle builds a three-level
 * title from dictionary entries in the session culture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Ixvoto.Business;
using Ixvoto.Dictionary;
using Ixvoto.Enums;
using Ixvoto.Presentation.Common;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Presentation.Web.UC;
using BusinessFunctionConstants = Ixvoto.Constants.BusinessFunctionConstants;

namespace Ixvoto.Presentation.Web.Settings
{
	/// <summary>
	/// Displays the form for editing 
	/// (add/modify/view/delete) networks data.
	/// </summary>
	public class Networks_Maintenance : WebPage
	{
		#region Controls

        protected ToolBar ToolBar1;
        protected NetworkFilter NetworkFilter1;
        protected GeneralMessage GeneralMessage1;
        protected NetworksGrid NetworksGrid1;
        protected SubtabMenuNetworks SubtabMenuNetworks1;
        protected PageTitle PageTitle1;

		#endregion

		#region Business function

		/// <summary>
		/// Gets the business function identifier, for this page.
		/// </summary>
		public override int BusinessFunctionId
		{
			get
			{
                // This value is cast to byte when posted items are loaded in
                // PageToolbar1_ButtonClick, so it must stay within 0 to 255.
                return 3;
			}
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// Raises the <see cref="Control.Load"/> event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
		protected void Page_Load(object sender, EventArgs e)
		{
			// With view state off, the grid gets its data again on every request, postbacks
			// included, from LoadNetworksGrid in this handler.
			EnableViewState = false;

		    // The subscription lasts only for this request, so it is attached again on each load,
		    // before any click is handled.
		    ToolBar1.ButtonClick += new ButtonClickEventHandler( PageToolbar1_ButtonClick );
            
            // While acquisition is operating, editing is blocked: the grid is not loaded and the
            // save and cancel buttons are hidden.
            if (SupervisorManager.Instance.GetDataAcquisitionStatus() == DataAcquisitionStatus.Operating)
            { 
                GeneralMessage1.Text = DictionaryFacade.GetDictionaryItem(Session["UserCultureCode"] as String, DictionaryType.Message, DictionaryMessageItems.SUPERVISOR_ACQUIRING_DETAILED_REASON); 
                ToolBar1.Visible = false;

                // FindControl returns null when the master page has no control with that ID, so
                // each area is hidden only if it exists.
                Control pageToolbar = Master.FindControl( "WkaToolbarArea" );
                if ( pageToolbar != null ) pageToolbar.Visible = false;

                Control filterToolbar = Master.FindControl( "WkaFilterArea" );
                if ( filterToolbar != null ) filterToolbar.Visible = false;
            }
            else
            {
                GeneralMessage1.Visible = false;
                ToolBar1.Visible = true;
                LoadNetworksGrid();
            }

            SetFilter();
		}

		#endregion

        private void LoadNetworksGrid()
        {
            var networksGridSiteDTO = NetworksGridManager.Instance.GetSiteDTO(
                false,
                Session["UserCultureCode"] as String,
                false);

            // The save handler reads this same list back to match the posted values, so it must be
            // set before any click is handled.
            NetworksGrid1.Networks = networksGridSiteDTO.Networks;

            // Level 1 rows start expanded and level 2 rows start collapsed.
            NetworksGrid1.Level1Compressed = false;
            NetworksGrid1.Level2Compressed = true;

            // Columns are looked up by the ColumnType name as a string key; only the columns
            // listed here are made visible.
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Icon.ToString()].Visible                      = true;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1Interface.ToString()].Visible           = true;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1License.ToString()].Visible             = true;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1Port.ToString()].Visible                = true;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1DevicesCount.ToString()].Visible        = true;

            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Icon.ToString()].Visible                      = true;
            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.CommandSelect.ToString()].Visible             = true;
            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2Address.ToString()].Visible             = true;
            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2CalculatedName.ToString()].Visible      = true;
            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2ResourcesCount.ToString()].Visible      = true;

            NetworksGrid1.Level3.ColumnsDictionary[ColumnType.Icon.ToString()].Visible                      = true;
            NetworksGrid1.Level3.ColumnsDictionary[ColumnType.CommandSelect.ToString()].Visible             = true;
            // An SVC data acquisition manager shows the level 3 code column; any other type shows
            // the logical short name instead.
            if (DataAcquisitionManager.Type == ManagerType.SVC)
                NetworksGrid1.Level3.ColumnsDictionary[ColumnType.Level3Code.ToString()].Visible            = true;
            else
                NetworksGrid1.Level3.ColumnsDictionary[ColumnType.Level3LogicalShortName.ToString()].Visible = true;
            NetworksGrid1.Level3.ColumnsDictionary[ColumnType.Level3CalculatedName.ToString()].Visible      = true;
        }

        private void PageToolbar1_ButtonClick( object sender, ToolbarEventArgs ea )
        {
            switch( ea.ToolbarButtonType )
            {
                case ToolbarButtonType.GridSave:
                    
                    // Retreive DTO from UC.
                    IList<NetworksGridNetworkDTO> networks = NetworksGrid1.Networks;

                    // The posted form values are read against the networks loaded in this request,
                    // and the business function ID is passed as a byte.
                    NetworksGridPostedSiteInfo networksGridPostedSiteInfo = NetworksGrid.LoadPostedItems(Request, networks, (byte)BusinessFunctionId);

                    NetworksGridManager.Instance.SaveSite(networksGridPostedSiteInfo, LogicalDataChange.NetworkSubLevelEdition);

                    // Response.Redirect with only a URL ends the response, so the break after it
                    // is not reached.
                    Response.Redirect("/Settings/Networks_SavedMessage.aspx");

                    break;

                case ToolbarButtonType.GridCancel:

                    // Reloading the page through a new GET request drops any unsaved values posted
                    // from the grid.
                    Response.Redirect("/Settings/Networks_Maintenance.aspx");

                    break;
            }
        }

        /// <summary>
        /// Runs whether or not the grid was loaded, so the filter sections are set up on every
        /// request.
        /// </summary>
        protected void SetFilter()
        {
            NetworkFilter1.MaintenanceSection.Visible   = true;
            NetworkFilter1.DevicesSection.Visible       = true;
            NetworkFilter1.ResourcesSection.Visible     = true;
            NetworkFilter1.DevicesSection.ColumnDescriptionPosition1Based = 4;
            NetworkFilter1.VisualHelpersSection.Visible = true;
            NetworkFilter1.VisualHelpersSection.ShowTableHeadersChecked = true;
            NetworkFilter1.VisualHelpersSection.ShowTableLegendChecked  = true;
            NetworkFilter1.VisualHelpersSection.ShowNetworksElementLegend = true;
            NetworkFilter1.VisualHelpersSection.ShowElementStatusLegend = true;
        }

        /// <summary>
        /// Labels and images come from the child controls and the dictionary messages, so these
        /// overrides are empty.
        /// </summary>
        protected override void SetLabels() { }
        protected override void SetImages() { }

        protected override void SetTitle()
        {
            // The "as" cast leaves the culture null when the session has no string under this key.
            var sessionCulure = Session["UserCultureCode"] as String;

            // The levels are added from broadest to narrowest: sites, then networks, then network
            // maintenance.
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(sessionCulure, DictionaryType.BusinessFunction, BusinessFunctionConstants.SITES_DEF));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(sessionCulure, DictionaryType.BusinessFunction, BusinessFunctionConstants.NETWORKS_DEF));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(sessionCulure, DictionaryType.BusinessFunction, BusinessFunctionConstants.NETWORKS_MANUTENTION));
        }
	}
}
