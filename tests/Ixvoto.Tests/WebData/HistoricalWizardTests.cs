/*
 * Seeds one network configuration with a single instrument and resource, then runs the first
 * wizard step's query against it. The rows are valid from two hours ago until a year ahead. The
 * query for the "last day" interval must list the configuration with its instrument name, and a
 * range with its start and end swapped must raise a database exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common;
using Ixvoto.Tests.Renvora;
using Xunit;

namespace Ixvoto.Tests.WebData
{
    /// <summary>
    /// The first step of the alarm-history and historical wizards (AlarmHistory01, HistoricalTable_01):
    /// the plant configurations valid in the chosen quick interval, and the refusal of a reversed range.
    /// </summary>
    public class HistoricalWizardTests
    {
        [Fact]
        public void TheConfigurationsOfTheQuickIntervalAreListedAndAReversedRangeIsRefused()
        {
            DateTime now = DateTime.Now;
            DateTime started = now.AddHours(-2);
            SqlParameter start = new SqlParameter("@start", started), end = new SqlParameter("@end", now.AddYears(1));
            // The instrument id is the highest existing id plus one; on an empty table COALESCE
            // gives 0, so the id is 1.
            int instrument = Convert.ToInt32(RenvoraDatabase.Scalar("SELECT COALESCE(MAX(ID_VirtualInstrument), 0) + 1 FROM Hist_VirtualInstruments"));
            // The configuration both starts and ends at the new instrument; its id is read back as
            // the highest IDNetConfig right after the insert.
            int config = Convert.ToInt32(RenvoraDatabase.Scalar(
                "INSERT INTO VirtualConfHist (TimeStamp, StartVirtInstrID, EndVirtInstrID) VALUES (@start, @id, @id); SELECT MAX(IDNetConfig) FROM VirtualConfHist",
                start, new SqlParameter("@id", instrument)));
            // The validity window, from two hours ago to a year ahead, covers now, so the
            // instrument counts for the interval.
            RenvoraDatabase.Scalar("INSERT INTO Hist_VirtualInstruments (ID_VirtualInstrument, Name, ValidateStartDate, ValidateEndDate) VALUES (@id, 'Cold room', @start, @end)",
                new SqlParameter("@id", instrument), new SqlParameter("@start", started), new SqlParameter("@end", now.AddYears(1)));
            // The resource reuses the instrument's id as its own id and points to the instrument
            // through Ref_IDVirtualInstr.
            RenvoraDatabase.Scalar("INSERT INTO Hist_VirtualResources (ID_VirtualResource, Ref_IDVirtualInstr, Name, ResourceType, ValidateStartDate, ValidateEndDate) VALUES (@id, @id, 'Temperature', 1, @start, @end)",
                new SqlParameter("@id", instrument), new SqlParameter("@start", started), new SqlParameter("@end", now.AddYears(1)));

            RenvoraDb db = new RenvoraDb();
            // Item 3 of the interval list: the last day.
            DataTable configs = db.GetNetworkConfigurations(WebHelper.GetTimeSpan(now, 3), now);
            // The configuration started two hours ago, which falls inside the last day.
            Assert.Contains(configs.Rows.Cast<DataRow>(), row => Convert.ToInt32(row["IDNetConfig"]) == config && (string)row["VIName"] == "Cold room");

            // The interval start is passed as the end and now as the start, which reverses the
            // range.
            Assert.Throws<DbException>(() => db.GetNetworkConfigurations(now, WebHelper.GetTimeSpan(now, 0)));
        }
    }
}
