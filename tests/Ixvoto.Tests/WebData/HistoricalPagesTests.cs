/*
 * Walks the historical table and chart pages of the served site, using two devices, their
 * resources, a configuration, values and a chart profile that the constructor inserts and Dispose
 * removes. The constructor's ids flow into the posted forms. StepTwo posts step 1 with the profile
 * and the configuration, Tick builds the step-2 form from the rendered plant view, and Boxes,
 * Configurations and DrawsARedCurve read the pages that come back. The archive tests reuse Tick,
 * Boxes and DrawsARedCurve, which is why those three are internal. Values are written to
 * _AcquiredDB_x, while devices, resources, configurations and profiles go to the site's own
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Ixvoto.Dictionary;
using Ixvoto.Tests.Renvora;
using Ixvoto.Tests.Service;
using Ixvoto.Tests.Web;
using Ixvoto.Tests.WebDiscover;
using Xunit;

namespace Ixvoto.Tests.WebData
{
    /// <summary>
    /// Data > Historical table / chart on the served site, signed in: step 1 (HistoricalTable_01)
    /// picks the profile, the last day and the plant's configuration, step 2 (HistoricalTable_02)
    /// the resources of two devices, step 3 shows their values as a table (HistoricalTable_03) or
    /// a chart (HistoricalChart_03) whose settings page (HistoricalChartConfig) edits the same
    /// profile. Step 2 shows the profile's resources, "*" all of the configuration's; after a
    /// discovery save a period before it still shows the configuration the save closed.
    /// </summary>
    public class HistoricalPagesTests : IClassFixture<RenvoraServiceHost>, IDisposable
    {
        const string Next = "ctl00$ToolbarArea$ToolBar1$ilbNext";
        /// <summary>
        /// Ids read back from the database; they are used both in the posted forms and in Dispose.
        /// </summary>
        readonly int _coldRoom, _freezer, _config, _profile;
        /// <summary>
        /// Index 0 is the cold room's resource and index 1 is the freezer's. Only index 0 is in the
        /// profile.
        /// </summary>
        readonly int[] _resources;

        public HistoricalPagesTests()
        {
            DateTime now = DateTime.Now;
            _coldRoom = AddDevice("Cold room");
            _freezer = AddDevice("Freezer");
            _resources = new[] { AddResource(_coldRoom, "Temperature"), AddResource(_freezer, "Temperature") };
            // A configuration dated one day back, with the cold room's id as StartVirtInstrID and
            // the freezer's as EndVirtInstrID. Its id is taken as the largest IDNetConfig once the
            // row is in.
            _config = Convert.ToInt32(RenvoraDatabase.Scalar(
                "INSERT INTO VirtualConfHist (TimeStamp, StartVirtInstrID, EndVirtInstrID) VALUES (@d, @a, @b); SELECT MAX(IDNetConfig) FROM VirtualConfHist",
                new SqlParameter("@d", now.AddDays(-1)), new SqlParameter("@a", _coldRoom), new SqlParameter("@b", _freezer)));
            // Inserts four values. At 50 and 20 minutes ago, the cold room gets minutes/10 (5.0
            // and 2.0) and the freezer gets -minutes (-50 and -20). These are the figures the
            // table assertions expect.
            foreach (int minutes in new[] { 50, 20 })
                for (int i = 0; i < 2; i++)
                    RenvoraDatabase.Scalar("INSERT INTO _AcquiredDB_x.dbo.HistoricalData (LogResID, Value, TimeStamp) VALUES (@r, @v, @t)",
                        new SqlParameter("@r", _resources[i]), new SqlParameter("@v", i == 0 ? minutes / 10.0 : -minutes), new SqlParameter("@t", now.AddMinutes(-minutes)));
            // A profile of the last day on a white chart, with the first device's resource.
            _profile = Convert.ToInt32(RenvoraDatabase.Scalar("SELECT COALESCE(MAX(IDGraphCfg), 0) + 1 FROM GraphCfg"));
            // The profile's period runs from one day back to the constructor's now, with one
            // GraphResources row for _resources[0].
            RenvoraDatabase.Scalar("INSERT INTO GraphCfg (IDGraphCfg, Name, IDColorBack, TypePeriod, StartPeriod, EndPeriod) VALUES (@id, 'Cold rooms', 16777215, 1, @s, @e); " +
                "INSERT INTO GraphResources (IDGraphCfg, IDResources, IDColor) VALUES (@id, @r, 255)",
                new SqlParameter("@id", _profile), new SqlParameter("@s", now.AddDays(-1)), new SqlParameter("@e", now), new SqlParameter("@r", _resources[0]));
        }

        public void Dispose()
        {
            // Rows are deleted children first: graph resources before their profile, and resources
            // before their devices.
            RenvoraDatabase.Scalar("DELETE FROM GraphResources WHERE IDGraphCfg = @id; DELETE FROM GraphCfg WHERE IDGraphCfg = @id", new SqlParameter("@id", _profile));
            RenvoraDatabase.Scalar("DELETE FROM _AcquiredDB_x.dbo.HistoricalData WHERE LogResID IN (@a, @b)", new SqlParameter("@a", _resources[0]), new SqlParameter("@b", _resources[1]));
            // The >= comparison also removes any configuration added after _config, such as the
            // one a discovery save opens.
            RenvoraDatabase.Scalar("DELETE FROM VirtualConfHist WHERE IDNetConfig >= @c", new SqlParameter("@c", _config));
            // The Hist_ rows for the two devices are deleted before the live resources and
            // devices.
            RenvoraDatabase.Scalar("DELETE FROM Hist_VirtualResources WHERE Ref_IDVirtualInstr IN (@a, @b); DELETE FROM Hist_VirtualInstruments WHERE ID_VirtualInstrument IN (@a, @b)",
                new SqlParameter("@a", _coldRoom), new SqlParameter("@b", _freezer));
            RenvoraDatabase.Scalar("DELETE FROM VirtualResources WHERE Ref_IDVirtualInstr IN (@a, @b)", new SqlParameter("@a", _coldRoom), new SqlParameter("@b", _freezer));
            RenvoraDatabase.Scalar("DELETE FROM VirtualInstruments WHERE ID_VirtualInstrument IN (@a, @b)", new SqlParameter("@a", _coldRoom), new SqlParameter("@b", _freezer));
        }

        static int AddDevice(string name)
        {
            RenvoraDatabase.Scalar("INSERT INTO VirtualInstruments (Name, ValidateStartDate) VALUES (@n, @d)", new SqlParameter("@n", name), new SqlParameter("@d", DateTime.Now.AddDays(-1)));
            // Picks the largest id among the devices that have this name.
            return Convert.ToInt32(RenvoraDatabase.Scalar("SELECT MAX(ID_VirtualInstrument) FROM VirtualInstruments WHERE Name = @n", new SqlParameter("@n", name)));
        }

        static int AddResource(int device, string name)
        {
            RenvoraDatabase.Scalar("INSERT INTO VirtualResources (Ref_IDVirtualInstr, Name, ResourceType, ValidateStartDate) VALUES (@i, @n, 1, @d)",
                new SqlParameter("@i", device), new SqlParameter("@n", name), new SqlParameter("@d", DateTime.Now.AddDays(-1)));
            // Picks the largest resource id of the device; each device here gets just one
            // resource.
            return Convert.ToInt32(RenvoraDatabase.Scalar("SELECT MAX(ID_VirtualResource) FROM VirtualResources WHERE Ref_IDVirtualInstr = @i", new SqlParameter("@i", device)));
        }

        /// <summary>
        /// The plant view's check boxes as the browser posts them once ticked, each resource in
        /// red; a hidden check box can't be ticked.
        /// </summary>
        internal static Dictionary<string, string> Tick(string page, params int[] resources)
        {
            // The test fails if the DeviceSelected input is styled display:none, before anything
            // is posted.
            Assert.DoesNotMatch("<input id='DeviceSelected'[^>]*display:none", page);
            // DeviceSelected carries the ids joined by commas, for example "9011,9021".
            Dictionary<string, string> values = new Dictionary<string, string> { { "DeviceSelected", string.Join(",", resources) } };
            foreach (int resource in resources)
                values[Regex.Match(page, "name=\"([^\"]*hC_" + resource + ")\"").Groups[1].Value] = "#FF0000";
            return values;
        }

        /// <summary>
        /// The plant view's check boxes in order, a ticked one marked with +.
        /// </summary>
        internal static string Boxes(string page)
        {
            // Matches name=DeviceSelected, an optional checked=true, then the value. For example,
            // 9011 ticked and 9021 unticked give "+9011,9021".
            return string.Join(",", Regex.Matches(page, "name=DeviceSelected (checked=true )?value='(\\d+)'").Cast<Match>().Select(m => (m.Groups[1].Success ? "+" : "") + m.Groups[2].Value));
        }

        /// <summary>
        /// True when the chart's PNG has a red curve above its legend.
        /// </summary>
        internal static bool DrawsARedCurve(string page)
        {
            // The chart comes inline as a base64 PNG data URI. If it is missing, the whole page is
            // given as the assertion's message.
            Match png = Regex.Match(page, "src=\"data:image/png;base64,([^\"]*)\"");
            Assert.True(png.Success, page);
            // The bottom 60 rows are skipped; any pixel above them exactly equal to Color.Red in
            // ARGB returns true.
            using (Bitmap chart = new Bitmap(new MemoryStream(Convert.FromBase64String(png.Groups[1].Value))))
                for (int x = 0; x < chart.Width; x++)
                    for (int y = 0; y < chart.Height - 60; y++)
                        if (chart.GetPixel(x, y).ToArgb() == Color.Red.ToArgb()) return true;
            return false;
        }

        /// <summary>
        /// Signs in, opens the menu entry and goes through step 1 with the last day; the step-2 page.
        /// </summary>
        string StepTwo(WebSite site, string type)
        {
            site.Login();
            // The Get opens step 1 in this session, then the post submits its form with Next. The
            // form holds the profile, quick selection value 1 and the constructor's configuration.
            site.Get("/Data/HistoricalTable_01.aspx?type=" + type);
            return site.Post("/Data/HistoricalTable_01.aspx?type=" + type, new Dictionary<string, string> {
                { "ctl00$ContentArea$ddlProfile", _profile.ToString() }, { "ctl00$ContentArea$rbScope", "0" },
                { "ctl00$ContentArea$interval", "quickSelection" }, { "ctl00$ContentArea$timeIntervals", "1" },
                { "ctl00$ContentArea$ddlPlantConfiguration", _config.ToString() } }, Next);
        }

        [Fact]
        public void TheTableShowsTheValuesOfTheTickedResources()
        {
            using (WebSite site = new WebSite())
            {
                string page = StepTwo(site, "Table");
                Assert.EndsWith("/Data/HistoricalTable_02.aspx", site.Url.AbsolutePath);
                Assert.Contains("Cold room", page);

                // The profile's resource, ticked; "*" shows every resource of the configuration,
                // "v" the ticked ones.
                Assert.Equal("+" + _resources[0], Boxes(page));
                // Each post re-ticks the cold room through Tick, so it stays ticked while lnbAll
                // and lnbSelected switch the list.
                page = site.Post("/Data/HistoricalTable_02.aspx", Tick(page, _resources[0]), "ctl00$ContentArea$PlantView1$lnbAll");
                Assert.Equal("+" + _resources[0] + "," + _resources[1], Boxes(page));
                page = site.Post("/Data/HistoricalTable_02.aspx", Tick(page, _resources[0]), "ctl00$ContentArea$PlantView1$lnbSelected");
                Assert.Equal("+" + _resources[0], Boxes(page));

                // Nothing ticked: the step stays with its message.
                page = site.Post("/Data/HistoricalTable_02.aspx", new Dictionary<string, string>(), Next);
                Assert.EndsWith("/Data/HistoricalTable_02.aspx", site.Url.AbsolutePath);
                // The expected message is item 361 of module 1 in en-GB, read through
                // DictionaryFacade.
                Assert.Contains(DictionaryFacade.GetDictionaryItem("en-GB", 1, 361), page);

                // The second resource is outside the profile.
                page = site.Post("/Data/HistoricalTable_02.aspx", Tick(page, _resources), Next);
                Assert.EndsWith("/Data/HistoricalTable_03.aspx", site.Url.AbsolutePath);
                Assert.Matches("Cold room.*Freezer", page);
                // Rows come oldest first: 5.0 and -50.0 from 50 minutes ago, then 2.0 and -20.0
                // from 20 minutes ago.
                Assert.Matches(@">5.0</td><td align=""center"">-50.0</td></tr>[\s\S]*>2.0</td><td align=""center"">-20.0</td></tr>", page);
            }
        }

        [Fact]
        public void StepTwoWithoutStepOnesValuesInSessionGoesBackToStepOne()
        {
            using (WebSite site = new WebSite())
            {
                site.Login();
                site.Get("/Data/HistoricalTable_02.aspx");
                Assert.EndsWith("/Data/HistoricalTable_01.aspx", site.Url.AbsolutePath);
            }
        }

        /// <summary>
        /// The configurations step 1 lists for its period.
        /// </summary>
        static string[] Configurations(string page)
        {
            // (?s) lets .*? cross line breaks up to the first </select> after the configuration
            // list's name. Every value attribute inside it is a configuration id.
            string list = Regex.Match(page, "(?s)name=\"ctl00\\$ContentArea\\$ddlPlantConfiguration\".*?</select>").Value;
            return Regex.Matches(list, "value=\"(\\d+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        [Fact]
        public void AfterADiscoverySaveThePeriodBeforeItShowsTheValuesOfTheConfigurationItClosed()
        {
            using (WebSite site = new WebSite())
            {
                site.Login();
                DiscoverAndNamingTests.SaveDiscovery(site);
                // The newest IDNetConfig after the save is taken to be the configuration the save
                // opened.
                string opened = RenvoraDatabase.Scalar("SELECT MAX(IDNetConfig) FROM VirtualConfHist").ToString();

                // The profile's last day lists the new configuration and the one it closed.
                site.Get("/Data/HistoricalTable_01.aspx?type=Table");
                Dictionary<string, string> before = new Dictionary<string, string> {
                    { "ctl00$ContentArea$ddlProfile", _profile.ToString() }, { "ctl00$ContentArea$interval", "quickSelection" } };
                // Posting without a button reposts step 1, so its list follows the profile and the
                // quick selection.
                string page = site.Post("/Data/HistoricalTable_01.aspx?type=Table", before);
                Assert.Contains(opened, Configurations(page));
                Assert.Contains(_config.ToString(), Configurations(page));

                // A period before the save: the closed configuration, not the new one, and its values.
                before["ctl00$ContentArea$interval"] = "custom";
                // Choosing custom is posted through the custom control first; WebSite.Period's
                // picker fields are then filled and posted.
                page = site.Post("/Data/HistoricalTable_01.aspx?type=Table", before, "ctl00$ContentArea$custom");
                // The period ends ten minutes ago, which is before the save this test just made.
                foreach (KeyValuePair<string, string> picker in WebSite.Period(DateTime.Now.AddDays(-1), DateTime.Now.AddMinutes(-10)))
                    before[picker.Key] = picker.Value;
                page = site.Post("/Data/HistoricalTable_01.aspx?type=Table", before);
                Assert.Contains(_config.ToString(), Configurations(page));
                Assert.DoesNotContain(opened, Configurations(page));
                before["ctl00$ContentArea$ddlPlantConfiguration"] = _config.ToString();
                page = site.Post("/Data/HistoricalTable_01.aspx?type=Table", before, Next);
                Assert.EndsWith("/Data/HistoricalTable_02.aspx", site.Url.AbsolutePath);
                page = site.Post("/Data/HistoricalTable_02.aspx", Tick(page, _resources[0]), Next);
                Assert.EndsWith("/Data/HistoricalTable_03.aspx", site.Url.AbsolutePath);
                // Only the cold room's resource is ticked, so each row holds one value: 5.0 and
                // then 2.0.
                Assert.Matches(@">5.0</td></tr>[\s\S]*>2.0</td></tr>", page);
            }
        }

        [Fact]
        public void TheChartIsAPngOfTheValuesAndItsSettingsPageEditsTheSameProfile()
        {
            using (WebSite site = new WebSite())
            {
                string page = StepTwo(site, "Chart");
                page = site.Post("/Data/HistoricalTable_02.aspx", Tick(page, _resources[0]), Next);
                Assert.EndsWith("/Data/HistoricalChart_03.aspx", site.Url.AbsolutePath);
                Assert.True(DrawsARedCurve(page));

                // The chart configuration button answers with script that opens the settings page
                // in a new window; the test fetches that page in the same session.
                page = site.Post("/Data/HistoricalChart_03.aspx", new Dictionary<string, string>(), "ctl00$ToolbarArea$ToolBar1$ilbChartCfg");
                Assert.Contains("window.open('/Data/HistoricalChartConfig.aspx'", page);
                page = site.Get("/Data/HistoricalChartConfig.aspx");
                // The profile's resource must not appear as an unselected Temperature option, and
                // viewMarker must start unchecked.
                Assert.DoesNotContain("<option value=\"" + _resources[0] + "\">Temperature</option>", page);
                Assert.DoesNotContain("checked=\"checked\"", Regex.Match(page, "<input[^>]*id=\"viewMarker\"[^>]*>").Value);

                // Markers are switched on and a header is set. After the save, a fresh Get must
                // show both, read from the same profile.
                site.Post("/Data/HistoricalChartConfig.aspx", new Dictionary<string, string> { { "viewMarker", "on" }, { "header", "Boiler room" }, { "save", "Save" } });
                page = site.Get("/Data/HistoricalChartConfig.aspx");
                Assert.Contains("checked=\"checked\"", Regex.Match(page, "<input[^>]*id=\"viewMarker\"[^>]*>").Value);
                Assert.Contains("value=\"Boiler room\"", Regex.Match(page, "<input[^>]*id=\"header\"[^>]*>").Value);
            }
        }
    }
}
