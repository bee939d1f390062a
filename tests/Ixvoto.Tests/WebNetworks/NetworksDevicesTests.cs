using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using Ixvoto.Renvora.Service.Proxy;
using Ixvoto.Tests.Renvora;
using Ixvoto.Tests.Service;
using Ixvoto.Tests.Web;
using Xunit;

namespace Ixvoto.Tests.WebNetworks
{
    /// <summary>
    /// A plant with devices in the database: on the DAM's LAN adapter (serial 12001) a cold room with a
    /// probe, a door and a light in stand-by, and a freezer with a probe; the service starts after the rows
    /// are made and the rows go when it has stopped.
    /// </summary>
    public sealed class PlantWithDevices : IDisposable
    {
        public readonly string Tag = Guid.NewGuid().ToString("N").Substring(0, 8);
        public readonly RenvoraServiceHost Service;
        private readonly Dictionary<string, object> _settings = new Dictionary<string, object>();

        public PlantWithDevices()
        {
            foreach (string name in new[] { "IsAcquisitionRunning", "LastCdmNetConfig" })
                _settings[name] = RenvoraDatabase.Scalar("SELECT SetValue FROM GenericSettings WHERE Name = @n", new SqlParameter("@n", name));
            Sql("INSERT INTO Networks (Name, DeviceType, InterfacePort) VALUES (@Tag, 'LAN ADAPTER', 12001); " +
                "INSERT INTO PhysInstruments (Ref_IDNet, Description, NetworkAddress, MicroFamily) SELECT ID_Network, CONCAT('12001:01:01 ', @Tag), '01:01', 20 FROM Networks WHERE Name = @Tag; " +
                "INSERT INTO PhysInstruments (Ref_IDNet, Description, NetworkAddress, MicroFamily) SELECT ID_Network, CONCAT('12001:01:02 ', @Tag), '01:02', 20 FROM Networks WHERE Name = @Tag; " +
                "INSERT INTO PhysResources (REF_IDPhysInstrument, Name, ResourceType, ResourceCode, StandByFlag) SELECT ID_PhysInstrument, 'Probe', 1, 0, 0 FROM PhysInstruments WHERE Description LIKE CONCAT('%', @Tag); " +
                "INSERT INTO PhysResources (REF_IDPhysInstrument, Name, ResourceType, ResourceCode, StandByFlag) SELECT ID_PhysInstrument, 'Door', 2, 0, 0 FROM PhysInstruments WHERE Description = CONCAT('12001:01:01 ', @Tag); " +
                "INSERT INTO PhysResources (REF_IDPhysInstrument, Name, ResourceType, ResourceCode, StandByFlag) SELECT ID_PhysInstrument, 'Light', 2, 1, 1 FROM PhysInstruments WHERE Description = CONCAT('12001:01:01 ', @Tag); " +
                "INSERT INTO VirtualInstruments (Ref_IDPhysInstrument, Name) SELECT ID_PhysInstrument, CASE NetworkAddress WHEN '01:01' THEN 'Cold room' ELSE 'Freezer' END FROM PhysInstruments WHERE Description LIKE CONCAT('%', @Tag); " +
                "INSERT INTO VirtualResources (Ref_IDVirtualInstr, Ref_IDPhysResource, Name, ResourceType, ResourceCode, StandByFlag) SELECT V.ID_VirtualInstrument, R.ID_PhysResource, R.Name, R.ResourceType, R.ResourceCode, R.StandByFlag " +
                "  FROM VirtualInstruments V JOIN PhysInstruments I ON V.Ref_IDPhysInstrument = I.ID_PhysInstrument JOIN PhysResources R ON R.REF_IDPhysInstrument = I.ID_PhysInstrument WHERE I.Description LIKE CONCAT('%', @Tag)");
            Service = new RenvoraServiceHost();
        }

        public object Sql(string sql)
        {
            return RenvoraDatabase.Scalar(sql, new SqlParameter("@Tag", Tag));
        }

        /// <summary>
        /// The id of a physical resource (the grid's resource id) by its device's address and its name.
        /// </summary>
        public int Resource(string address, string name)
        {
            return Convert.ToInt32(RenvoraDatabase.Scalar("SELECT R.ID_PhysResource FROM PhysResources R JOIN PhysInstruments I ON R.REF_IDPhysInstrument = I.ID_PhysInstrument " +
                "WHERE I.Description = @Device AND R.Name = @Name", new SqlParameter("@Device", "12001:" + address + " " + Tag), new SqlParameter("@Name", name)));
        }

        public void Dispose()
        {
            Service.Dispose();
            string devices = "SELECT ID_PhysInstrument FROM PhysInstruments WHERE Description LIKE CONCAT('%', @Tag)";
            Sql("DELETE FROM VirtualResources WHERE Ref_IDVirtualInstr IN (SELECT ID_VirtualInstrument FROM VirtualInstruments WHERE Ref_IDPhysInstrument IN (" + devices + ")); " +
                "DELETE FROM VirtualInstruments WHERE Ref_IDPhysInstrument IN (" + devices + "); " +
                "DELETE FROM PhysResources WHERE REF_IDPhysInstrument IN (" + devices + "); " +
                "DELETE FROM PhysInstruments WHERE Description LIKE CONCAT('%', @Tag); " +
                "DELETE FROM Networks WHERE Name = @Tag");
            foreach (KeyValuePair<string, object> setting in _settings)
                RenvoraDatabase.Scalar(setting.Value == null ? "DELETE FROM GenericSettings WHERE Name = @n" : "UPDATE GenericSettings SET SetValue = @v WHERE Name = @n",
                    new SqlParameter("@n", setting.Key), new SqlParameter("@v", setting.Value ?? DBNull.Value));
        }
    }

    /// <summary>
    /// Settings > Networks > Naming and Field bus on the served site list the on-line devices of the
    /// database (a device or resource is on line out of stand-by); Naming applies a template of the
    /// site's /Templates folder to the resources of a selected device.
    /// </summary>
    public class NetworksDevicesTests : IClassFixture<PlantWithDevices>
    {
        private readonly PlantWithDevices _plant;

        public NetworksDevicesTests(PlantWithDevices plant)
        {
            _plant = plant;
        }

        private static string Value(string page, string field)
        {
            Match input = Regex.Match(page, "name=\"" + field + "\" id=\"" + field + "\" value=\"([^\"]*)\"");
            return input.Success ? input.Groups[1].Value : null;
        }

        [Fact]
        public void TheNamingPageListsTheDevicesAndAppliesATemplateToTheSelectedOne()
        {
            // Naming applies to a running acquisition; the site is entered while it runs.
            RenvoraPlantProxy.Instance.StartAcquisitions();
            using (WebSite site = new WebSite())
            {
                Directory.CreateDirectory(Path.Combine(site.Root, "Templates"));
                File.WriteAllText(Path.Combine(site.Root, "Templates", "Cold room.xml"),
                    "<DeviceTemplate><Resource Code=\"0\" Type=\"AnalogSensor\" Delay=\"10\" Name=\"Air\" /><Resource Code=\"0\" Type=\"DigitalSensor\" Delay=\"5\" Name=\"Door switch\" /></DeviceTemplate>");
                site.Login();
                const string Page = "/Settings/Networks_Naming.aspx";
                string page = site.Get(Page);
                int probe = _plant.Resource("01:01", "Probe"), door = _plant.Resource("01:01", "Door"), freezerProbe = _plant.Resource("01:02", "Probe");
                Assert.Contains("value=\"Cold room\"", page);
                Assert.Contains("value=\"Freezer\"", page);
                Assert.Equal("Door", Value(page, "descriptionres" + door));
                // The light is in stand-by: not on line, not listed.
                Assert.Null(Value(page, "descriptionres" + _plant.Resource("01:01", "Light")));
                Assert.Contains("<option value=\"0\">Cold room</option>", page);

                string device = Convert.ToString(RenvoraDatabase.Scalar("SELECT ID_PhysInstrument FROM PhysInstruments WHERE Description = @d", new SqlParameter("@d", "12001:01:01 " + _plant.Tag)));
                page = site.Post(Page, new Dictionary<string, string> { { "litTemplates", "0" }, { "chkdev_" + device, "on" } }, "ctl00$ToolbarArea$ToolBar1$ilbGridApplyTemplate");
                Assert.Equal("Air", Value(page, "descriptionres" + probe));
                Assert.Equal("Door switch", Value(page, "descriptionres" + door));
                Assert.Equal("Probe", Value(page, "descriptionres" + freezerProbe));
            }
        }

        [Fact]
        public void TheFieldBusPageListsTheDevices()
        {
            RenvoraPlantProxy.Instance.StartAcquisitions();
            using (WebSite site = new WebSite())
            {
                site.Login();
                // Field bus settings apply to a stopped acquisition; the page reads the state of the request before.
                RenvoraPlantProxy.Instance.StopAcquisitions();
                site.Get("/Data/Overview.aspx");
                string page = site.Get("/Settings/Networks_FieldBus.aspx");
                Assert.Matches("(?s)01:01.*Cold room.*01:02.*Freezer", page);
            }
        }
    }
}
