/*
 * Second step of the historical restore wizard. It shows the scope, dates and plant configuration
 * chosen in step 1, lets the user pick resources in the plant view, then loads their restored
 * values and moves on to a table or chart page. All wizard state travels in the
 * HistoricalDataSource kept in session under ArchiveHistoricalData. Page_Load reads it on each
 * request, and lnbNext_Click fills it with query results and derived chart axes and writes it back
 * before redirecting.
 */
#region

using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Renvora.Enums;
using Ixvoto.Presentation.Web;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Presentation.Web.UC;
using Ixvoto.Renvora.Presentation.Web.Common;
using Ixvoto.Renvora.Presentation.Common;
using Ixvoto.Dictionary;
using Ixvoto.Common;
using Ixvoto.Enums;

#endregion

namespace Ixvoto.Renvora.Presentation.Web
{
	public class DataArchive_Historical02 : WebPage
	{
		#region Members

		private RenvoraDb _renvoraDb = null;
		/// <summary>
		/// Per-request reference to the session wizard object. lnbNext_Click changes it and then
		/// stores it back under the same session key.
		/// </summary>
		private Ixvoto.Renvora.Presentation.Web.Common.HistoricalDataSource _historicalDataSource = null;
		#endregion

		#region Controls

		protected UC.SubtabMenuDataArchive SubtabMenuDataArchive1;
		protected ToolBar ToolBar1;
		protected Label profile;
		protected Label profileName;
		protected Label scope;
		protected Label lblScopeValue;
		protected Label timeInterval;
		protected Label lblFrom;
		protected Label lblDateFrom;
		protected Label lblTo;
		protected Label lblDateTo;
		protected Label lblPlantCfg;
		protected Label lblPlantCfgValue;
		protected Label lblDisplay;
		protected RadioButtonList rdbDisplay;
		protected Label selectionError;
		protected UC_DataArchive_PlantView ucPlantView01;
		protected PageTitle PageTitle1;

		#endregion

		#region Handlers

		/// <summary>
		/// Tab visibility and the wizard step are set before the session check. ManageDisplayMode
		/// reads the session object itself and tolerates its absence. The one-argument
		/// Response.Redirect ends the request, so code below the check never runs with a null data
		/// source.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
            SubtabMenuDataArchive1.AlarmsTabVisible = SessionHelper.FlashAlarmsRestoredForArchive;
			SubtabMenuDataArchive1.DataTabVisible = SessionHelper.HistoricalDataRestoredForArchive;
			SessionHelper.HistoricalDataRestoredWizardStep = 2;

			ManageDisplayMode();

			ToolBar1.ButtonClick += new ButtonClickEventHandler(PageToolbar1_ButtonClick);
			selectionError.Visible = false;

			// Read from session on every request; without what step 1 stored there is nothing
			// to choose from, so the wizard restarts at its first step.
			_historicalDataSource = (Ixvoto.Renvora.Presentation.Web.Common.HistoricalDataSource)Session["ArchiveHistoricalData"];
			if (_historicalDataSource == null)
				Response.Redirect("/Data/DataArchive_Historical01.aspx");
			_renvoraDb = new RenvoraDb();
			SetLabels();
			if (!Page.IsPostBack)
			{
				LoadControlsFromSession();
				Session["ArchivePlantConfigurationResources"] = _historicalDataSource.dtConfigPlant;
				profileName.Text = _historicalDataSource.CurrentSelection;
			}
		}

        private void LoadControlsFromSession()
        {
            selectionError.Visible = false;
            lblScopeValue.Text = _historicalDataSource.lbl_ScopeValue;
            lblDateFrom.Text = _historicalDataSource.lbl_FromValue;
            lblDateTo.Text = _historicalDataSource.lbl_ToValue;
            lblPlantCfgValue.Text = _historicalDataSource.lbl_PlantCfgValue;
        }

		/// <summary>
		/// Next runs the same code as the link button, and Back returns to step 1.
		/// lnbPrevious_Click redirects to a different page than Back does.
		/// </summary>
		protected void PageToolbar1_ButtonClick(object sender, ToolbarEventArgs ea)
		{
			if (ea.ToolbarButtonType == ToolbarButtonType.Next)
				lnbNext_Click(this, EventArgs.Empty); 
			else if (ea.ToolbarButtonType == ToolbarButtonType.Back)
				Response.Redirect("/Data/DataArchive_Historical01.aspx");
		}

		/// <summary>
		/// With no resource picked, only the error label is shown and the session object is left
		/// untouched. Otherwise the picked resources replace the profile's list, and their restored
		/// values for the step 1 date range and net configuration are fetched into two tables. Axes
		/// are derived and the object is saved before redirecting. A session display type of 1
		/// leads to the table page; anything else, including no value, leads to the chart page.
		/// </summary>
		protected void lnbNext_Click(object sender, EventArgs e)
		{
			Collection<ProfileResourceDTO> cProfileResourceDTO = ucPlantView01.GetSelectedResources();
			if (cProfileResourceDTO.Count > 0)
			{
				// Clear empties the old collection in place, so any other holder of it sees it
				// empty, before the new collection replaces it.
				_historicalDataSource.profileDTO.Resources.Clear();
				_historicalDataSource.profileDTO.Resources = cProfileResourceDTO;

				DataTable dtHistory;
				DataTable dtColumns;
				_renvoraDb.GetRestoredDataValues(_historicalDataSource.dtStart, _historicalDataSource.dtEnd,
															   (int)_historicalDataSource.profileDTO.IDNetConfig,
															   _historicalDataSource.profileDTO.Resources,
															   out dtHistory, out dtColumns);

				_historicalDataSource.dtHistory = dtHistory;
				_historicalDataSource.dtColumns = dtColumns;
				CalcExistingAxes();
				Session["ArchiveHistoricalData"] = _historicalDataSource;

                if (SessionHelper.HistoricalDataRestoredWizardDisplayType.HasValue && SessionHelper.HistoricalDataRestoredWizardDisplayType.Value == 1)
					Response.Redirect("/Data/DataArchive_HistoricalTable.aspx", true);
				else
					Response.Redirect("/Data/DataArchive_HistoricalChart.aspx", true);
			}
			else
			{
				selectionError.Visible = true;
			}
		}

		#region Chart

		/// <summary>
		/// Adds one axis per unit among measured-variable columns that no existing axis already
		/// covers, comparing units case-insensitively. Column 0 of dtHistory is skipped, and column
		/// i is described by row i-1 of dtColumns, so the two tables must stay aligned. New axes
		/// count for later columns, so repeated units give one axis: with no axes and units kW, kW,
		/// V, axis 1 kW goes Left and axis 2 V goes Right. Other resource types never get an axis.
		/// </summary>
		protected void CalcExistingAxes()
		{
			string sUM = string.Empty;
			if (_historicalDataSource.dtHistory != null)
			{
                for (int i = 1; i < _historicalDataSource.dtHistory.Columns.Count; i++)
				{

                    ResourceType resType = (ResourceType)Convert.ToInt32(_historicalDataSource.dtColumns.Rows[i - 1]["ResourceType"]);
                    bool LetUserDefined = true;
					if (resType == ResourceType.MESVAR)
					{
                        sUM = Ixvoto.Presentation.Web.Common.WebHelper.GetDescResourceUnit(Convert.ToInt32(_historicalDataSource.dtColumns.Rows[i - 1]["MeasureUnitID"]));
						
						foreach (ProfileChartAxesDTO AxeDTO in _historicalDataSource.profileDTO.ChartAxes)
						{
							if (StringHelper.ToUpperInvariant(sUM) == StringHelper.ToUpperInvariant(AxeDTO.UM))
							{
								LetUserDefined = false;
								break;
							}
						}
					}
					else
						LetUserDefined = false;

					if (LetUserDefined)
					{
						ProfileChartAxesDTO axedto = new ProfileChartAxesDTO();
						//Set des axes automatique
						int LastAxisIDInProfile = _historicalDataSource.profileDTO.ChartAxes.Count;
						// The new id follows the last axis in the list, not the highest id. With
						// axes 1, 2, 3 the next is 4 and goes Right because it is even; with no
						// axes it is 1 and goes Left.
						if (LastAxisIDInProfile == 0)
							axedto.IDAxis = 1;
						else
							axedto.IDAxis = _historicalDataSource.profileDTO.ChartAxes[LastAxisIDInProfile - 1].IDAxis + 1;
						axedto.NumOrder =(short) axedto.IDAxis;
						axedto.UM = sUM;
						axedto.PositionAxis = (axedto.IDAxis % 2 == 0) ?ChartAxisPosition.Right : ChartAxisPosition.Left;
						_historicalDataSource.profileDTO.ChartAxes.Add(axedto);
					}
				}
			}

			// Leaves at least one default axis when nothing was added or dtHistory is null.
			if (_historicalDataSource.profileDTO.ChartAxes.Count == 0)
				_historicalDataSource.profileDTO.ChartAxes.Add(new ProfileChartAxesDTO());
		}

		#endregion

		protected void lnbPrevious_Click(object sender, EventArgs e)
		{
			Response.Redirect("/Data/HistoricalTable_01.aspx");
		}

		#endregion

		#region Methods

		protected override void SetLabels()
		{
			lblPlantCfg.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.WebPrompt, 155); // Plant configuration
			profile.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.WebPrompt, 884); // Profile
			scope.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.WebPrompt, 188); // Scope
			timeInterval.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.Crosstab, 72); // Time Interval
			lblFrom.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.Crosstab, 10); // From
			lblTo.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.Crosstab, 11); // To														
			lblDisplay.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.WebPrompt, 885); //Display
			selectionError.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.WebPrompt, 361); //Selection required.
		}

		/// <summary>
		/// Runs only on first load. It adds the two choices and selects the second when the session
		/// selection already holds resources. Otherwise it selects the first, including when no
		/// session object exists.
		/// </summary>
		protected void ManageDisplayMode()
		{
			if (!IsPostBack)
			{
				rdbDisplay.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.WebPrompt, 728)));//table
				rdbDisplay.Items.Add(new ListItem(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.WebPrompt, 363)));//Selected only
			
				IList<ProfileResourceDTO> CurrentSelection = new List<ProfileResourceDTO>();
				if (Session["ArchiveHistoricalData"] != null)
					CurrentSelection = ((Ixvoto.Renvora.Presentation.Web.Common.HistoricalDataSource)Session["ArchiveHistoricalData"]).profileDTO.Resources;

				if (CurrentSelection.Count > 0)
				{

					rdbDisplay.Items[1].Selected = true;
				}
				else
				{
					rdbDisplay.Items[0].Selected = true;
				}
			}
		}

		protected override void SetImages()
		{
		}

		protected override void SetTitle()
		{
			PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.WebPrompt, 859)); // Data Archive
			PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.WebPrompt, 9)); // Historical Data Restore (formerly historical data)
			PageTitle1.AddStep(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.WebPrompt, 1147) + " 2"); // Step2
		}

		#endregion

		#region display mode
		/// <summary>
		/// Passes false to ManageTable_SelectedOnly for index 0 and true for any other index.
		/// </summary>
		protected void rdbDisplay_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (rdbDisplay.SelectedIndex == 0)
			{
				ucPlantView01.ManageTable_SelectedOnly(false);
			}
			else
			{
				ucPlantView01.ManageTable_SelectedOnly(true);
			}
		}
		#endregion
	}
}
