/*
 * Checks that device descriptions appear on the alarm grid and on the remote display. The Plant
 * fixture is built once for the class. It inserts a network on a random port with two devices,
 * each with a Temperature resource and a High temperature alarm resource, plus their virtual
 * instruments and virtual resources. Only then does it start the service host. The test signs in,
 * reads the alarm grid and opens the remote display through LayoutToRVD. On disposal the host
 * stops first, and then every row keyed by the port is deleted.
 */
using System;
using System.Data.SqlClient;
using Ixvoto.Tests.Renvora;
using Ixvoto.Tests.Service;
using Ixvoto.Tests.Web;
using Xunit;

namespace Ixvoto.Tests.WebLayout
{
    /// <summary>
    /// The devices' descriptions (PhysInstruments.Description) on the pages that show devices: the
    /// alarm grid (RealTimeAlarmsAcknowledge) and the remote display (RVD02, as a layout's link opens
    /// it through LayoutToRVD), signed in on the served site.
    /// </summary>
    public class DeviceDescriptionTests : IClassFixture<DeviceDescriptionTests.Plant>
    {
        /// <summary>
        /// Two devices, each with a value and an alarm resource and its virtual instrument, on a
        /// network of their own, stored before the service starts (it loads the networks at start);
        /// removed when the service has stopped.
        /// </summary>
        public sealed class Plant : IDisposable
        {
            /// <summary>
            /// The six-digit random port keys every insert and delete. It also prefixes both
            /// descriptions, so they stay distinct in page text from other data.
            /// </summary>
            public readonly int Port = new Random().Next(100000, 999999);
            public readonly string[] Descriptions;
            public readonly int DeviceId;
            private readonly RenvoraServiceHost _host;

            public Plant()
            {
                Descriptions = new[] { Port + ":01:01  Cold room", Port + ":01:02  Freezer" };
                // Rows are inserted parent first: network, devices, resources, virtual
                // instruments, then virtual resources. Each step finds its parents through the
                // port. The alarm resource's ResourceCode 10 is copied into EventAlarmCode.
                RenvoraDatabase.Scalar(
                    "INSERT INTO Networks (Name, InterfacePort) VALUES ('Descriptions', @Port); " +
                    "INSERT INTO PhysInstruments (Ref_IDNet, Description, NetworkAddress) SELECT ID_Network, @D1, '01:01' FROM Networks WHERE InterfacePort = @Port; " +
                    "INSERT INTO PhysInstruments (Ref_IDNet, Description, NetworkAddress) SELECT ID_Network, @D2, '01:02' FROM Networks WHERE InterfacePort = @Port; " +
                    "INSERT INTO PhysResources (REF_IDPhysInstrument, Name, ResourceType) SELECT I.ID_PhysInstrument, 'Temperature', 1 FROM PhysInstruments I JOIN Networks N ON I.Ref_IDNet = N.ID_Network WHERE N.InterfacePort = @Port; " +
                    "INSERT INTO PhysResources (REF_IDPhysInstrument, Name, ResourceType, ResourceCode) SELECT I.ID_PhysInstrument, 'High temperature', 4, 10 FROM PhysInstruments I JOIN Networks N ON I.Ref_IDNet = N.ID_Network WHERE N.InterfacePort = @Port; " +
                    "INSERT INTO VirtualInstruments (Ref_IDPhysInstrument) SELECT I.ID_PhysInstrument FROM PhysInstruments I JOIN Networks N ON I.Ref_IDNet = N.ID_Network WHERE N.InterfacePort = @Port; " +
                    "INSERT INTO VirtualResources (Ref_IDVirtualInstr, Ref_IDPhysResource, Name, ResourceType, EventAlarmCode) SELECT V.ID_VirtualInstrument, R.ID_PhysResource, R.Name, R.ResourceType, R.ResourceCode " +
                    "  FROM VirtualInstruments V JOIN PhysResources R ON R.REF_IDPhysInstrument = V.Ref_IDPhysInstrument JOIN PhysInstruments I ON I.ID_PhysInstrument = V.Ref_IDPhysInstrument JOIN Networks N ON I.Ref_IDNet = N.ID_Network WHERE N.InterfacePort = @Port",
                    new SqlParameter("@Port", Port), new SqlParameter("@D1", Descriptions[0]), new SqlParameter("@D2", Descriptions[1]));
                // The first device's id is the id LayoutToRVD is opened with.
                DeviceId = Convert.ToInt32(RenvoraDatabase.Scalar("SELECT ID_PhysInstrument FROM PhysInstruments WHERE Description = @D1", new SqlParameter("@D1", Descriptions[0])));
                try
                {
                    // If the host fails to start, the fixture is never created and Dispose never
                    // runs, so the rows are removed here before the exception is rethrown.
                    _host = new RenvoraServiceHost();
                }
                catch
                {
                    Remove();
                    throw;
                }
            }

            public void Dispose()
            {
                // The host stops before its rows are deleted.
                _host.Dispose();
                Remove();
            }

            private void Remove()
            {
                // This device query is spliced into each delete; the port stays a SQL parameter.
                const string devices = "SELECT I.ID_PhysInstrument FROM PhysInstruments I JOIN Networks N ON I.Ref_IDNet = N.ID_Network WHERE N.InterfacePort = @Port";
                // Deletes run child first, in the reverse of the insert order, so no row is
                // removed while rows still point to it.
                RenvoraDatabase.Scalar(
                    "DELETE FROM VirtualResources WHERE Ref_IDVirtualInstr IN (SELECT ID_VirtualInstrument FROM VirtualInstruments WHERE Ref_IDPhysInstrument IN (" + devices + ")); " +
                    "DELETE FROM VirtualInstruments WHERE Ref_IDPhysInstrument IN (" + devices + "); " +
                    "DELETE FROM PhysResources WHERE REF_IDPhysInstrument IN (" + devices + "); " +
                    "DELETE FROM PhysInstruments WHERE Ref_IDNet IN (SELECT ID_Network FROM Networks WHERE InterfacePort = @Port); " +
                    "DELETE FROM Networks WHERE InterfacePort = @Port",
                    new SqlParameter("@Port", Port));
            }
        }

        private readonly Plant _plant;

        public DeviceDescriptionTests(Plant plant)
        {
            _plant = plant;
        }

        [Fact]
        public void TheAlarmGridAndTheRemoteDisplayShowTheDevicesDescriptions()
        {
            using (WebSite site = new WebSite())
            {
                site.Login();
                string grid = site.Get("/Alarms/RealTimeAlarmsAcknowledge.aspx");
                // The alarm grid shows each description as a table cell of its own.
                Assert.Contains("<td>" + _plant.Descriptions[0] + "</td>", grid);
                Assert.Contains("<td>" + _plant.Descriptions[1] + "</td>", grid);

                // LayoutToRVD redirects to RVD02, and the description appears there between ": "
                // and " - ".
                string display = site.Get("/Tools/LayoutToRVD.aspx?id=" + _plant.DeviceId);
                Assert.EndsWith("/Tools/RVD02.aspx", site.Url.AbsolutePath);
                Assert.Contains(": " + _plant.Descriptions[0] + " - ", display);
            }
        }
    }
}
