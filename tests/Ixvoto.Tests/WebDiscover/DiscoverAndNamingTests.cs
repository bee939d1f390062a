using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using Ixvoto.Enums;
using Ixvoto.Business;
using Ixvoto.Presentation.Common;
using Ixvoto.Renvora.Business;
using Ixvoto.Tests.Renvora;
using Ixvoto.Tests.Service;
using Ixvoto.Tests.Web;
using Xunit;

namespace Ixvoto.Tests.WebDiscover
{
    /// <summary>
    /// Settings > Networks: Discover (Networks_Discover_01/_02) scans the networks through the
    /// service, as the page's asynchronous scan calls NetworksGridManager; Naming (Networks_Naming)
    /// checks the posted alarm delays against the AlarmDelay setting and saves the names.
    /// </summary>
    public class DiscoverAndNamingTests : IClassFixture<RenvoraServiceHost>
    {
        public DiscoverAndNamingTests(RenvoraServiceHost host)
        {
            // As Global.asax sets the managers for the web application.
            CommandManager.Type = ManagerType.WEB;
            NetworksGridManager.Type = ManagerType.WEB;
        }

        [Fact]
        public void TheScanOfTheLanAdapterThroughTheServiceKeepsNoDeviceUnderTheDemoLicence()
        {
            NetworksGridSiteDTO site = NetworksGridManager.Instance.GetSiteDTO(true, "en-GB", false);
            NetworksGridNetworkDTO lan = site.Networks.Single(n => n.InterfacePort == 12001);

            NetworksGridPostedSiteInfo scan = new NetworksGridPostedSiteInfo();
            NetworksGridPostedNetworkInfo posted = new NetworksGridPostedNetworkInfo();
            posted.Id = lan.Id;
            posted.Selected = true;
            posted.FieldBus = lan.ScanAdapterProfile;
            posted.StartFamily = 0;
            posted.StartAddress = 1;
            posted.EndFamily = 255;
            posted.EndAddress = 255;
            scan.PostedNetworks.Add(posted);

            // The LAN adapter is found by the DAM only (not yet in the database); the scan sends it
            // to discovery, and the DAM stand-in's two controllers are dropped by the demo licence,
            // so no new configuration comes back.
            NetworksGridSiteDTO scanned = NetworksGridManager.Instance.ScanSite(scan, "en-GB");
            Assert.Empty(scanned.Networks);
        }

        /// <summary>
        /// Goes through the wizard's steps on the served site, signed in, with no network ticked for
        /// the scan, and saves the networks that come back.
        /// </summary>
        internal static void SaveDiscovery(WebSite site)
        {
            site.Get("/Settings/Networks_Discover.aspx");
            site.Get("/Settings/Networks_Discover_01.aspx");
            site.Post("/Settings/Networks_Discover_01.aspx", new Dictionary<string, string>(), "ctl00$ToolbarArea$ToolBar1$ilbNext");
            for (int i = 0; i < 60 && !site.Url.AbsolutePath.EndsWith("_02.aspx"); i++)
            {
                Thread.Sleep(500);
                site.Get("/Settings/Networks_Discover_011.aspx");
            }
            site.Post("/Settings/Networks_Discover_02.aspx", new Dictionary<string, string>(), "ctl00$ToolbarArea$ToolBar1$ilbGridSave");
            Assert.EndsWith("/Settings/Networks_SavedMessage.aspx", site.Url.AbsolutePath);
        }

        /// <summary>
        /// The wizard's save opens a new network configuration.
        /// </summary>
        [Fact]
        public void TheDiscoveryResultIsSavedFromTheWizard()
        {
            int config = Convert.ToInt32(RenvoraDatabase.Scalar("SELECT COALESCE(MAX(IDNetConfig), 0) FROM VirtualConfHist"));
            int logged = Convert.ToInt32(RenvoraDatabase.Scalar("SELECT COALESCE(MAX(ID), 0) FROM LoggingData"));
            try
            {
                using (WebSite site = new WebSite())
                {
                    site.Login();
                    SaveDiscovery(site);
                }
                Assert.Equal(1, Convert.ToInt32(RenvoraDatabase.Scalar("SELECT COUNT(*) FROM VirtualConfHist WHERE IDNetConfig > @c", new SqlParameter("@c", config))));
            }
            finally
            {
                RenvoraDatabase.Scalar("DELETE FROM VirtualConfHist WHERE IDNetConfig > @c; DELETE FROM LoggingData WHERE ID > @l", new SqlParameter("@c", config), new SqlParameter("@l", logged));
            }
        }

        [Fact]
        public void TheNamingSaveRefusesADelayAboveTheAlarmDelaySettingAndSavesThroughTheService()
        {
            // As the page reads the limit: the AlarmDelay setting (0 in the seed), 24 without it.
            var values = new GenericSettingsManager().GetDictionary();
            int alarmDelay = values.ContainsKey("AlarmDelay") ? Convert.ToInt32(values["AlarmDelay"]) : 24;

            NetworksGridSiteDTO site = NetworksGridManager.Instance.GetSiteDTO(true, "en-GB", false);
            NetworksGridPostedSiteInfo posted = new NetworksGridPostedSiteInfo();
            NetworksGridPostedNetworkInfo network = new NetworksGridPostedNetworkInfo();
            network.Id = site.Networks[0].Id;
            NetworksGridPostedDeviceInfo device = new NetworksGridPostedDeviceInfo();
            device.Id = "1";
            device.Name = "Cold room";
            NetworksGridPostedResourceInfo resource = new NetworksGridPostedResourceInfo("0", ResourceType.DigitalSensor);
            resource.Id = "1";
            resource.Name = "Door";
            resource.Delay = alarmDelay + 1;
            device.PostedResources.Add(resource);
            network.PostedDevices.Add(device);
            posted.PostedNetworks.Add(network);
            Assert.False(posted.AlarmDelayIsValid(alarmDelay));

            // Under the demo licence the site keeps no device, so the save names nothing.
            resource.Delay = alarmDelay;
            Assert.True(posted.AlarmDelayIsValid(alarmDelay));
            NetworksGridManager.Instance.SaveSite(posted, LogicalDataChange.AnagraphicAndCommands);
            Assert.Equal(site.Networks.Count, NetworksGridManager.Instance.GetSiteDTO(true, "en-GB", false).Networks.Count);
        }
    }
}
