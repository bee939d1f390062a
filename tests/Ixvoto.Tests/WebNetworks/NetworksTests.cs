using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Hosting;
using Ixvoto.Business;
using Ixvoto.BusinessObjects;
using Ixvoto.Enums;
using Ixvoto.Presentation.Common;
using Ixvoto.Presentation.Web.UC;
using Ixvoto.Tests.Renvora;
using Ixvoto.Tests.Service;
using Xunit;

namespace Ixvoto.Tests.WebNetworks
{
    /// <summary>
    /// Settings > Networks (Networks_View, Networks_Maintenance, Networks_FieldBus, Networks_SavedMessage)
    /// through the calls the pages make, against the running service and its DAM stand-in (one LAN
    /// adapter; the demo licence keeps every device out).
    /// </summary>
    public class NetworksTests : IClassFixture<RenvoraServiceHost>
    {
        public NetworksTests(RenvoraServiceHost host)
        {
            // As Global.asax sets them.
            NetworksGridManager.Type = ManagerType.WEB;
            CommandManager.Type = ManagerType.WEB;
            ActivityLoggingManager.Type = ManagerType.WEB;
        }

        /// <summary>
        /// A form posted to a page, as HttpRequest.Form reads it.
        /// </summary>
        private sealed class PostedForm : SimpleWorkerRequest
        {
            private readonly byte[] _body;

            public PostedForm(string body) : base("/", "/", "Settings/Networks_Maintenance.aspx", "", new StringWriter())
            {
                _body = Encoding.ASCII.GetBytes(body);
            }

            public override string GetHttpVerbName() { return "POST"; }
            public override byte[] GetPreloadedEntityBody() { return _body; }
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }

            public override string GetKnownRequestHeader(int index)
            {
                if (index == HeaderContentType) return "application/x-www-form-urlencoded";
                if (index == HeaderContentLength) return _body.Length.ToString();
                return base.GetKnownRequestHeader(index);
            }
        }

        private static NetworksGridNetworkDTO LanAdapter()
        {
            return NetworksGridManager.Instance.GetSiteDTO(false, "en-GB", false).Networks.Single(n => n.DeviceType == "LAN ADAPTER");
        }

        [Fact]
        public void TheViewListsThePlantsNetworks()
        {
            NetworksGridNetworkDTO lan = LanAdapter();
            Assert.Equal(12001, lan.InterfacePort);
            Assert.Empty(lan.Devices);
        }

        /// <summary>
        /// Maintenance and field bus pages read the posted grid and save it through the service; a
        /// field bus value that is no number is read as 0, and the site is reloaded unchanged. Runs
        /// in its own application domain: on Mono a request takes over the configuration of the
        /// domain it runs in, and the other tests read their connection strings from it.
        /// </summary>
        [Fact]
        public void MaintenanceAndFieldBusSavesReadThePostedGridAndKeepTheSite()
        {
            AppDomainSetup setup = AppDomain.CurrentDomain.SetupInformation;
            AppDomain domain = AppDomain.CreateDomain("PostedGrid", null, setup);
            try
            {
                var runner = (PostedGridRunner)domain.CreateInstanceAndUnwrap(typeof(PostedGridRunner).Assembly.FullName, typeof(PostedGridRunner).FullName);
                Assert.Equal("True,0,True", runner.Run());
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        public class PostedGridRunner : MarshalByRefObject
        {
            public string Run()
            {
                new NetworksTests(null);
                NetworksGridNetworkDTO lan = LanAdapter();
                HttpRequest request = new HttpContext(new PostedForm("chkifc_" + lan.Id + "=on&fieldbusifc" + lan.Id + "=abc")).Request;

                NetworksGridPostedSiteInfo posted = NetworksGrid.LoadPostedItems(request, new[] { lan }, 3);
                NetworksGridPostedNetworkInfo network = posted.GetPostedNetworkInfo(lan.Id);

                NetworksGridManager.Instance.SaveSite(posted, LogicalDataChange.NetworkSubLevelEdition);
                NetworksGridManager.Instance.SaveSite(NetworksGrid.LoadPostedItems(request, new[] { lan }, 2), LogicalDataChange.Networks);
                return network.Selected + "," + (int)network.FieldBus + "," + (lan.InterfacePort == LanAdapter().InterfacePort);
            }
        }

        [Fact]
        public void TheSavedMessageLogsTheNetworkSetupChange()
        {
            string user = "net" + Guid.NewGuid().ToString("N").Substring(0, 8);
            ActivityLoggingManager.Instance.SaveData(user, "Administrators", ActivityFunctionalityEnumeratedAction.SystemSettings_Network_Setup_ModifyNetworkSetupSite,
                ActivityLoggingManager.Instance.GetMaxIdNetConfig().ToString());
            try
            {
                Assert.Equal((int)ActivityFunctionalityEnumeratedAction.NetworkConfigurationModify,
                    Convert.ToInt32(RenvoraDatabase.Scalar("SELECT IDLogginContextActions FROM LoggingData WHERE UserName = @u", new System.Data.SqlClient.SqlParameter("@u", user))));
            }
            finally
            {
                RenvoraDatabase.Scalar("DELETE FROM LoggingData WHERE UserName = @u", new System.Data.SqlClient.SqlParameter("@u", user));
            }
        }
    }
}
