/*
 * Shows the alarms of the range chosen in step one. On first load it reads the
 * AlarmHistorySettings from the session, fills the date and configuration labels, queries
 * RenvoraDb for the alarms between DateFrom and DateTo and binds them to the grid. Row binding
 * blanks cells that hold the minimum date, and the toolbar's Back button returns to step one. The
 * session entry must be set before this page loads; when it is missing, settings is null and
 * reading its dates throws.
 */
using System;
using System.Web.UI.WebControls;

using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Dictionary;
using Ixvoto.Trace;
using Ixvoto.Renvora.Presentation.Web.Common;

namespace Ixvoto.Presentation.Web
{
    /// <summary>
    /// Second step of the alarm history: the alarms of the interval and plant configuration chosen
    /// in AlarmHistory01, which hands them on in Session["HistoricalAlarmsSettings"].
    /// </summary>
    public partial class AlarmHistory02 : WebPage
    {
        #region Private Methods
        protected void Page_Load(object sender, EventArgs e)
        {
            // Attached on every request, postbacks included, because event subscriptions are not
            // kept between requests and the toolbar click arrives on a postback.
            this.ToolBar1.ButtonClick += new ButtonClickEventHandler(PageToolbar1_ButtonClick);

            if (!IsPostBack)
            {
                this.SetLabels();
                this.SetImages();

                // The range is the one of step 1, already clamped to the chosen configuration's
                // lifetime, so the alarms of that configuration are those of the range.
                AlarmHistorySettings settings = (AlarmHistorySettings)Session["HistoricalAlarmsSettings"];
                this.lblDateFrom.Text = settings.DateFrom.ToShortDateString() + " " + settings.DateFrom.ToShortTimeString();
                this.lblDateTo.Text = settings.DateTo.ToShortDateString() + " " + settings.DateTo.ToShortTimeString();
                // ALL_VALUE is shown as its dictionary label, and any other value is shown as the
                // configuration id itself.
                this.lblPlantCfgValue.Text = settings.NetworkConfig == "ALL_VALUE" ?
                    DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 728) : settings.NetworkConfig;

                try
                {
                    this.grdAlarms.DataSource = new RenvoraDb().GetHistoricalAlarmValues(settings.DateFrom, settings.DateTo);
                }
                catch (DbException ex)
                {
                    Tracer.Trace(TraceLevel.Error, this, "GetHistoricalAlarmValues on Page_Load", ex);
                    // A DbException is traced and thrown again as a BusinessException with label
                    // 1031 (RenvoraMessageKeys.RENVORA_DBERROR) and the cause as its inner
                    // exception, so the grid is never bound in that case.
                    throw new BusinessException(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1031), ex);
                }
                this.grdAlarms.DataBind();
            }
        }

        /// <summary>
        /// Back returns to step 1, which shows the settings of the session again.
        /// </summary>
        private void PageToolbar1_ButtonClick(object sender, ToolbarEventArgs ea)
        {
            if (ea.ToolbarButtonType == ToolbarButtonType.Back)
            {
                // Passing true ends the response here, so nothing after the redirect runs.
                Response.Redirect("/Alarms/AlarmHistory01.aspx", true);
            }
        }

        protected void grdAlarms_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // An alarm not yet acknowledged or ended has DateTime.MinValue there: shown blank.
                for (int i = 2; i < e.Row.Cells.Count; i++)
                {
                    // The loop starts at cell 2, so the first two columns are never blanked.
                    if (WebHelper.IsDateTimeMinValue(e.Row.Cells[i].Text))
                    {
                        e.Row.Cells[i].Text = string.Empty;
                    }
                }
            }
        }

        protected override void SetLabels()
        {
            this.lblFrom.Text = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 0, 10);
            this.lblTo.Text = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 0, 11);
            this.lblPlantCfg.Text = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 629);
            // The column indexes must follow the order of grdAlarms.Columns; moving a column means
            // changing its index here.
            this.grdAlarms.Columns[0].HeaderText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 737);
            this.grdAlarms.Columns[1].HeaderText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 327);
            this.grdAlarms.Columns[2].HeaderText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 0, 10);
            this.grdAlarms.Columns[3].HeaderText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1194);
            this.grdAlarms.Columns[4].HeaderText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 0, 11);
        }

        protected override void SetImages()
        {
        }

        /// <summary>
        /// Sets the page title
        /// </summary>
        protected override void SetTitle()
        {
            // Two title levels are added, then the step label with " 2" appended.
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 57));
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1065));
            this.PageTitle1.AddStep(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1147) + " 2");
        }
        #endregion // Private Methods
    }
}
