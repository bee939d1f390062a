/*
 * Shows step 3 of the historical wizard as a chart. Page_Load marks the user's wizard step, takes
 * the HistoricalDataSource that step 2 filled from the session, copies its stored range and
 * configuration texts into the labels, and hands its profile, values, columns and dates to the
 * chart control. The toolbar's Back returns to step 2, which reads the same session source.
 * ChartCfg registers a startup script, so this page stays in place and the settings window opens
 * when the response loads in the browser.
 */
using System;
using System.Web.UI.WebControls;
using Ixvoto.Dictionary;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Presentation.Web.UC;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Presentation.Web.Common;
using Ixvoto.Renvora.Presentation.Web.UC;

namespace Ixvoto.Presentation.Web
{
    /// <summary>
    /// Step 3 of the historical wizard in chart mode: the chart control draws the values step 2
    /// read, with the profile's look and axes; the chart settings open in their own window
    /// (HistoricalChartConfig), which edits the same profile.
    /// </summary>
    public class HistoricalChart_03 : WebPage
    {
        #region Controls

        protected ToolBar ToolBar1;
        protected PageTitle PageTitle1;
        protected Label lblCurrentSelection;
        protected Label lblFrom;
        protected Label lblDateFrom;
        protected Label lblTo;
        protected Label lblDateTo;
        protected Label lblPlantCfg;
        protected Label lblPlantCfgValue;
        protected Chart chart;

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            ((WebUser)Session["WebUser"]).HistoricalDataStep = HistoricalDataStep.PART_3;
            // Attached on every request, because an event subscription lasts only as long as the
            // page object of the current request.
            ToolBar1.ButtonClick += new ButtonClickEventHandler(PageToolbar1_ButtonClick);

            HistoricalDataSource historicalDataSource = (HistoricalDataSource)Session[RenvoraSessionKeys.HistoricalData];
            // Without the values of step 2 there is nothing to draw.
            if (historicalDataSource == null || historicalDataSource.dtColumns == null)
                Response.Redirect("/Data/HistoricalTable_02.aspx");

            // Reached only with a source whose columns are set: Redirect(url) ends the response,
            // so a missing source never gets this far.
            SetLabels();
            // The range texts were built at an earlier step and stored in the source; they are not
            // formatted here from dtStart and dtEnd.
            lblDateFrom.Text = historicalDataSource.lbl_FromValue;
            lblDateTo.Text = historicalDataSource.lbl_ToValue;
            lblPlantCfgValue.Text = historicalDataSource.lbl_PlantCfgValue;

            // Drawn on every request, so settings saved meanwhile show at the next one.
            chart.SetEntryValues(historicalDataSource.profileDTO, historicalDataSource.dtHistory, historicalDataSource.dtColumns, false, historicalDataSource.dtStart, historicalDataSource.dtEnd);
        }

        private void PageToolbar1_ButtonClick(object sender, ToolbarEventArgs ea)
        {
            // Any button type other than Back and ChartCfg does nothing on this page.
            if (ea.ToolbarButtonType == ToolbarButtonType.Back)
                Response.Redirect("/Data/HistoricalTable_02.aspx");
            else if (ea.ToolbarButtonType == ToolbarButtonType.ChartCfg)
                ClientScript.RegisterStartupScript(GetType(), "ChartCfg", "window.open('/Data/HistoricalChartConfig.aspx', '_blank', 'width=750, height=600, resizable=yes, scrollbars=auto, status=no');", true);
        }

        #region Labels and title

        protected override void SetLabels()
        {
            // The first three labels come from dictionary group 0 and the plant configuration
            // label from group 1, all in the session's culture.
            lblCurrentSelection.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 72);
            lblFrom.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 10);
            lblTo.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 11);
            lblPlantCfg.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 155);
        }

        protected override void SetImages()
        {
        }

        /// <summary>
        /// Two title levels and no step number, unlike the AddStep call of step 2.
        /// </summary>
        protected override void SetTitle()
        {
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 859));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 13));
        }

        #endregion
    }
}
