/*
 * Builds the networks settings page. On each load it fetches the site's network tree for the
 * culture stored in session and hands its networks to a three-level grid. It then switches on a
 * fixed set of columns at each level, sets the grid's compression flags and configures the filter
 * panel. Which identifier column the third level shows depends on the data acquisition manager
 * type. The page title is built from three dictionary entries looked up in the same session
 * culture.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Ixvoto.Business;
using Ixvoto.Enums;

namespace Ixvoto.Presentation.Web.Settings
{
	/// <summary>
	/// Networks_View.
	/// </summary>
	public class Networks_View : Ixvoto.Presentation.Web.Common.WebPage
	{
		#region Controls

		protected Ixvoto.Presentation.Web.ToolBar		ToolBar1;
		protected Ixvoto.Presentation.Web.UC.NetworkFilter	NetworkFilter1;
		protected Ixvoto.Presentation.Web.UC.NetworksGrid		NetworksGrid1;
		protected Ixvoto.Presentation.Web.UC.SubtabMenuNetworks SubtabMenuNetworks1;
		protected Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;

		#endregion

		/// <summary>
		/// Overrides the base class property with a constant, so every instance returns the same
		/// number.
		/// </summary>
		public override int BusinessFunctionId
		{
			get
			{
				return 3;
			}
		}

		#region Event handling

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// View state is turned off, so grid and filter settings are not carried across
			// postbacks; the steps below reapply them from scratch on every load.
			EnableViewState = false;

            Ixvoto.Presentation.Common.NetworksGridSiteDTO site =
                Ixvoto.Presentation.Common.NetworksGridManager.Instance.GetSiteDTO(false, (string)Session["UserCultureCode"], false);

            // The networks from the returned DTO become the grid's data before its columns are
            // configured; the culture code is read from session as a string.
            NetworksGrid1.Networks = site.Networks;
            SetGridColumns();

			NetworksGrid1.Level1Compressed = false;
			NetworksGrid1.Level2Compressed = true;

			SetFilter();
		}

		#endregion

		#region Private methods

		private void SetGridColumns()
		{
			// Each column is looked up by the string name of its ColumnType value and made
			// visible; columns not named here keep whatever visibility the grid gives them.
			NetworksGrid1.Level1.ColumnsDictionary[UC.ColumnType.Icon.ToString()].Visible = true;
			NetworksGrid1.Level1.ColumnsDictionary[UC.ColumnType.Level1Interface.ToString()].Visible = true;
			NetworksGrid1.Level1.ColumnsDictionary[UC.ColumnType.Level1License.ToString()].Visible = true;
			NetworksGrid1.Level1.ColumnsDictionary[UC.ColumnType.Level1Port.ToString()].Visible = true;
			NetworksGrid1.Level1.ColumnsDictionary[UC.ColumnType.Level1DevicesCount.ToString()].Visible = true;

			NetworksGrid1.Level2.ColumnsDictionary[UC.ColumnType.Icon.ToString()].Visible = true;
			NetworksGrid1.Level2.ColumnsDictionary[UC.ColumnType.Level2Address.ToString()].Visible = true;
			NetworksGrid1.Level2.ColumnsDictionary[UC.ColumnType.Level2CalculatedName.ToString()].Visible = true;
			NetworksGrid1.Level2.ColumnsDictionary[UC.ColumnType.Level2ResourcesCount.ToString()].Visible = true;

			NetworksGrid1.Level3.ColumnsDictionary[UC.ColumnType.Icon.ToString()].Visible = true;
			// Only one of the two identifier columns is shown at the third level: Level3Code when
			// the manager type is RTUManager, and Level3LogicalShortName for any other type.
			if(DataAcquisitionManager.Type == ManagerType.RTUManager)
				NetworksGrid1.Level3.ColumnsDictionary[UC.ColumnType.Level3Code.ToString()].Visible = true;
			else
				NetworksGrid1.Level3.ColumnsDictionary[UC.ColumnType.Level3LogicalShortName.ToString()].Visible = true;
			NetworksGrid1.Level3.ColumnsDictionary[UC.ColumnType.Level3AlarmDelay.ToString()].Visible = true;
			NetworksGrid1.Level3.ColumnsDictionary[UC.ColumnType.Level3CalculatedName.ToString()].Visible = true;
		}
		
		protected void SetFilter()
		{
			NetworkFilter1.DevicesSection.Visible = true;
			NetworkFilter1.DevicesSection.ColumnDescriptionPosition1Based = 3;
			NetworkFilter1.ResourcesSection.Visible = true;
            NetworkFilter1.MaintenanceSection.Visible = true;
            // The maintenance section starts with ShowAll selected, and every visual helper
            // checkbox and legend below is switched on.
            NetworkFilter1.MaintenanceSection.SelectedOption = UC.NetworkFilterMaintenanceSection.FilterMaintenanceOption.ShowAll;
			NetworkFilter1.VisualHelpersSection.Visible = true;
			NetworkFilter1.VisualHelpersSection.ShowTableHeadersChecked = true;
			NetworkFilter1.VisualHelpersSection.ShowTableLegendChecked = true;
			NetworkFilter1.VisualHelpersSection.ShowNetworksElementLegend = true;
			NetworkFilter1.VisualHelpersSection.ShowElementStatusLegend = true;
		}

		#endregion

		#region Override methods

		/// <summary>
		/// Both overrides have empty bodies, so this page sets no labels or images through them.
		/// </summary>
		protected override void SetLabels()
		{
		}
		
		protected override void SetImages()
		{
		}

		protected override void SetTitle()
		{
			// Three title levels are added in sequence, each text fetched by number from the
			// dictionary in the culture stored in session.
			PageTitle1.AddLevel(Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], 
				Dictionary.DictionaryConstants.LogicalName,
				1039));			
			PageTitle1.AddLevel(Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], 
				Dictionary.DictionaryConstants.LogicalName, 1052));
			PageTitle1.AddLevel(Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], 
				Dictionary.DictionaryConstants.LogicalName,
				1055));
		}
		#endregion
	}
}
