/*
 * Sets up a device with one temperature resource, a network configuration record that starts and
 * ends at it, and three historical values. It reads a one-hour window through RenvoraDb and checks
 * the row count and the device name. It also checks the null answer for an unknown resource and
 * the exception for a reversed window. The finally block removes the values and the configuration
 * before the resource and the device.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Tests.Renvora;
using Xunit;

namespace Ixvoto.Tests.WebRealTime
{
    /// <summary>
    /// Mobile > historical table: the values of one resource over the configured period up to now.
    /// </summary>
    public class HistoricalDataTableMobileTests
    {
        [Fact]
        public void TheValuesOfTheResourceInThePeriodAreListed()
        {
            string device = "RT mobile " + Guid.NewGuid().ToString("N").Substring(0, 8);
            RenvoraDatabase.Scalar("INSERT INTO VirtualInstruments (Name, ValidateStartDate) VALUES (@n, @d)",
                new SqlParameter("@n", device), new SqlParameter("@d", DateTime.Now.AddDays(-1)));
            int instrument = Convert.ToInt32(RenvoraDatabase.Scalar("SELECT MAX(ID_VirtualInstrument) FROM VirtualInstruments WHERE Name = @n", new SqlParameter("@n", device)));
            // Reuses the chart tests' helper, which returns the id of the newest resource of this
            // instrument.
            int resource = RealTimeChartTests.AddResource(instrument, "Temperature", 1);
            DateTime now = DateTime.Now;
            // The plant's current configuration, which the saved network configuration starts.
            int config = Convert.ToInt32(RenvoraDatabase.Scalar(
                "INSERT INTO VirtualConfHist (TimeStamp, StartVirtInstrID, EndVirtInstrID) VALUES (@d, @i, @i); SELECT MAX(IDNetConfig) FROM VirtualConfHist",
                new SqlParameter("@d", now.AddDays(-1)), new SqlParameter("@i", instrument)));
            try
            {
                // The value is 3.0 + minutes / 10 with integer division, so 50 gives 8, 20 gives 5
                // and 120 gives 15. Only the rows 20 and 50 minutes back lie inside the hour.
                foreach (int minutes in new[] { 50, 20, 120 })
                {
                    RenvoraDatabase.Scalar("INSERT INTO _AcquiredDB_x.dbo.HistoricalData (LogResID, Value, TimeStamp) VALUES (@r, @v, @t)",
                        new SqlParameter("@r", resource), new SqlParameter("@v", 3.0 + minutes / 10), new SqlParameter("@t", now.AddMinutes(-minutes)));
                }

                // The page's period: HistoricalMobileFilterPeriod seconds (3600) up to now.
                DataTable history, columns;
                new RenvoraDb().GetHistoricalDataValues(now.AddSeconds(-3600), now, new Collection<ProfileResourceDTO> { new ProfileResourceDTO(resource) }, out history, out columns);

                // The column table names the device each requested resource belongs to.
                Assert.Equal(device, columns.Rows[0]["VIName"]);
                // Two rows remain: the row two hours back is outside the 3600-second window.
                Assert.Equal(2, history.Rows.Count);

                // A resource the plant does not have: nothing to list, the page goes to its error page.
                new RenvoraDb().GetHistoricalDataValues(now.AddSeconds(-3600), now, new Collection<ProfileResourceDTO> { new ProfileResourceDTO(-5) }, out history, out columns);
                // For an id with no resource, history comes back null rather than as an empty
                // table.
                Assert.Null(history);
                // A window whose start is after its end makes the database call throw instead of
                // returning nothing.
                Assert.Throws<DbException>(() => new RenvoraDb().GetHistoricalDataValues(now, now.AddSeconds(-3600), new Collection<ProfileResourceDTO> { new ProfileResourceDTO(resource) }, out history, out columns));
            }
            finally
            {
                RenvoraDatabase.Scalar("DELETE FROM _AcquiredDB_x.dbo.HistoricalData WHERE LogResID = @r", new SqlParameter("@r", resource));
                // The configuration row is deleted by the id the insert returned.
                RenvoraDatabase.Scalar("DELETE FROM VirtualConfHist WHERE IDNetConfig = @c", new SqlParameter("@c", config));
                RenvoraDatabase.Scalar("DELETE FROM VirtualResources WHERE Ref_IDVirtualInstr = @i", new SqlParameter("@i", instrument));
                RenvoraDatabase.Scalar("DELETE FROM VirtualInstruments WHERE ID_VirtualInstrument = @i", new SqlParameter("@i", instrument));
            }
        }
    }
}
