using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Web.UI.WebControls;
using Ixvoto.Dictionary;
using Ixvoto.Enums;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Presentation.Web.UC;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Renvora.Presentation.Web.Common;

namespace Ixvoto.Presentation.Web
{
    /// <summary>
    /// Step 2 of the historical wizard: the user ticks resources of the plant configuration chosen
    /// at step 1; their values over the step-1 period are read into the session and the wizard
    /// goes on to the table or the chart, as the menu entry chose.
    /// </summary>
    public class HistoricalTable_02 : WebPage
    {
        #region Controls

        protected ToolBar ToolBar1;
        protected PageTitle PageTitle1;
        protected Label selectionError;
        protected UC_PlantView PlantView1;

        #endregion

        private HistoricalDataSource _historicalDataSource = null;

        #region Handlers

        protected void Page_Load(object sender, EventArgs e)
        {
            ((WebUser)Session["WebUser"]).HistoricalDataStep = HistoricalDataStep.PART_2;
            ToolBar1.ButtonClick += new ButtonClickEventHandler(PageToolbar1_ButtonClick);
            selectionError.Visible = false;

            // Step 1 stored it; the plant view reads the configuration's resources from the
            // session before it loads, and the profile's resources as the ticked ones.
            _historicalDataSource = (HistoricalDataSource)Session[RenvoraSessionKeys.HistoricalData];
            // Without step 1's values in session there is nothing to choose from, so the wizard
            // restarts at its first step.
            if (_historicalDataSource == null)
                Response.Redirect("/Data/HistoricalTable_01.aspx");
            SetLabels();
            if (!Page.IsPostBack)
                Session[RenvoraSessionKeys.PlantConfigurationResources] = _historicalDataSource.dtConfigPlant;
        }

        private void PageToolbar1_ButtonClick(object sender, ToolbarEventArgs ea)
        {
            if (ea.ToolbarButtonType == ToolbarButtonType.Next)
                lnbNext_Click(this, EventArgs.Empty);
            else if (ea.ToolbarButtonType == ToolbarButtonType.Back)
                Response.Redirect("/Data/HistoricalTable_01.aspx");
        }

        /// <summary>
        /// Without a ticked resource the user stays on this step with message 361.
        /// </summary>
        protected void lnbNext_Click(object sender, EventArgs e)
        {
            Collection<ProfileResourceDTO> resources = PlantView1.GetSelectedResources();
            if (resources.Count == 0)
            {
                selectionError.Visible = true;
                return;
            }

            DataTable dtHistory;
            DataTable dtColumns;
            _historicalDataSource.profileDTO.Resources = resources;
            new RenvoraDb().GetHistoricalDataValues(_historicalDataSource.dtStart, _historicalDataSource.dtEnd, resources, out dtHistory, out dtColumns);
            _historicalDataSource.dtHistory = dtHistory;
            _historicalDataSource.dtColumns = dtColumns;
            Session[RenvoraSessionKeys.HistoricalData] = _historicalDataSource;

            if (((WebUser)Session["WebUser"]).HistoricalDataDisplayMode == HistoricalDataDisplayMode.Chart)
                Response.Redirect("/Data/HistoricalChart_03.aspx", true);
            else
                Response.Redirect("/Data/HistoricalTable_03.aspx", true);
        }

        #endregion

        #region Labels and title

        protected override void SetLabels()
        {
            selectionError.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 361);
        }

        protected override void SetImages()
        {
        }

        protected override void SetTitle()
        {
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 859));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 9));
            PageTitle1.AddStep(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1147) + " 2");
        }

        #endregion
    }
}
