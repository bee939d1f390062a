/*
 * Drives the data archive pages of the served site through a signed-in WebSite. The constructor
 * writes the data into _RestoreDB_x and Dispose deletes it again. xUnit creates a new instance for
 * each test, so every test starts from configuration 9001 with twenty-one devices, three values
 * and two alarms, all dated relative to that instance's _now. A test follows the site's order:
 * sign in, open the archive page, follow a tab's link, post a period to step 1, then post ticked
 * resources to step 2. The plant view helpers Tick, Boxes and DrawsARedCurve are shared with
 * HistoricalPagesTests. As a class fixture, one RenvoraServiceHost serves all tests of the class.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using Ixvoto.Tests.Renvora;
using Ixvoto.Tests.Service;
using Ixvoto.Tests.Web;
using Ixvoto.Tests.WebData;
using Xunit;

namespace Ixvoto.Tests.WebArchive
{
    /// <summary>
    /// Data > Data archive on the served site, signed in, over a restored archive (configuration
    /// 9001 with two devices, their values and alarms of the last days, and nineteen more devices):
    /// the table and chart tabs (DataArchive_Historical01, _02 with its "selected only" choice and
    /// pages, _HistoricalTable, _HistoricalChart) and the alarms tab (DataArchive_HistoricalAlarms_01, _02).
    /// </summary>
    public class DataArchivePagesTests : IClassFixture<RenvoraServiceHost>, IDisposable
    {
        /// <summary>
        /// The toolbar's Next button, posted as the control that submits each step's form.
        /// </summary>
        const string Next = "ctl00$ToolbarArea$ToolBar1$ilbNext";
        /// <summary>
        /// Fixed once per instance, so the dates inserted and the periods posted in the tests
        /// agree.
        /// </summary>
        readonly DateTime _now = DateTime.Now;
        // Nineteen more devices, so that the plant view (twenty devices a page) has a second page.
        static readonly IEnumerable<int> Shelves = Enumerable.Range(903, 19);

        public DataArchivePagesTests()
        {
            // The configuration starts thirty days back. Values and alarms sit two days back
            // (@day) and one hour after that (@hour), so a period covering the last three days
            // holds all of them.
            SqlParameter start = new SqlParameter("@start", _now.AddDays(-30)), day = new SqlParameter("@day", _now.AddDays(-2)), hour = new SqlParameter("@hour", _now.AddDays(-2).AddHours(1));
            // The devices are 901, 902 and 903 to 921. Each resource id is the device id times ten
            // plus one, so 903 gives 9031, matching 9011 and 9021. Only 9011 and 9021 get values,
            // and only 901 and 902 get alarms.
            RenvoraDatabase.Scalar("INSERT INTO _RestoreDB_x.dbo.PlantInfo (PlantType, PlantName, InsertType) VALUES (0, 'Test plant', 0); " +
                "INSERT INTO _RestoreDB_x.dbo.VirtualConfHist (IDNetConfig, TimeStamp) VALUES (9001, @start); " +
                "INSERT INTO _RestoreDB_x.dbo.VirtualConfxVirtualInst (IdVirtualConf, IdVirtualInstr, VIName) VALUES (9001, 901, 'Cold room'), (9001, 902, 'Freezer'), " + string.Join(", ", Shelves.Select(i => "(9001, " + i + ", 'Shelf')")) + "; " +
                "INSERT INTO _RestoreDB_x.dbo.VirtualInstxVirtualRes (IdVirtualInst, IdVirtualRes, VRName, VRResType, VRMeasureUnit) VALUES (901, 9011, 'Temperature', 1, 0), (902, 9021, 'Temperature', 1, 1), " +
                string.Join(", ", Shelves.Select(i => "(" + i + ", " + (i * 10 + 1) + ", 'Temperature', 1, 0)")) + "; " +
                "INSERT INTO _RestoreDB_x.dbo.HistoricalData (LogResID, Value, TimeStamp) VALUES (9011, 4.5, @day), (9011, 5.5, @hour), (9021, -20.5, @day); " +
                "INSERT INTO _RestoreDB_x.dbo.FlashAlarms (Ref_VirtInstrumentID, AlarmCode, TimeStamp, AlarmState) VALUES (901, 1637, @day, 1), (902, 1637, @hour, 1)",
                start, day, hour);
        }

        public void Dispose()
        {
            // Deletes by the same keys the constructor used; BETWEEN 901 AND 921 covers the two
            // named devices and the nineteen shelves.
            RenvoraDatabase.Scalar("DELETE FROM _RestoreDB_x.dbo.PlantInfo WHERE PlantType = 0; DELETE FROM _RestoreDB_x.dbo.VirtualConfHist WHERE IDNetConfig = 9001; " +
                "DELETE FROM _RestoreDB_x.dbo.VirtualConfxVirtualInst WHERE IdVirtualConf = 9001; DELETE FROM _RestoreDB_x.dbo.VirtualInstxVirtualRes WHERE IdVirtualInst BETWEEN 901 AND 921; " +
                "DELETE FROM _RestoreDB_x.dbo.HistoricalData WHERE LogResID IN (9011, 9021); DELETE FROM _RestoreDB_x.dbo.FlashAlarms WHERE Ref_VirtInstrumentID IN (901, 902)");
        }

        /// <summary>
        /// The step-1 form: the period from one date to the other, configuration 9001.
        /// </summary>
        static Dictionary<string, string> Period(DateTime from, DateTime to)
        {
            Dictionary<string, string> values = WebSite.Period(from, to);
            // Adds the configuration list's field, set to 9001, to the period fields that
            // WebSite.Period returns.
            values["ctl00$ContentArea$lstNetworkCfg"] = "9001";
            return values;
        }

        /// <summary>
        /// Signs in and opens the tab from the archive page; its first step.
        /// </summary>
        static void Tab(WebSite site, string tab)
        {
            site.Login();
            string page = site.Get("/Data/DataArchive.aspx");
            // The tab argument is used as a regex fragment, so callers escape ? as \\?. The test
            // follows the first href on the archive page whose path begins with /Data/ followed by
            // that fragment.
            site.Get(Regex.Match(page, "href=\"(/Data/" + tab + "[^\"]*)\"").Groups[1].Value);
        }

        [Fact]
        public void TheTableTabShowsTheRestoredValuesOfThePeriodAndRefusesAReversedOne()
        {
            using (WebSite site = new WebSite())
            {
                Tab(site, "DataArchive_Historical01.aspx\\?type=Table");
                // The path is kept together with its query, so the posts below return to the same
                // step 1.
                string step1 = site.Url.PathAndQuery;

                // The period is given reversed, from one day back to three days back. The browser
                // stays on step 1 and the timeIntervalError span is rendered.
                string page = site.Post(step1, Period(_now.AddDays(-1), _now.AddDays(-3)), Next);
                Assert.Equal(step1, site.Url.PathAndQuery);
                Assert.Matches("<span id=\"ctl00_ContentArea_timeIntervalError\"[^>]*>", page);

                // A valid period of the last three days moves the browser on to step 2.
                string step2 = site.Post(step1, Period(_now.AddDays(-3), _now), Next);
                Assert.EndsWith("/Data/DataArchive_Historical02.aspx", site.Url.AbsolutePath);

                // "Selected only" shows the ticked resource alone.
                Dictionary<string, string> selectedOnly = HistoricalPagesTests.Tick(step2, 9011);
                // The second rdbDisplay radio value on the step-2 page is posted as the
                // selected-only choice. It is picked by position, so the order of the radio
                // buttons matters.
                selectedOnly["ctl00$ContentArea$rdbDisplay"] = Regex.Matches(step2, "name=\"ctl00\\$ContentArea\\$rdbDisplay\" value=\"([^\"]*)\"")[1].Groups[1].Value;
                page = site.Post("/Data/DataArchive_Historical02.aspx", selectedOnly);
                Assert.Equal("+9011", HistoricalPagesTests.Boxes(page));

                // Nothing ticked: every device, twenty a page.
                string[] first = HistoricalPagesTests.Boxes(step2).Split(',');
                // Twenty-one devices at twenty per page leave twenty boxes on the first page.
                Assert.Equal(20, first.Length);
                // Paging is a postback from the plant view grid with __EVENTARGUMENT set to
                // Page$2, which is the argument an ASP.NET GridView pager sends.
                page = site.Post("/Data/DataArchive_Historical02.aspx", new Dictionary<string, string> { { "__EVENTARGUMENT", "Page$2" } }, "ctl00$ContentArea$ucPlantView01$gP");
                string second = HistoricalPagesTests.Boxes(page);
                // The second page holds a single box whose id starts with 9, and that id is not on
                // the first page.
                Assert.Matches("^9\\d+$", second);
                Assert.DoesNotContain(second, first);
                page = site.Post("/Data/DataArchive_Historical02.aspx", new Dictionary<string, string> { { "__EVENTARGUMENT", "Page$1" } }, "ctl00$ContentArea$ucPlantView01$gP");
                // Back on page 1, the same boxes return in the same order.
                Assert.Equal(first, HistoricalPagesTests.Boxes(page).Split(','));

                // Ticking both resources and pressing Next opens the table step.
                page = site.Post("/Data/DataArchive_Historical02.aspx", HistoricalPagesTests.Tick(page, 9011, 9021), Next);
                Assert.EndsWith("/Data/DataArchive_HistoricalTable.aspx", site.Url.AbsolutePath);
                Assert.Matches("Cold room.*Freezer", page);
                // Rows come in time order. At @day the columns hold 4.5 and -20.5. At @hour they
                // hold 5.5 and an empty Freezer cell, because 9021 has no value at that time.
                Assert.Matches(@">4.5</td><td align=""center"">-20.5</td>[\s\S]*>5.5</td><td align=""center""></td>", page);
            }
        }

        [Fact]
        public void TheTableWithoutAnArchivePeriodInSessionGoesBackToTheFirstStep()
        {
            using (WebSite site = new WebSite())
            {
                site.Login();
                // No archive period has been chosen in this session, so the table page is expected
                // to send the browser back to step 1.
                site.Get("/Data/DataArchive_HistoricalTable.aspx");
                Assert.EndsWith("/Data/DataArchive_Historical01.aspx", site.Url.AbsolutePath);
            }
        }

        [Fact]
        public void TheRestoreButtonIsLabelledRestore()
        {
            // Adds text for item 1131 of module 1 in language 44. The finally block removes it
            // even when the assertion fails, because Dispose does not delete these rows.
            RenvoraDatabase.Scalar("INSERT INTO ModulesStrings (IDLanguage, IDModule, IDDictionary, StringText) VALUES (44, 1, 1131, 'Restore')");
            try
            {
                using (WebSite site = new WebSite())
                {
                    site.Login();
                    string page = site.Get("/Data/DataArchive.aspx");
                    // Reads the text of the anchor whose id ends with ilbRestoreDatabase.
                    Assert.Equal("Restore", Regex.Match(page, "<a[^>]*id=\"[^\"]*ilbRestoreDatabase\"[^>]*>([^<]*)</a>").Groups[1].Value);
                }
            }
            finally
            {
                RenvoraDatabase.Scalar("DELETE FROM ModulesStrings WHERE IDLanguage = 44 AND IDModule = 1 AND IDDictionary = 1131");
            }
        }

        [Fact]
        public void TheChartTabDrawsTheRestoredValuesAndKeepsTheAxisSideChosen()
        {
            using (WebSite site = new WebSite())
            {
                Tab(site, "DataArchive_Historical01.aspx\\?type=Chart");
                string page = site.Post(site.Url.PathAndQuery, Period(_now.AddDays(-3), _now), Next);
                // Tick posts #FF0000 as each resource's colour, which is the red that
                // DrawsARedCurve then looks for in the PNG.
                page = site.Post("/Data/DataArchive_Historical02.aspx", HistoricalPagesTests.Tick(page, 9011, 9021), Next);
                Assert.EndsWith("/Data/DataArchive_HistoricalChart.aspx", site.Url.AbsolutePath);
                Assert.True(HistoricalPagesTests.DrawsARedCurve(page));
                // Presses the chart configuration button. The returned page is not kept; the loop
                // below posts its settings to the chart page after this postback.
                site.Post("/Data/DataArchive_HistoricalChart.aspx", new Dictionary<string, string>(), "ctl00$ToolbarArea$ToolBar1$ilbChartCfg");

                // One axis a unit, the first on the left, the second on the right; each saved on
                // the side chosen.
                foreach (string[] sides in new[] { new[] { "1", "0" }, new[] { "0", "1" } })
                {
                    // ctl02 and ctl03 are the first and second axis rows. sides gives their
                    // PositionAxis values, posted once as 1 and 0 and then swapped.
                    page = site.Post("/Data/DataArchive_HistoricalChart.aspx", new Dictionary<string, string> {
                        { "ctl00$ContentArea$axes$ctl02$PositionAxis", sides[0] }, { "ctl00$ContentArea$axes$ctl03$PositionAxis", sides[1] },
                        { "ctl00$ContentArea$saveChartConfig", "Save" } });
                    // For each PositionAxis select, the lazy group skips the unselected options up
                    // to the selected one and captures that option's value. The first two matches
                    // are the two axes, in page order.
                    MatchCollection selected = Regex.Matches(page, "PositionAxis\"[^>]*>\\s*(?:<option[^>]*>[^<]*</option>\\s*)*?<option selected=\"selected\" value=\"(\\d)\">");
                    // Both selected values must equal what was posted, which shows each side
                    // survived the save and the page reload.
                    Assert.Equal(sides, new[] { selected[0].Groups[1].Value, selected[1].Groups[1].Value });
                }
            }
        }

        [Fact]
        public void TheAlarmsTabListsTheRestoredAlarmsOfThePeriod()
        {
            using (WebSite site = new WebSite())
            {
                Tab(site, "DataArchive_HistoricalAlarms_01.aspx");
                // The period runs from three days back to thirty minutes after @day. The Cold room
                // alarm at @day falls inside it, while the Freezer alarm at @hour falls after its
                // end.
                string page = site.Post("/Data/DataArchive_HistoricalAlarms_01.aspx", Period(_now.AddDays(-3), _now.AddDays(-2).AddMinutes(30)), Next);
                Assert.EndsWith("/Data/DataArchive_HistoricalAlarms_02.aspx", site.Url.AbsolutePath);
                Assert.Contains("<td>Cold room</td><td>No link</td>", page);
                Assert.DoesNotContain("Freezer", page);
            }
        }
    }
}
