/*
 * Tests the remote display and layout-choice calls the web pages make, against the service the
 * class fixture starts. Each test first has the managers switched to their web type by the
 * constructor. The mask test writes a mask file and a configuration-type file under the RVD root
 * folder, then resolves the device through ConfigurationTypeReader. It then starts RVD mode, reads
 * the display layout and polls the mask status until the text element is filled, and finally stops
 * the mode and removes both files. The layout test saves a uniquely named layout, reads it back
 * and deletes it.
 */
using System;
using System.IO;
using System.Linq;
using Ixvoto.Business;
using Ixvoto.BusinessObjects;
using Ixvoto.Enums;
using Ixvoto.Presentation.Common;
using Ixvoto.Renvora.Business;
using Ixvoto.Tests.Service;
using Xunit;

namespace Ixvoto.Tests.WebLayout
{
    /// <summary>
    /// The remote display (RVD01/LayoutToRVD, RVD02 with RVD.aspx) and the layout choice (Layout01)
    /// through the calls the pages make, against the running service and its DAM stand-in.
    /// </summary>
    public class RemoteDisplayTests : IClassFixture<RenvoraServiceHost>
    {
        // The LAN adapter and its first controller (EWPLUS 974, display "TEMP  -18.5 C") of
        // stubs/DAMSERVERLib/DAMSERVER.network.xml.
        private const int Serial = 12001, Address = 1, Family = 20, Model = 2;

        /// <summary>
        /// xUnit builds a new instance for each test, so the manager types are set again before
        /// every test; the host argument is unused, but asking for it makes xUnit start the shared
        /// service once for the class.
        /// </summary>
        public RemoteDisplayTests(RenvoraServiceHost host)
        {
            // As Global.asax sets them.
            CommandManager.Type = ManagerType.WEB;
            RVDManager.Type = ManagerType.WEB;
            LayoutPageManager.Type = ManagerType.WEB;
            NetworksGridManager.Type = ManagerType.WEB;
            SupervisorManager.Type = ManagerType.WEB;
            SchedulerManager.Type = ManagerType.WEB;
        }

        /// <summary>
        /// RVD01 lists the site's networks for the device choice.
        /// </summary>
        [Fact]
        public void TheDeviceChoiceListsTheSite()
        {
            NetworksGridSiteDTO site = NetworksGridManager.Instance.GetSiteDTO(false, "en-GB", false);
            // Matches on InterfacePort, so it passes however the network is named, as long as one
            // has port 12001.
            Assert.Contains(site.Networks, n => n.InterfacePort == Serial);
        }

        /// <summary>
        /// The site manager runs commands only while the data acquisition runs; the status the web
        /// pages read from the service says it doesn't (demo licence), so the page shows its message.
        /// </summary>
        [Fact]
        public void TheSiteManagerWaitsForTheDataAcquisition()
        {
            // The SupervisorStatus properties checked below are static and only reflect the
            // service after this refresh.
            SupervisorStatusHelper.Update();

            Assert.Equal(ServiceStatus.Running, SupervisorStatus.ServiceStatus);
            // NotEqual rather than a fixed state, so any state other than Run passes.
            Assert.NotEqual(DataAcquisitionStatus.Run, SupervisorStatus.DataAcquisitionStatus);
        }

        [Fact]
        public void TheMaskOfTheDeviceModelShowsTheDisplayOfTheDevice()
        {
            // Both the mask folder and the configuration file go under this root, where
            // ConfigurationTypeReader and RVDManager look for them.
            string root = GenericSettingsManager.GetGenericSetting("RVDRootFolder").Value;
            string folder = Path.Combine(root, "WebLayoutTest");
            Directory.CreateDirectory(folder);
            // Text element 7 takes 5 characters from offset 6 of the device display, so "TEMP
            // -18.5 C" gives "-18.5"; the single key sends function code 31.
            File.WriteAllText(Path.Combine(folder, "ewplus974.xml"),
                "<Mask><HeaderInformation><Bitmap>ewplus974.png</Bitmap></HeaderInformation>" +
                "<Elements><Text Id=\"7\" Left=\"20\" Top=\"10\" Offset=\"6\" Length=\"5\" /></Elements>" +
                "<Keys><Key Id=\"1\" Left=\"5\" Top=\"60\" Width=\"20\" Height=\"20\" FunctionCode=\"31\" /></Keys></Mask>");
            // Maps MicroFamily 20 and PoliCode 2 (Family and Model) to the test folder and model
            // file; WriteAllText replaces any existing file at this path, and the outer finally
            // deletes it.
            string configuration = Path.Combine(root, ConfigurationTypeReader.CONFIGURATION_FILE);
            File.WriteAllText(configuration, "<ConfigurationTypes><ConfigurationType MicroFamily=\"20\" PoliCode=\"2\" " +
                "FwMaskFolder=\"WebLayoutTest\" ModelFileName=\"ewplus974.xml\" FactoryCode=\"EWPLUS974\" /></ConfigurationTypes>");
            try
            {
                // Single throws unless exactly one current network has port 12001.
                PhysicalNetwork network = CommandManager.Instance.GetCurrentNetworks().Single(n => n.InterfacePort == Serial);
                RvdDeviceInfo device = new RvdDeviceInfo { NetworkHandle = network.Handle, NetworkAddressNumber = Address, MicroFamily = Family, PoliCode = Model };
                // The reader returns the device with FwMaskFolder, ModelFileName and FactoryCode
                // filled in from the matching configuration entry.
                device = new ConfigurationTypeReader().ReadConfiguration(device, root);
                Assert.Equal("WebLayoutTest", device.FwMaskFolder);

                // RVD mode must be started before the display and status calls; the inner finally
                // stops it even when an assert fails.
                RVDManager.Instance.StartRVDMode(device.NetworkHandle, device.NetworkAddressNumber, device.FwMaskFolder, device.ModelFileName);
                try
                {
                    DisplayRVD display = RVDManager.Instance.GetDisplayRVD(device.NetworkHandle, device.NetworkAddressNumber);
                    // The image URL is built from the mask folder and the Bitmap named in the mask
                    // header.
                    Assert.EndsWith("/WebLayoutTest/ewplus974.png", display.general.imageUrl);
                    Assert.Equal(20, display.elements.Single().Left);
                    Assert.Equal(31, display.keys.Single().FunctionCode);

                    MaskStatusRVD status = null;
                    // Polls at most 20 times at 500 ms, about 10 seconds, and stops as soon as the
                    // single text element has text.
                    for (int i = 0; i < 20 && (status == null || string.IsNullOrEmpty(status.display.elements.Single().text)); i++)
                    {
                        System.Threading.Thread.Sleep(500);
                        status = RVDManager.Instance.GetMaskStatusRVD(device.NetworkHandle, device.NetworkAddressNumber, device.FactoryCode);
                    }
                    Assert.Equal(7, status.display.elements.Single().id);
                    Assert.Equal("-18.5", status.display.elements.Single().text);
                }
                finally
                {
                    RVDManager.Instance.StopRVDMode(device.NetworkHandle, device.NetworkAddressNumber);
                }
            }
            finally
            {
                // Cleanup runs after RVD mode has been stopped by the inner finally.
                File.Delete(configuration);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// A model the RVD folder has no mask for is read as the common resources folder, which
        /// RVD01 answers with its restart advice instead of starting the display.
        /// </summary>
        [Fact]
        public void AModelWithoutAMaskHasNone()
        {
            // PoliCode 999 has no entry in the configuration file, so the reader falls back.
            RvdDeviceInfo device = new ConfigurationTypeReader().ReadConfiguration(new RvdDeviceInfo { MicroFamily = Family, PoliCode = 999 },
                GenericSettingsManager.GetGenericSetting("RVDRootFolder").Value);

            Assert.Equal("RESOURCES", device.FwMaskFolder);
            Assert.Null(device.ModelFileName);
        }

        [Fact]
        public void TheSavedLayoutsAreOfferedForViewing()
        {
            // A 6-character GUID suffix keeps the name unique, so the Single lookup below cannot
            // match a leftover layout.
            string name = "WebLayout " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // The LayoutActions value cast to int chooses whether LayoutPersister saves or
            // deletes.
            LayoutPageManager.Instance.LayoutPersister(new LayoutPageHeader { Name = name, Resolution = "1024", BackColor = 255 }, (int)Ixvoto.Presentation.Web.Common.LayoutActions.Save);
            // Single throws unless the save stored exactly one layout with this name.
            LayoutPageHeader header = LayoutPageManager.Instance.LoadLayouts().Single(l => l.Name == name);
            try
            {
                Assert.Equal("1024", header.Resolution);
            }
            finally
            {
                // Deletes through the header as loaded, not the one built for the save.
                LayoutPageManager.Instance.LayoutPersister(header, (int)Ixvoto.Presentation.Web.Common.LayoutActions.Delete);
            }
            // Runs only when the try block passed, after the delete in finally.
            Assert.DoesNotContain(LayoutPageManager.Instance.LoadLayouts(), l => l.Name == name);
        }
    }
}
