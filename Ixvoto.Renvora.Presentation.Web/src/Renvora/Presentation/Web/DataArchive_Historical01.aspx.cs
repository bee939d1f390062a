using System;
using Ixvoto.Dictionary;
using Ixvoto.Enums;
using Ixvoto.Presentation.Web;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Renvora.Presentation.Web.Common;

namespace Ixvoto.Renvora.Presentation.Web
{
	/// <summary>
	/// First step of the archived historical data wizard, reached from the archive's table and
	/// chart tabs. It asks the same time range and restored plant configuration as the archived
	/// alarms' first step, then stores the period and the configuration's resources for step 2,
	/// which goes on to the table or the chart of the tab.
	/// </summary>
	public class DataArchive_Historical01 : DataArchive_HistoricalAlarms_01
	{
		protected override void OnLoad(EventArgs e)
		{
			string displayType = Request.QueryString[HistoricalTable_01.QUERY_TYPE];
			if (displayType != null)
				SessionHelper.HistoricalDataRestoredWizardDisplayType = (int)(displayType == HistoricalTable_01.QUERYVALUE_TYPE_TABLE ? HistoricalDataDisplayMode.Table : HistoricalDataDisplayMode.Chart);
			base.OnLoad(e);
		}

		protected override void GoToNextStep(string netConfiguration, DateTime from, DateTime to)
		{
			HistoricalDataSource historicalDataSource = new HistoricalDataSource(null, null, from, to, string.Empty);
			historicalDataSource.profileDTO = new ProfileDTO();
			historicalDataSource.profileDTO.IDNetConfig = Convert.ToInt16(netConfiguration);
			historicalDataSource.dtConfigPlant = new RenvoraDb().GetRestoredNetworkConfigurationForHistData(historicalDataSource.profileDTO.IDNetConfig);
			historicalDataSource.lbl_FromValue = from.ToShortDateString() + " " + from.ToShortTimeString();
			historicalDataSource.lbl_ToValue = to.ToShortDateString() + " " + to.ToShortTimeString();
			historicalDataSource.lbl_PlantCfgValue = lstNetworkCfg.SelectedItem.Text;
			Session["ArchiveHistoricalData"] = historicalDataSource;

			Response.Redirect("/Data/DataArchive_Historical02.aspx", true);
		}

		protected override void SetTitle()
		{
			PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 859));
			PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 9));
			PageTitle1.AddStep(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1147) + " 1");
		}
	}
}
