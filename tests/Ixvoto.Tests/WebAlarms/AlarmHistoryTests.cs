/*
 * Checks the two-step historical alarm pages in one signed-in session. It adds two devices, a new
 * configuration history row and three flash alarm rows at fixed offsets from now. It then posts to
 * step 1 a custom range, a reversed range with the configuration chosen, and finally the proper
 * range. The reversed range must stay on step 1 and show dictionary item 209, while the proper
 * range must reach step 2 listing only the cold room. The finally block deletes the alarms, the
 * history row, the resources and the instruments.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Ixvoto.Dictionary;
using Ixvoto.Tests.Renvora;
using Ixvoto.Tests.Service;
using Ixvoto.Tests.Web;
using Ixvoto.Tests.WebRealTime;
using Xunit;

namespace Ixvoto.Tests.WebAlarms
{
    /// <summary>
    /// Alarms > historical alarms on the served site: step 1 (AlarmHistory01) refuses a custom range
    /// whose To is before its From, step 2 (AlarmHistory02) lists the alarms of the range chosen.
    /// </summary>
    public class AlarmHistoryTests : IClassFixture<RenvoraServiceHost>
    {
        /// <summary>
        /// Event target of the toolbar's next button, posted to move on from step 1.
        /// </summary>
        private const string Next = "ctl00$ToolbarArea$ToolBar1$ilbNext";

        [Fact]
        public void TheAlarmsOfTheChosenRangeAreListedAndAReversedRangeIsRefused()
        {
            // A single now serves every offset, so the stored rows and the posted range agree.
            DateTime now = DateTime.Now;
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 6);
            int freezer = AddDevice("Freezer " + suffix, "High temperature", 9101);
            int coldRoom = AddDevice("Cold room " + suffix, "Door open", 9102);
            // Configuration from a day back spanning the freezer to the cold room; its ID is read
            // back as the highest IDNetConfig.
            int config = Convert.ToInt32(RenvoraDatabase.Scalar(
                "INSERT INTO VirtualConfHist (TimeStamp, StartVirtInstrID, EndVirtInstrID) VALUES (@d, @s, @e); SELECT MAX(IDNetConfig) FROM VirtualConfHist",
                new SqlParameter("@d", now.AddDays(-1)), new SqlParameter("@s", freezer), new SqlParameter("@e", coldRoom)));
            try
            {
                // With the range running from 90 minutes ago to now, both freezer rows, at 3 and 2
                // hours back, fall before it, while the cold room row, 30 minutes back, falls
                // inside it.
                AlarmStatusMobileTests.AddFlashAlarm(freezer, 9101, now.AddHours(-3), 1);
                AlarmStatusMobileTests.AddFlashAlarm(freezer, 9101, now.AddHours(-2), 0);
                AlarmStatusMobileTests.AddFlashAlarm(coldRoom, 9102, now.AddMinutes(-30), 1);

                using (WebSite site = new WebSite())
                {
                    site.Login();
                    site.Get("/Alarms/AlarmHistory01.aspx");
                    // Chooses the custom interval as a postback from the custom control before any
                    // dates are posted.
                    site.Post("/Alarms/AlarmHistory01.aspx", new Dictionary<string, string> { { "ctl00$ContentArea$interval", "custom" } }, "ctl00$ContentArea$custom");
                    DateTime from = now.AddMinutes(-90);
                    // Posts the range as a postback from the To minute picker.
                    site.Post("/Alarms/AlarmHistory01.aspx", Range(from, now), "ctl00$ContentArea$UcDateTimeTo$minuteValue");

                    // To is a year before From, and the configuration list is posted as well.
                    Dictionary<string, string> reversed = Range(from, from.AddYears(-1));
                    reversed["ctl00$ContentArea$lstNetworkCfg"] = config.ToString();
                    string page = site.Post("/Alarms/AlarmHistory01.aspx", reversed, Next);
                    Assert.EndsWith("/Alarms/AlarmHistory01.aspx", site.Url.AbsolutePath);
                    Assert.Contains(DictionaryFacade.GetDictionaryItem("en-GB", 0, 209), page);

                    page = site.Post("/Alarms/AlarmHistory01.aspx", Range(from, now), Next);
                    Assert.EndsWith("/Alarms/AlarmHistory02.aspx", site.Url.AbsolutePath);
                    Assert.Contains("<td>Cold room " + suffix + "</td><td>Door open</td>", page);
                    // The freezer's alarm ended before the range.
                    Assert.DoesNotContain("Freezer " + suffix, page);
                }
            }
            finally
            {
                // Cleanup deletes the alarms before the resources and instruments they point to.
                RenvoraDatabase.Scalar("DELETE FROM _AcquiredDB_x.dbo.FlashAlarms WHERE Ref_VirtInstrumentID IN (@f, @c)", new SqlParameter("@f", freezer), new SqlParameter("@c", coldRoom));
                RenvoraDatabase.Scalar("DELETE FROM VirtualConfHist WHERE IDNetConfig = @i", new SqlParameter("@i", config));
                RenvoraDatabase.Scalar("DELETE FROM VirtualResources WHERE Ref_IDVirtualInstr IN (@f, @c)", new SqlParameter("@f", freezer), new SqlParameter("@c", coldRoom));
                RenvoraDatabase.Scalar("DELETE FROM VirtualInstruments WHERE ID_VirtualInstrument IN (@f, @c)", new SqlParameter("@f", freezer), new SqlParameter("@c", coldRoom));
            }
        }

        /// <summary>
        /// The pickers of step 1's custom range, as a browser posts them.
        /// </summary>
        private static Dictionary<string, string> Range(DateTime from, DateTime to)
        {
            // Adds the custom interval choice to the picker fields so that every post keeps it.
            Dictionary<string, string> fields = WebSite.Period(from, to);
            fields["ctl00$ContentArea$interval"] = "custom";
            return fields;
        }

        /// <summary>
        /// A device of the plant's current configuration with a temperature and an alarm resource.
        /// </summary>
        private static int AddDevice(string name, string alarm, int alarmCode)
        {
            // Creates a virtual instrument valid from a day back and reads its ID back by name.
            int device = Convert.ToInt32(RenvoraDatabase.Scalar(
                "INSERT INTO VirtualInstruments (Name, ValidateStartDate) VALUES (@n, @d); SELECT MAX(ID_VirtualInstrument) FROM VirtualInstruments WHERE Name = @n",
                new SqlParameter("@n", name), new SqlParameter("@d", DateTime.Now.AddDays(-1))));
            // The resources come from helpers of the real-time and mobile alarm test classes.
            RealTimeChartTests.AddResource(device, "Temperature", 1);
            AlarmStatusMobileTests.AddAlarmResource(device, alarm, alarmCode);
            return device;
        }
    }
}
