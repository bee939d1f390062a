/*
 * Drives the management window's page handlers through one ManagementRunner that lives in a
 * separate application domain, and checks the effect by querying the database directly. Runner()
 * builds everything once: it checks the server, makes sure a display exists, copies the program
 * folder, points the event log into that copy and creates the domain; every later test reuses the
 * same window and database. Tests that change GenericSettings take a snapshot with Settings() and
 * hand it to Restore in finally, and tests that insert rows delete them in finally. LendPictures
 * and EndService undo the side effects of the pages that load pictures or start services.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ixvoto.Enums;
using Ixvoto.Tests.SqlServer;
using Xunit;

namespace Ixvoto.Tests.Management
{
    /// <summary>
    /// The management's jobs against the SQL Server stand-in, under a display (Xvfb :99 when none is
    /// set), each through the handlers of its page.
    /// </summary>
    public class ManagementTests
    {
        /// <summary>
        /// Set on the first call to Runner() and kept for the rest of the test process, so tests
        /// share one domain, one window and whatever state earlier tests left behind.
        /// </summary>
        private static ManagementRunner _runner;
        /// <summary>
        /// The copied program folder; tests drop interop assemblies, DtmCfg.ini and pictures into
        /// it.
        /// </summary>
        private static string _folder;

        internal static void Display()
        {
            // An existing DISPLAY is used as it is, and no server is started.
            if (Environment.GetEnvironmentVariable("DISPLAY") != null) return;
            // The server ends with the test process.
            string xvfb = "Xvfb :99 >/dev/null 2>&1 & while kill -0 " + Process.GetCurrentProcess().Id + " 2>/dev/null; do sleep 1; done; kill $!";
            // bash starts Xvfb in the background, then checks once a second with kill -0 whether
            // the test process still exists, and kills the server ($!) once it is gone.
            Process.Start(new ProcessStartInfo("bash", "-c \"" + xvfb + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Polls for the server's socket at most 50 times, 100 ms apart, which is about 5
            // seconds; DISPLAY is set either way.
            for (int i = 0; i < 50 && !File.Exists("/tmp/.X11-unix/X99"); i++) System.Threading.Thread.Sleep(100);
            Environment.SetEnvironmentVariable("DISPLAY", ":99");
        }

        /// <summary>
        /// A copy of the program folder with the RenvoraDBMng stand-in (stubs/SelnoLor) in place of
        /// the COM interop assembly, as the run scripts set it up; it is also the working folder.
        /// </summary>
        internal static string ProgramFolder(string name)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from bin until a folder holds the SelnoLor interop assembly.
            // Path.GetDirectoryName returns null above the root, so a tree without the file ends
            // in an exception from Path.Combine.
            string root = bin;
            while (!File.Exists(Path.Combine(root, "stubs/SelnoLor/bin/Interop.SelnoLor.dll"))) root = Path.GetDirectoryName(root);
            // A fresh folder for each call, named after the program plus eight GUID hex digits.
            string folder = Path.Combine(Path.GetTempPath(), name + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            foreach (string file in Directory.GetFiles(bin, "*", SearchOption.AllDirectories))
            {
                // Strips the bin prefix and any leading '/', so bin/x/y.dll is copied to
                // folder/x/y.dll.
                string copy = Path.Combine(folder, file.Substring(bin.Length).TrimStart('/'));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            // Overwrites the copy that the loop just took from bin.
            File.Copy(Path.Combine(root, "stubs/SelnoLor/bin/Interop.SelnoLor.dll"), Path.Combine(folder, "Interop.SelnoLor.dll"), true);
            // Relative paths used by the program now resolve inside the copy; the change holds for
            // the whole test process.
            Directory.SetCurrentDirectory(folder);
            return folder;
        }

        /// <summary>
        /// The programs load their pictures from Resources beside Application.StartupPath, which Mono
        /// takes from the process's program, the test host here: lends it the program folder's, and
        /// gives back what it lent.
        /// </summary>
        internal static Action LendPictures(string folder)
        {
            string pictures = Path.Combine(Application.StartupPath, "Resources");
            // When Resources already exists, whether as a real folder or as a link made earlier,
            // nothing is linked and the returned action does nothing, so a folder this method did
            // not lend is never deleted.
            if (Directory.Exists(pictures)) return () => { };
            // ln -sfn creates or replaces a symbolic link; WaitForExit makes sure the link exists
            // before any window loads a picture.
            Process.Start("ln", "-sfn " + Path.Combine(folder, "Resources") + " " + pictures).WaitForExit();
            // The returned action deletes the link path that was lent.
            return () => File.Delete(pictures);
        }

        /// <summary>
        /// The order of setup matters: the server check comes first, the display must exist before
        /// any window, and the folder must exist before the event log variable points into it. The
        /// domain comes last, so its configuration file is the copy's.
        /// </summary>
        private static ManagementRunner Runner()
        {
            // Later calls return the same proxy; this class never unloads the domain.
            if (_runner != null) return _runner;
            SqlServerStandIn.Open().Dispose();
            Display();
            string bin = _folder = ProgramFolder("renvora-management");
            // Mono keeps the event log in files only when told where.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(bin, "eventlog"));
            var domain = AppDomain.CreateDomain("Management", null, new AppDomainSetup
            {
                ApplicationBase = bin,
                ConfigurationFile = Path.Combine(bin, "Ixvoto.Renvora.Presentation.Windows.Management.exe.config")
            });
            // ManagementRunner derives from MarshalByRefObject, so this is a proxy, and every call
            // on it runs inside the Management domain.
            return _runner = (ManagementRunner)domain.CreateInstanceAndUnwrap(typeof(ManagementRunner).Assembly.FullName, typeof(ManagementRunner).FullName);
        }

        /// <summary>
        /// Joins every column of every row, row after row, into one comma-separated string. Two
        /// rows of two columns give "120,1200,120,1200", no rows give "", and NULL becomes an empty
        /// string because DBNull converts to "".
        /// </summary>
        private static string Query(string sql)
        {
            var values = new List<string>();
            using (var connection = SqlServerStandIn.Open())
            using (var reader = new SqlCommand(sql, connection).ExecuteReader())
                while (reader.Read())
                    for (int i = 0; i < reader.FieldCount; i++) values.Add(Convert.ToString(reader[i]));
            return string.Join(",", values);
        }

        /// <summary>The generic settings as they are, for <see cref="Restore"/>: the pages save and restore defaults.</summary>
        private static Dictionary<string, string> Settings()
        {
            // Keyed by Name, with a NULL SetValue kept as null.
            var settings = new Dictionary<string, string>();
            using (var connection = SqlServerStandIn.Open())
            using (var reader = new SqlCommand("SELECT Name, SetValue FROM GenericSettings", connection).ExecuteReader())
                while (reader.Read()) settings[reader.GetString(0)] = reader.IsDBNull(1) ? null : reader.GetString(1);
            return settings;
        }

        private static void Restore(Dictionary<string, string> before)
        {
            // Only names that still exist are compared. Names added since the snapshot are deleted
            // and changed values are written back; names deleted since the snapshot are not
            // inserted again. A null value is sent as DBNull.Value, because a null parameter value
            // would not be passed to the server.
            foreach (var setting in Settings())
                if (!before.ContainsKey(setting.Key)) Execute("DELETE FROM GenericSettings WHERE Name = @p0", setting.Key);
                else if (before[setting.Key] != setting.Value) Execute("UPDATE GenericSettings SET SetValue = @p1 WHERE Name = @p0", setting.Key, (object)before[setting.Key] ?? DBNull.Value);
        }

        /// <summary>
        /// Ends a service the tab started (mono-service's lock file in the temporary folder names its
        /// process) and removes the lock file.
        /// </summary>
        private static void EndService(string program)
        {
            // The lock file holds the service's process id as text.
            string lockFile = Path.Combine(Path.GetTempPath(), program + ".lock");
            if (!File.Exists(lockFile)) return;
            try
            {
                string id = File.ReadAllText(lockFile).Trim();
                // Kills only when /proc/<id>/cmdline still names the program, so an id that has
                // since been reused by another process is left alone.
                if (File.ReadAllText("/proc/" + id + "/cmdline").Contains(program))
                    using (Process service = Process.GetProcessById(int.Parse(id))) { service.Kill(); service.WaitForExit(10000); }
            }
            catch (Exception) { } // the process has ended
            // Reached whether or not the kill succeeded, so an existing lock file is always
            // removed.
            File.Delete(lockFile);
        }

        [Fact]
        public void ServiceTabStartsAndStopsTheApplicationServer()
        {
            // The service tab needs the COM interop assemblies and the network file copied into
            // the program folder before it starts anything.
            var runner = Runner();
            // The service runs from the program folder, with the COM server stand-ins (README).
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(stubs, "stubs/DAMSERVERLib/bin"))) stubs = Path.GetDirectoryName(stubs);
            // stubs now names the stubs folder, found by walking up from bin.
            stubs = Path.Combine(stubs, "stubs");
            foreach (string stub in new[] { "DAMSERVERLib", "CDMLib", "EAMLib", "DorveDex" })
                File.Copy(Path.Combine(stubs, stub, "bin", "Interop." + stub + ".dll"), Path.Combine(_folder, "Interop." + stub + ".dll"), true);
            File.Copy(Path.Combine(stubs, "DAMSERVERLib/bin/DAMSERVER.network.xml"), Path.Combine(_folder, "DAMSERVER.network.xml"), true);
            Action giveBack = LendPictures(_folder);
            try
            {
                // One tick before any click reads the status of a service that has not been
                // started.
                runner.Call("trmServiceStatus_Tick");
                Assert.Equal(ServiceStatus.Stopped, runner.Control<ServiceStatus>("_serviceStatus"));

                // The click starts the service. The loop then polls for up to 60 seconds, giving
                // the window one second of messages and then one tick each round, and leaves as
                // soon as the status is Running.
                runner.Call("btnStartStopService_Click");
                // The status timer's ticks, until the service answers that it runs.
                for (var watch = Stopwatch.StartNew(); watch.Elapsed.TotalSeconds < 60 && runner.Control<ServiceStatus>("_serviceStatus") != ServiceStatus.Running; )
                {
                    runner.Wait(1000);
                    runner.Call("trmServiceStatus_Tick");
                }
                // Ticks that follow each other closely keep answering.
                for (int i = 0; i < 3; i++) runner.Call("trmServiceStatus_Tick");
                Assert.Equal(ServiceStatus.Running, runner.Control<ServiceStatus>("_serviceStatus"));
                Assert.True(runner.Control<Button>("btnStartStopService").Enabled);
                // Lets the window finish handling its messages before the stop click.
                runner.Wait(1000);

                // The stop completes inside the handler: once it returns, the status reads Stopped
                // and the lock file is gone.
                runner.Call("btnStartStopService_Click");
                Assert.Equal(ServiceStatus.Stopped, runner.Control<ServiceStatus>("_serviceStatus"));
                Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "Ixvoto.Renvora.Service.exe.lock")));
            }
            finally
            {
                // Runs even when an assertion fails, so no service started by the click outlives
                // the test.
                EndService("Ixvoto.Renvora.Service.exe");
                EndService("CassiniService.exe");
                giveBack();
            }
        }

        [Fact]
        public void OnlyTheAdministratorWithHisPasswordLogsIn()
        {
            // Both logins go through frmLogin on the shared window; only the right password
            // succeeds.
            Assert.True(Runner().Login("Administrator", "admin"));
            Assert.False(Runner().Login("Administrator", "wrong"));
        }

        [Fact]
        public void GeneralPageSavesUndoesAndRestoresDefaults()
        {
            var runner = Runner();
            var before = Settings();
            try
            {
                // Loads the page from GenericSettings, so the text boxes start from the stored
                // values.
                runner.Call("LoadDataPageGeneral");
                runner.Control<TextBox>("txtPlantName").Text = "Plant Eleven";
                runner.Call("btnSaveGeneral_Click");
                Assert.Equal("Plant Eleven", Query("SELECT SetValue FROM GenericSettings WHERE Name = 'PlantName'"));

                runner.Control<TextBox>("txtPlantName").Text = "Not saved";
                runner.Control<TextBox>("txtTempDataStorage").Text = "5";
                // Undo brings back the last saved values and not the ones typed afterwards, so the
                // plant name stays the saved one.
                runner.Call("btnUndoGeneral_Click");
                Assert.Equal("Plant Eleven", runner.Control<TextBox>("txtPlantName").Text);

                runner.Control<TextBox>("txtTempDataStorage").Text = "5";
                // Restore fills the boxes with the page's defaults; for txtTempDataStorage that is
                // "1".
                runner.Call("btnRestoreGeneral_Click");
                Assert.Equal("1", runner.Control<TextBox>("txtTempDataStorage").Text);
            }
            finally
            {
                Restore(before);
            }
        }
        private static void Execute(string sql, params object[] values)
        {
            using (var connection = SqlServerStandIn.Open())
            using (var command = new SqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
                command.ExecuteNonQuery();
            }
        }

        [Fact]
        public void EventListShowsTheEntriesOfTheFilterDates()
        {
            // A new GUID keeps older entries in the log from matching.
            string message = "Event " + Guid.NewGuid().ToString("N");
            Runner().WriteEvent(message);

            // The filter box is answered with a window from one hour before now to one hour after,
            // which includes the entry just written; a window that starts tomorrow must exclude
            // it.
            Assert.Contains(message, Runner().EventDescriptions(DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1)));
            Assert.DoesNotContain(message, Runner().EventDescriptions(DateTime.Now.AddDays(1), DateTime.Now.AddDays(2)));
        }

        [Fact]
        public void NetworksPageSavesAndRestoresDefaults()
        {
            var runner = Runner();
            var before = Settings();
            try
            {
                // Starts from the defaults, so the values saved next are the only differences from
                // them.
                runner.Call("btnRestoreNetworks_Click");
                runner.Control<TextBox>("txtComEndTo").Text = "7";
                runner.Control<TextBox>("txtMicronetUdpPort").Text = "2001";
                runner.SetItems("lbIPAddress", "192.168.1.20");
                runner.Call("btnSaveNetworks_Click");

                // The changes on screen are not saved, so reloading the page must show the saved
                // values again.
                runner.Control<TextBox>("txtComEndTo").Text = "9";
                runner.SetItems("lbIPAddress");
                runner.Call("LoadDataPageNetworks");
                Assert.Equal("7", runner.Control<TextBox>("txtComEndTo").Text);
                Assert.Equal("2001", runner.Control<TextBox>("txtMicronetUdpPort").Text);
                Assert.Equal(new[] { "192.168.1.20" }, runner.Items("lbIPAddress"));
                // The first address in the list is stored as LanAdapterAddress01.
                Assert.Equal("192.168.1.20", Query("SELECT SetValue FROM GenericSettings WHERE Name = 'LanAdapterAddress01'"));

                runner.Call("btnRestoreNetworks_Click");
                // With the defaults restored, txtComEndTo holds 4.
                Assert.Equal("4", runner.Control<TextBox>("txtComEndTo").Text);
            }
            finally
            {
                Restore(before);
            }
        }

        /// <summary>
        /// Runs a Networks page test on a plant with two devices as a saved discovery stores them
        /// (their periods left to the schema's defaults) and the DtmCfg.ini the build ships; puts
        /// the plant and the settings back after it.
        /// </summary>
        private static void OnTwoDevices(Action<ManagementRunner, string> test)
        {
            var runner = Runner();
            var before = Settings();
            string ini = Path.Combine(_folder, "DtmCfg.ini");
            // Overwrites the folder's DtmCfg.ini with the build's file, so every test starts from
            // the same contents.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DtmCfg.ini"), ini, true);
            // InterfacePort 1001 reappears as the 1001= key in DtmCfg.ini.
            Execute("INSERT INTO Networks (Name, InterfacePort) VALUES (@p0, 1001)", "Networks page test");
            // Each address adds a physical instrument under the test network, with both
            // Description and NetworkAddress set to the address, and a virtual instrument joined
            // to it by that description: two addresses give two rows in each table.
            foreach (string address in new[] { "01:01", "01:02" })
                Execute("INSERT INTO PhysInstruments (Ref_IDNet, Description, NetworkAddress) SELECT ID_Network, @p1, @p1 FROM Networks WHERE Name = @p0; " +
                    "INSERT INTO VirtualInstruments (Ref_IDPhysInstrument, Name) SELECT ID_PhysInstrument, @p1 FROM PhysInstruments WHERE Description = @p1", "Networks page test", address);
            try
            {
                test(runner, ini);
            }
            finally
            {
                // Child rows are deleted before their parents, matched by the same names the
                // inserts used.
                Execute("DELETE FROM VirtualInstruments WHERE Name IN (@p1, @p2); DELETE FROM PhysInstruments WHERE Description IN (@p1, @p2); " +
                    "DELETE FROM Networks WHERE Name = @p0", "Networks page test", "01:01", "01:02");
                Restore(before);
            }
        }

        [Fact]
        public void NetworksTabShowsTheDevicesAndKeepsTheLanAdapterOnSave()
        {
            OnTwoDevices((runner, ini) =>
            {
                runner.Call("LoadDataPageNetworks");
                Assert.Equal(new DateTime(2001, 1, 1, 0, 3, 30), runner.Control<DateTimePicker>("dtpTemporary").Value);
                Assert.Equal(new DateTime(2001, 1, 1, 0, 14, 0), runner.Control<DateTimePicker>("dtpHistorical").Value);
                Assert.Equal(new[] { "127.0.0.1" }, runner.Items("lbIPAddress"));

                // Each entry reads "n=value": part[0] picks txtIPPart1 to txtIPPart4, and
                // Substring(2) is the octet, so "4=20" puts 20 into txtIPPart4.
                foreach (var part in new[] { "1=192", "2=168", "3=1", "4=20" })
                    runner.Control<TextBox>("txtIPPart" + part[0]).Text = part.Substring(2);
                runner.Call("btnAddIPAddress_Click");
                runner.Control<TextBox>("txtModbusUdpPort").Text = "2002";
                runner.Call("btnSaveNetworks_Click");

                // The program started again.
                runner.Close();
                // After Close, the Form getter builds and shows a new window, so the page reloads
                // from the database just as it would after the program starts again.
                runner.Call("LoadDataPageNetworks");
                Assert.Equal(new[] { "127.0.0.1", "192.168.1.20" }, runner.Items("lbIPAddress"));
                Assert.Equal("2002", runner.Control<TextBox>("txtModbusUdpPort").Text);
                Assert.Equal("127.0.0.1,192.168.1.20", Query("SELECT SetValue FROM GenericSettings WHERE Name IN ('LanAdapterAddress01', 'LanAdapterAddress02') ORDER BY Name"));
            });
        }

        [Fact]
        public void NetworksPageSaveMovesTheAddressesUpAndEmptiesTheRemovedOnes()
        {
            OnTwoDevices((runner, ini) =>
            {
                runner.Call("LoadDataPageNetworks");
                // Saves two addresses first, so that removing the first one leaves a gap in slot
                // 01.
                runner.SetItems("lbIPAddress", "127.0.0.1", "192.168.1.20");
                runner.Call("btnSaveNetworks_Click");
                runner.Control<ListBox>("lbIPAddress").SelectedIndex = 0;
                runner.Call("btnRemoveIPAddress_Click");
                runner.Call("btnSaveNetworks_Click");

                // After the save the second address moves up into slot 01, and slot 02 is empty,
                // with NULL and "" reading the same through Query.
                Assert.Equal("192.168.1.20,", Query("SELECT SetValue FROM GenericSettings WHERE Name IN ('LanAdapterAddress01', 'LanAdapterAddress02') ORDER BY Name"));
                // Only lines that start with "10" are checked, that is, the key of the network
                // whose InterfacePort is 1001; it now maps to the one remaining address.
                Assert.Equal(new[] { "1001=192.168.1.20" }, File.ReadAllLines(ini).Where(line => line.StartsWith("10")).ToArray());
            });
        }

        [Fact]
        public void NetworksPageShowsTheDevicesPeriodsAndWritesAChangeToEachDevice()
        {
            OnTwoDevices((runner, ini) =>
            {
                // Sets 120 s and 600 s on every virtual instrument. Query reads every row, so the
                // expected strings hold only while these are the only two rows.
                Execute("UPDATE VirtualInstruments SET RegSpeedFlash = 120, RegSpeedHist = 600");
                runner.Call("LoadDataPageNetworks");
                // The pickers show a period in seconds as a time of day: 120 s shows as 0:02:00
                // and 600 s as 0:10:00.
                Assert.Equal(new DateTime(2001, 1, 1, 0, 2, 0), runner.Control<DateTimePicker>("dtpTemporary").Value);
                Assert.Equal(new DateTime(2001, 1, 1, 0, 10, 0), runner.Control<DateTimePicker>("dtpHistorical").Value);

                // A picker value of 0:20:00 is saved as 1200 s.
                runner.Control<DateTimePicker>("dtpHistorical").Value = new DateTime(2001, 1, 1, 0, 20, 0);
                runner.Call("btnSaveNetworks_Click");
                // Each of the two devices gets the new historical period of 1200, and its
                // temporary period of 120 is left as it was.
                Assert.Equal("120,1200,120,1200", Query("SELECT RegSpeedFlash, RegSpeedHist FROM VirtualInstruments"));
            });
        }

        [Fact]
        public void FieldBusPageSavesAndRestoresDefaults()
        {
            var runner = Runner();
            var before = Settings();
            try
            {
                // Starts from the defaults, so only the fourth factor and the retry count are
                // changed.
                runner.Call("btnRestoreFieldBus_Click");
                runner.Control<TextBox>("txtFactor4BusAdapter").Text = "5";
                runner.Control<TextBox>("txtRetryBusAdapter").Text = "4";
                runner.Call("btnSaveFieldBus_Click");
                // ORDER BY Name DESC puts BusAdapterRetry before BusAdapterFactors. The factors
                // are saved as one semicolon-separated list, and the fourth box holds the fourth
                // entry, 5.
                Assert.Equal("4,1;2;3;5", Query("SELECT SetValue FROM GenericSettings WHERE Name IN ('BusAdapterRetry', 'BusAdapterFactors') ORDER BY Name DESC"));

                runner.Control<TextBox>("txtFactor4BusAdapter").Text = string.Empty;
                // Reloading refills the cleared box with the saved factor.
                runner.Call("LoadDataPageFieldBus");
                Assert.Equal("5", runner.Control<TextBox>("txtFactor4BusAdapter").Text);

                runner.Call("btnRestoreFieldBus_Click");
                // The defaults leave the fourth factor empty and set the retry count to 3.
                Assert.Equal(string.Empty, runner.Control<TextBox>("txtFactor4BusAdapter").Text);
                Assert.Equal("3", runner.Control<TextBox>("txtRetryBusAdapter").Text);
            }
            finally
            {
                Restore(before);
            }
        }

        [Fact]
        public void DatabasePageBacksUpCleansUpRestoresAndRunsAScript()
        {
            var runner = Runner();
            var before = Settings();
            // A row of our own, so the clean-up has something to remove and the restore has
            // something to bring back.
            Execute("INSERT INTO Networks (Name, InterfacePort) VALUES ('Clean-up test', 11)");
            Action giveBack = LendPictures(_folder);
            try
            {
                // The backup comes first, so that restoring it brings back the network the
                // clean-up steps delete.
                runner.Call("btnBackup_Click");
                runner.Call("btnCleanUpStep1_Click");
                runner.Call("btnCleanUpStep2_Click");
                runner.Call("btnCleanUpStep3_Click");
                // The three clean-up steps, run in order, leave no networks at all.
                Assert.Equal("0", Query("SELECT COUNT(*) FROM Networks"));

                runner.Call("btnRestore_Click");
                Assert.Equal("1", Query("SELECT COUNT(*) FROM Networks WHERE Name = 'Clean-up test'"));

                string script = Path.Combine(Path.GetTempPath(), "management-" + Guid.NewGuid().ToString("N") + ".sql");
                // One batch that ends in GO, with the database name written out in full.
                File.WriteAllText(script, "UPDATE _ConfigDB_x.dbo.GenericSettings SET SetValue = 'By script' WHERE Name = 'Notes'\nGO\n");
                // Sets the private field that a file dialog would otherwise fill in, so the
                // handler runs without one.
                runner.SetField("_scriptFile", script);
                runner.Call("btnExecuteScript_Click");
                Assert.Equal("By script", Query("SELECT SetValue FROM GenericSettings WHERE Name = 'Notes'"));
            }
            finally
            {
                // Removes the restored row, puts the settings back and withdraws the lent
                // pictures.
                Execute("DELETE FROM Networks WHERE Name = 'Clean-up test'");
                Restore(before);
                giveBack();
            }
        }

        [Fact]
        public void LicencePageSetsTheBlueCardCodeAndTheAdministratorPassword()
        {
            var runner = Runner();
            Execute("INSERT INTO Networks (Name, InterfacePort) VALUES ('Licence test', 1234)");
            // Query returns the new network's ID as a string, which is converted back to an int.
            int network = Convert.ToInt32(Query("SELECT ID_Network FROM Networks WHERE Name = 'Licence test'"));
            try
            {
                runner.Call("LoadDataPageSoftwareLicense");
                // SelectItem looks up the boxed int in the combo's items; if it is not there,
                // IndexOf returns -1 and the selection is cleared.
                runner.SelectItem("cbPCInterface", network);
                runner.Control<TextBox>("txtNewSerialNumber").Text = "5678";
                // The upgrade stores the new serial number as the selected network's
                // InterfacePort, so 1234 becomes 5678.
                runner.Call("btnLicenseUpgrade_Click");
                Assert.Equal("5678", Query("SELECT InterfacePort FROM Networks WHERE ID_Network = " + network));

                runner.Control<TextBox>("txtOldPassword").Text = "admin";
                runner.Control<TextBox>("txtNewPassword").Text = "admin2";
                runner.Control<TextBox>("txtConfirmNewPassword").Text = "admin2";
                runner.Call("btnUpdatePassword_Click");
                // Logging in with the new password proves that the change was stored.
                Assert.True(runner.Login("Administrator", "admin2"));
            }
            finally
            {
                Execute("DELETE FROM Networks WHERE Name = 'Licence test'");
                // Writes admin back into Password directly, so later login tests on the shared
                // database keep working.
                Execute("UPDATE Users SET Password = 'admin' WHERE Name = 'Administrator'");
            }
        }
    }
}
