/*
 * Calls the running service through the RenvoraPlantProxy singleton. RenvoraServiceHost is the
 * class fixture, so one service process serves every test here. The tests share that service and
 * its database, so those that change state undo it: the alarm goes back to state 0 and the
 * scheduler is disabled in finally. Device calls use the serial, address and model constants.
 * Database effects are read back with AcquiredScalar.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Ixvoto.BusinessObjects;
using Ixvoto.Enums;
using Ixvoto.Renvora.Service.Proxy;
using Ixvoto.Tests.SqlServer;
using Xunit;

namespace Ixvoto.Tests.Service
{
    /// <summary>
    /// The jobs of the Renvora Application Service, called through its client (RenvoraPlantProxy)
    /// as the web application calls them, against the running service.
    /// </summary>
    public class RenvoraServiceTests : IClassFixture<RenvoraServiceHost>
    {
        // The LAN adapter and the first controller of stubs/DAMSERVERLib/DAMSERVER.network.xml.
        private const int Serial = 12001, Address = 1, Family = 20, Model = 2, Firmware = 5;

        private readonly RenvoraServiceHost _host;
        /// <summary>
        /// xUnit builds the fixture before the test class, so Instance is read after the host has
        /// reset it and seen Running.
        /// </summary>
        private readonly RenvoraPlantProxy _proxy = RenvoraPlantProxy.Instance;

        public RenvoraServiceTests(RenvoraServiceHost host)
        {
            _host = host;
        }

        private PhysicalNetwork LanAdapter()
        {
            // Single throws unless exactly one network uses the adapter's serial as its
            // InterfacePort.
            return _proxy.GetCurrentNetworks().Single(n => n.InterfacePort == Serial);
        }

        private static object AcquiredScalar(string sql, int id)
        {
            using (SqlConnection connection = SqlServerStandIn.Open())
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                command.Parameters.AddWithValue("@id", id);
                return command.ExecuteScalar();
            }
        }

        [Fact]
        public void ServiceAndAcquisitionStatus()
        {
            Assert.Equal(ServiceStatus.Running, _proxy.GetServiceStatus());
            Assert.Equal("Renvora Plant", _proxy.GetSiteName());
            // Right after start-up, acquisition is reported as disabled.
            Assert.Equal(DataAcquisitionStatus.AcquisitionDisabled, _proxy.GetDataAcquisitionStatus());
        }

        /// <summary>
        /// Acquisition runs only on configured devices; without them (the demo licence lets none
        /// be added) the service keeps it disabled.
        /// </summary>
        [Fact]
        public void StartAndStopAcquisitions()
        {
            _proxy.StartAcquisitions();
            DataAcquisitionStatus started = _proxy.GetDataAcquisitionStatus();
            // Either result is accepted, because without configured devices the service keeps
            // acquisition disabled.
            Assert.Contains(started, new[] { DataAcquisitionStatus.Running, DataAcquisitionStatus.AcquisitionDisabled });
            Assert.NotNull(_proxy.GetRealTimeValues());
            _proxy.StopAcquisitions();
            // After a stop, the test requires only that acquisition is no longer running.
            Assert.NotEqual(DataAcquisitionStatus.Running, _proxy.GetDataAcquisitionStatus());
        }

        [Fact]
        public void NetworkStructure()
        {
            Assert.NotNull(_proxy.GetNetworkStructure().Networks);
        }

        [Fact]
        public void DiscoverNetworksKeepsNoDeviceWithoutLicence()
        {
            Assert.Equal("LAN ADAPTER", LanAdapter().DeviceType);
            // A null result becomes an empty list. Assert.All then passes with no networks at all.
            IList<PhysicalNetwork> found = _proxy.DiscoverNetworks(_proxy.GetCurrentNetworks()) ?? new List<PhysicalNetwork>();
            Assert.All(found, network => Assert.Empty(network.Devices));
        }

        [Fact]
        public void ReadAndWriteParameter()
        {
            // Client information is set before the reads; the session id "tests" is passed again
            // in ReadParameters.
            _proxy.SetClientInformations(new ClientInfoDTO { SessionClientId = "tests", LanguageClientId = 44 });
            // Single throws if the SP label is missing or appears more than once.
            Parameters setPoint = _proxy.ReadParameters(Serial, Address, Family, Model, Firmware, "tests").Single(p => p.ParamLabel == "SP");
            Assert.Equal(-18.0, Convert.ToDouble(_proxy.ReadParameterValue(Serial, Address, Family, Model, Firmware, setPoint)));

            // The raw value -170 is expected to read back as -17.0, a factor of ten between
            // written and read values.
            _proxy.WriteParameterValue(Serial, Address, Family, Model, Firmware, setPoint.ParamID, -170, setPoint.ParamType);
            Assert.Equal(-17.0, Convert.ToDouble(_proxy.ReadParameterValue(Serial, Address, Family, Model, Firmware, setPoint)));
        }

        [Fact]
        public void AcknowledgeAlarm()
        {
            // Inserts an active alarm (code 10, state 1) for virtual instrument 1. SCOPE_IDENTITY
            // comes back as a decimal, hence Convert.ToInt32.
            int alarm = Convert.ToInt32(AcquiredScalar("INSERT INTO _AcquiredDB_x.dbo.FlashAlarms (Ref_VirtInstrumentID, AlarmCode, TimeStamp, AlarmState) VALUES (@id, 10, GetDate(), 1); SELECT SCOPE_IDENTITY()", 1));
            Assert.Equal(AlarmsStatus.Active, _proxy.GetAlarmsStatus());

            _proxy.AcknowledgeAlarm(alarm, 7, "checked");

            // After acknowledging with 7, the row's confirmator must read 10007, and the note must
            // be stored in its own table.
            Assert.Equal(10007, Convert.ToInt32(AcquiredScalar("SELECT ConfirmatorPhDestID FROM _AcquiredDB_x.dbo.FlashAlarms WHERE Id_FlashAlarm = @id", alarm)));
            Assert.Equal("checked", AcquiredScalar("SELECT Note FROM _AcquiredDB_x.dbo.FlashAlarmsNotes WHERE Id_FlashAlarm = @id", alarm));
            // Sets the alarm back to state 0, so it stops counting as active for the other tests.
            AcquiredScalar("UPDATE _AcquiredDB_x.dbo.FlashAlarms SET AlarmState = 0 WHERE Id_FlashAlarm = @id", alarm);
        }

        [Fact]
        public void SendEmailLeavesMessageInOutbox()
        {
            // The host points QUARORO_OUTBOX at the outbox, so the message ends up there as a
            // file.
            _proxy.SendEmail("operator@plant.test", "Compressor 2 stopped", "n1");
            // Single requires exactly one email-* file in the outbox for this host run.
            string message = File.ReadAllText(Directory.GetFiles(_host.Outbox, "email-*").Single());
            Assert.Contains("To: operator@plant.test", message);
            Assert.Contains("Compressor 2 stopped", message);
        }

        [Fact]
        public void SchedulerRunsOnlyWhenEnabled()
        {
            // Starting must fail while the scheduler is still disabled.
            Assert.False(_proxy.StartScheduler());
            _proxy.EnableScheduler();
            try
            {
                Assert.True(_proxy.StartScheduler());
                Assert.True(_proxy.IsSchedulerRunning());
                Assert.Equal(SchedulerStatus.Running, _proxy.GetSchedulerStatus());
                Assert.True(_proxy.StopScheduler());
                Assert.False(_proxy.IsSchedulerRunning());
            }
            finally
            {
                // Disabling in finally leaves the shared service disabled even when an assertion
                // above fails.
                _proxy.DisableScheduler();
            }
        }

        [Fact]
        public void LicenceIsDemoWithoutKey()
        {
            LicencePermissions permissions = _proxy.GetLicensePermissions();
            Assert.True(permissions.DemoMode);
            // With no key, the licence is a demo that allows 0 instruments.
            Assert.Equal(0, permissions.MaxInstrumentCount);
        }

        [Fact]
        public void RemoteDisplayStartsAndStops()
        {
            // The mask file is written under the absolute path the remote display mode reads from,
            // with one text element.
            string folder = Path.Combine("/var/tmp/renvora/RVD", "EWPLUS");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "mask.xml"),
                "<Mask><HeaderInformation><Bitmap>mask.png</Bitmap><Left>3</Left><BlinkTime>500</BlinkTime></HeaderInformation>" +
                "<Elements><Text Id=\"1\" Offset=\"6\" Length=\"5\" /></Elements></Mask>");
            // The handle of the LAN adapter's network identifies the device line for the display
            // calls.
            int handle = LanAdapter().Handle;

            _proxy.StartRVDMode(handle, Address, "EWPLUS", "mask.xml");
            Assert.NotNull(_proxy.GetDisplayRVD(handle, Address));
            Assert.NotNull(_proxy.GetMaskStatusRVD(handle, Address, "EWPLUS"));
            _proxy.StopRVDMode(handle, Address);

            // After stopping, asking for the display of that device must throw.
            Assert.ThrowsAny<Exception>(() => _proxy.GetDisplayRVD(handle, Address));
        }

        [Fact]
        public void SaveAndLoadLayout()
        {
            // The random suffix lets Single find this layout alone, even after earlier runs
            // against the same database.
            string name = "Cold room " + Guid.NewGuid().ToString("N").Substring(0, 6);
            _proxy.LayoutPersister(new LayoutPageHeader { Name = name, Resolution = "1024", BackColor = 255 }, 0);
            LayoutPageHeader header = _proxy.LoadLayouts().Single(l => l.Name == name);

            Layout layout = _proxy.LoadFullLayouts().Single(l => l.Id == header.Id);
            layout.Objects.Add(new LayoutObject { Type = ObjectType.LabelValue, Left = 120, Top = 60, Caption = "Temperature", FontName = "Arial", Unit = "" });
            _proxy.SaveLayout(layout);

            // Single requires exactly one object, so a newly saved layout must start empty.
            LayoutObject saved = _proxy.LoadFullLayouts().Single(l => l.Id == header.Id).Objects.Single();
            Assert.Equal("Temperature", saved.Caption);
            Assert.Equal(120, saved.Left);
        }
    }
}
