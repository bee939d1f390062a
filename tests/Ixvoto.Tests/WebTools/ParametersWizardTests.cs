/*
 * The test seeds a dictionary model, a LAN network on port 12001 and two devices at 00:01 and
 * 00:09, each stored as a physical and a virtual instrument. It then walks Parameters01 and
 * Parameters02 as a logged-in user. Choosing 00:01 reaches Parameters02, where SP reads -18.0, is
 * written to -17 and reads back -17.0. It is then written back to -18, so the next run starts from
 * the same value. Choosing 00:09 stays on Parameters01 with a dictionary message and the device
 * name.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Ixvoto.Dictionary;
using Ixvoto.Tests.Renvora;
using Ixvoto.Tests.Service;
using Ixvoto.Tests.Web;
using Xunit;

namespace Ixvoto.Tests.WebTools
{
    /// <summary>
    /// Tools > parameters on the served site: the network and device chosen in Parameters01 are
    /// those whose parameters Parameters02 reads and writes through the DAM stand-in; a device the
    /// stand-in does not answer sends Parameters02 back to step 1 with its message.
    /// </summary>
    public class ParametersWizardTests : IClassFixture<RenvoraServiceHost>
    {
        /// <summary>
        /// These are the postback names of the toolbar buttons; Post takes one as its last argument
        /// to pick the button the page handles.
        /// </summary>
        private const string Next = "ctl00$ToolbarArea$ToolBar1$ilbNext", Write = "ctl00$ToolbarArea$ToolBar1$ilbWrite", Read = "ctl00$ToolbarArea$ToolBar1$ilbRead";
        /// <summary>
        /// Prefix of the grid row that holds SP; "chk" and "txtNewValue" are appended to name its
        /// checkbox and new-value box.
        /// </summary>
        private const string SetPoint = "ctl00$ContentArea$grdParameters$ctl02$";

        [Fact]
        public void TheChosenDevicesParameterIsReadAndWrittenAndADeviceWithoutAnswerIsSentBack()
        {
            // The LAN adapter of stubs/DAMSERVERLib/DAMSERVER.network.xml with its controller at
            // address 1, and a device at an address where the stand-in has none.
            int model = Convert.ToInt32(RenvoraDatabase.Scalar("SELECT COALESCE(MAX(ID_DictInstrument), 0) + 1 FROM InstrumentsDictionary"));
            // The id comes from the query above and is inserted explicitly: an empty table gives 0
            // + 1 = 1, and a largest id of 7 gives 8. Family 20 and model 2 describe the device
            // the page will address.
            RenvoraDatabase.Scalar("INSERT INTO InstrumentsDictionary (ID_DictInstrument, MicroFamily, ModelCode, Description) VALUES (@m, 20, 2, 'EWPLUS 974')", new SqlParameter("@m", model));
            // Port 12001 is the value that Choice posts for lstNetworks and that AddDevice puts in
            // front of each address.
            int network = Convert.ToInt32(RenvoraDatabase.Scalar("INSERT INTO Networks (Name, InterfacePort) VALUES ('LAN', 12001); SELECT MAX(ID_Network) FROM Networks"));
            // The suffix makes the device names unique, so the Contains checks can only match this
            // run's rows.
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 6);
            try
            {
                AddDevice(network, model, "00:01", "Freezer " + suffix);
                AddDevice(network, model, "00:09", "Missing " + suffix);

                using (WebSite site = new WebSite())
                {
                    site.Login();
                    site.Get("/Tools/Parameters01.aspx");
                    // Next moves on only when the chosen device answers, which is why the URL is
                    // asserted before the content.
                    string page = site.Post("/Tools/Parameters01.aspx", Choice("00:01"), Next);
                    Assert.EndsWith("/Tools/Parameters02.aspx", site.Url.AbsolutePath);
                    Assert.Contains("Freezer " + suffix, page);
                    Assert.Contains("<td>SP</td>", page);

                    // Ticking the row's checkbox selects SP for the Read, which shows the value
                    // with one decimal.
                    page = site.Post("/Tools/Parameters02.aspx", new Dictionary<string, string> { { SetPoint + "chk", "on" } }, Read);
                    Assert.Contains("<td>SP</td><td>-18.0</td>", page);
                    page = site.Post("/Tools/Parameters02.aspx", new Dictionary<string, string> { { SetPoint + "chk", "on" }, { SetPoint + "txtNewValue", "-17" } }, Write);
                    Assert.Contains("<td>SP</td><td>-17.0</td>", page);
                    // Restores -18, the value the first read found.
                    site.Post("/Tools/Parameters02.aspx", new Dictionary<string, string> { { SetPoint + "chk", "on" }, { SetPoint + "txtNewValue", "-18" } }, Write);

                    site.Get("/Tools/Parameters01.aspx");
                    // The device at 00:09 gets no answer, so the page stays on step 1 and prefixes
                    // the device name with the dictionary text.
                    page = site.Post("/Tools/Parameters01.aspx", Choice("00:09"), Next);
                    Assert.EndsWith("/Tools/Parameters01.aspx", site.Url.AbsolutePath);
                    Assert.Contains(DictionaryFacade.GetDictionaryItem("en-GB", 1, 30104) + " Missing " + suffix, page);
                }
            }
            finally
            {
                // Rows are deleted child first, because virtual instruments point to physical
                // ones, physical ones to the network, and the model goes last.
                RenvoraDatabase.Scalar("DELETE FROM VirtualInstruments WHERE Ref_IDPhysInstrument IN (SELECT ID_PhysInstrument FROM PhysInstruments WHERE Ref_IDNet = @n)", new SqlParameter("@n", network));
                RenvoraDatabase.Scalar("DELETE FROM PhysInstruments WHERE Ref_IDNet = @n", new SqlParameter("@n", network));
                RenvoraDatabase.Scalar("DELETE FROM Networks WHERE ID_Network = @n", new SqlParameter("@n", network));
                RenvoraDatabase.Scalar("DELETE FROM InstrumentsDictionary WHERE ID_DictInstrument = @m", new SqlParameter("@m", model));
            }
        }

        private static Dictionary<string, string> Choice(string address)
        {
            // These are the list item values: 12001 picks the network and the address picks the
            // device on it.
            return new Dictionary<string, string> { { "ctl00$ContentArea$lstNetworks", "12001" }, { "ctl00$ContentArea$lstDevices", address } };
        }

        /// <summary>
        /// A device of the network with its acquired view (the virtual instrument of the same description).
        /// </summary>
        private static void AddDevice(int network, int model, string address, string name)
        {
            // Physical and virtual instrument share this description, for example "12001:00:01",
            // which ties the acquired view to its device.
            string description = "12001:" + address;
            int device = Convert.ToInt32(RenvoraDatabase.Scalar(
                "INSERT INTO PhysInstruments (Ref_IDNet, Description, NetworkAddress, FirmwareRelease, MicroFamily, Ref_IDDictInstr) VALUES (@n, @d, @a, 5, 20, @m); SELECT MAX(ID_PhysInstrument) FROM PhysInstruments",
                new SqlParameter("@n", network), new SqlParameter("@d", description), new SqlParameter("@a", address), new SqlParameter("@m", model)));
            // ValidateStartDate is set a day back, so its start is already in the past when the
            // pages run.
            RenvoraDatabase.Scalar("INSERT INTO VirtualInstruments (Ref_IDPhysInstrument, Name, Description, ValidateStartDate) VALUES (@p, @n, @d, @s)",
                new SqlParameter("@p", device), new SqlParameter("@n", name), new SqlParameter("@d", description), new SqlParameter("@s", DateTime.Now.AddDays(-1)));
        }
    }
}
