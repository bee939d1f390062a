/*
 * Lists the restored alarms for the period and network configuration that step one stored in the
 * session under "ArchiveHistoricalAlarmsSettings", querying the database again on every request
 * and binding the rows into a grid. The sub-tab menu shows the alarm and data tabs only when the
 * session flags say those archives were restored. The toolbar's Back button returns to step one.
 */
using System;
using System.Web.UI.WebControls;
using Ixvoto.Dictionary;
using Ixvoto.Presentation.Web;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Presentation.Web.Common;

namespace Ixvoto.Renvora.Presentation.Web
{
	/// <summary>
	/// Second step of the archived-alarm wizard: the restored alarms of the configuration and
	/// period chosen at step one, with their device, description and time.
	/// </summary>
	public class DataArchive_HistoricalAlarms_02 : Ixvoto.Presentation.Web.Common.WebPage
	{
		protected ToolBar ToolBar1;
		protected Ixvoto.Renvora.Presentation.Web.UC.SubtabMenuDataArchive SubtabMenuDataArchive1;
		protected Label lblFrom;
		protected Label lblDateFrom;
		protected Label lblTo;
		protected Label lblDateTo;
		protected GridView gridAlarms;
		protected Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;

		/// <summary>
		/// The list is read again on every request from the settings step one stored.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			SubtabMenuDataArchive1.AlarmsTabVisible = SessionHelper.FlashAlarmsRestoredForArchive;
			SubtabMenuDataArchive1.DataTabVisible = SessionHelper.HistoricalDataRestoredForArchive;
			// The handler is attached on each load because each request gets a new page object;
			// without it, Back would do nothing.
			ToolBar1.ButtonClick += new ButtonClickEventHandler(PageToolbar1_ButtonClick);
			SetLabels();

			// Step one must have put the settings in this session entry first; if it is missing,
			// settings is null and reading its dates fails.
			AlarmHistorySettings settings = (AlarmHistorySettings)Session["ArchiveHistoricalAlarmsSettings"];
			lblDateFrom.Text = settings.DateFrom.ToShortDateString() + " " + settings.DateFrom.ToShortTimeString();
			lblDateTo.Text = settings.DateTo.ToShortDateString() + " " + settings.DateTo.ToShortTimeString();
			// The stored network configuration is converted to an int for the query, and
			// LanguageID.Value needs the session language to be set.
			gridAlarms.DataSource = new RenvoraDb().GetRestoredHistoricalAlarmValues(settings.DateFrom, settings.DateTo,
				Convert.ToInt32(settings.NetworkConfig), SessionHelper.LanguageID.Value);
			gridAlarms.DataBind();
		}

		private void PageToolbar1_ButtonClick(object sender, ToolbarEventArgs ea)
		{
			// Only Back is handled, so any other toolbar button has no effect on this page.
			if (ea.ToolbarButtonType == ToolbarButtonType.Back)
				Response.Redirect("/Data/DataArchive_HistoricalAlarms_01.aspx");
		}

		protected override void SetLabels()
		{
			lblFrom.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, BaseCodeItem.BaseCode_Generic, 10);
			lblTo.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, BaseCodeItem.BaseCode_Generic, 11);
			// Headers are set by column index, so the grid must declare at least three columns in
			// this order.
			gridAlarms.Columns[0].HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 584);
			gridAlarms.Columns[1].HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 480);
			gridAlarms.Columns[2].HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 193);
		}

		protected override void SetImages()
		{
		}

		protected override void SetTitle()
		{
			PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 57));
			PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 1065));
			// The step number is appended as the literal " 2" after the translated step word.
			PageTitle1.AddStep(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, BaseCodeItem.BaseCode_Web, 1147) + " 2");
		}
	}
}
