/*
 * Runs the Renvora 200 migration tool on a temporary copy of the fixture folder, then checks the
 * tool's three trees and the rows it writes to the database. Run copies three fixture files,
 * putting a random eight-character run id in place of each {run}, so the names a test looks for
 * are its own. It then hands the folder to one MigrationRunner, which lives in a second
 * application domain that is created once. The write tests seed devices with SeedNetwork, which
 * calls Clean first, and Dispose calls Clean again after every test. Query turns a result set into
 * one comma-separated string that the assertions compare exactly.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using Ixvoto.Tests.SqlServer;
using Xunit;

namespace Ixvoto.Tests.Migration
{
    /// <summary>
    /// The Renvora 200 migration tool's jobs on a copy of Renvora200/ (devices 224-226, "14:00".."14:02")
    /// made for the run, against the SQL Server stand-in, under a display (Xvfb :99 when none is set).
    /// </summary>
    public class MigrationTests : IDisposable
    {
        /// <summary>
        /// Static because xUnit makes a new class instance for every test, while the X server and
        /// the tool's domain need to be set up only once per process.
        /// </summary>
        private static MigrationRunner _runner;
        /// <summary>
        /// The "N" format has no dashes, so this is eight hex digits, taken afresh for each test
        /// instance. It goes into the fixture files and into the expected names, for example "Alarm
        /// panel " + _run.
        /// </summary>
        private readonly string _run = Guid.NewGuid().ToString("N").Substring(0, 8);

        private string[] Run(bool write)
        {
            // Walks up from the test binaries until an ancestor holds the fixture folder. If none
            // does, GetDirectoryName reaches null above the root and Path.Combine throws
            // ArgumentNullException.
            string source = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(source, "tests/Ixvoto.Tests/Migration/Renvora200"))) source = Path.GetDirectoryName(source);
            source = Path.Combine(source, "tests/Ixvoto.Tests/Migration/Renvora200");
            // The temporary folder's name carries the run id, so each test gets a folder of its
            // own.
            string folder = Path.Combine(Path.GetTempPath(), "renvora200-" + _run);
            // Only these three files are copied; the Alarm subfolder is kept in the copy.
            foreach (string file in new[] { "Setup.Tlv", "FAX200.INI", "Alarm/EALM14.Tlv" })
            {
                // Creates the Alarm subfolder before its file is written. CreateDirectory does
                // nothing when the folder already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, file)));
                // Copies the file as text and replaces every {run} with the id. This is why the
                // tree nodes and database names carry the same suffix that the tests build from
                // _run.
                File.WriteAllText(Path.Combine(folder, file), File.ReadAllText(Path.Combine(source, file)).Replace("{run}", _run));
            }
            // The copy is removed whether the tool returns or throws. The node strings come back
            // from the other domain as an array.
            try { return Runner().Run(folder, write); }
            finally { Directory.Delete(folder, true); }
        }

        private static MigrationRunner Runner()
        {
            if (_runner != null) return _runner;
            // Xvfb is started only when no display is set, and only on the first call, because
            // later calls return the cached runner.
            if (Environment.GetEnvironmentVariable("DISPLAY") == null)
            {
                // The server ends with the test process.
                string xvfb = "Xvfb :99 >/dev/null 2>&1 & while kill -0 " + Process.GetCurrentProcess().Id + " 2>/dev/null; do sleep 1; done; kill $!";
                // bash puts Xvfb on :99 in the background, then polls this process id with kill -0
                // once a second. When the process is gone, it kills the Xvfb job ($!).
                Process.Start(new ProcessStartInfo("bash", "-c \"" + xvfb + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
                // Waits for the display's socket file at most 50 × 100 ms = 5 s. After that it
                // goes on whether or not the file exists.
                for (int i = 0; i < 50 && !File.Exists("/tmp/.X11-unix/X99"); i++) System.Threading.Thread.Sleep(100);
                // The variable is set in this process, so the new domain, which runs in the same
                // process, sees the display too.
                Environment.SetEnvironmentVariable("DISPLAY", ":99");
            }
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // The domain reads the tool's own .config file rather than the test assembly's, so the
            // tool finds its own settings.
            var domain = AppDomain.CreateDomain("Migration200", null, new AppDomainSetup
            {
                ApplicationBase = bin,
                ConfigurationFile = Path.Combine(bin, "Ixvoto.Renvora.Migration200.exe.config")
            });
            // MigrationRunner derives from MarshalByRefObject, so CreateInstanceAndUnwrap returns
            // a proxy. Every Run call then executes inside the tool's domain.
            return _runner = (MigrationRunner)domain.CreateInstanceAndUnwrap(typeof(MigrationRunner).Assembly.FullName, typeof(MigrationRunner).FullName);
        }

        /// <summary>
        /// Collects every column of every row in reading order. For example, rows (101,30) and
        /// (1637,0) give "101,30,1637,0". No rows give "", and a database null becomes an empty
        /// entry through Convert.ToString.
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

        /// <summary>Devices 224 (EWTV 270 linked to 226), 225 (standby) and 226 (EWTV 280) as the database knows them, on a network of their own.</summary>
        private static void SeedNetwork()
        {
            // Clean runs first, so the INSERT…SELECT lookups by name and address find only the
            // rows seeded here. The three identical 'in' inputs on 14:00 are the ones the tool
            // renames.
            Clean();
            using (var connection = SqlServerStandIn.Open())
                foreach (string sql in new[] {
                    "INSERT INTO Networks (Name, InterfacePort) VALUES ('Renvora 200', 77)",
                    "INSERT INTO PhysInstruments (Ref_IDNet, Description, NetworkAddress) SELECT ID_Network, 'SER77:T301', '14:01' FROM Networks WHERE Name = 'Renvora 200'",
                    "INSERT INTO PhysResources (REF_IDPhysInstrument, Name) SELECT ID_PhysInstrument, 'Probe' FROM PhysInstruments WHERE NetworkAddress = '14:01'",
                    "INSERT INTO VirtualInstruments (Name, Description, Notes) VALUES ('VI224', 'SER77:EWTV270', '14:00'), ('VI225', 'SER77:T301', '14:01'), ('VI226', 'SER77:EWTV280', '14:02')",
                    "INSERT INTO VirtualResources (Ref_IDVirtualInstr, ResourceType, EventAlarmCode) SELECT ID_VirtualInstrument, 4, 101 FROM VirtualInstruments WHERE Notes = '14:00'",
                    "INSERT INTO VirtualResources (Ref_IDVirtualInstr, ResourceType, EventAlarmCode) SELECT ID_VirtualInstrument, 4, 1637 FROM VirtualInstruments WHERE Notes = '14:00'",
                    "INSERT INTO VirtualResources (Ref_IDVirtualInstr, ResourceType, Name) SELECT ID_VirtualInstrument, 2, 'in' FROM VirtualInstruments WHERE Notes = '14:00'",
                    "INSERT INTO VirtualResources (Ref_IDVirtualInstr, ResourceType, Name) SELECT ID_VirtualInstrument, 2, 'in' FROM VirtualInstruments WHERE Notes = '14:00'",
                    "INSERT INTO VirtualResources (Ref_IDVirtualInstr, ResourceType, Name) SELECT ID_VirtualInstrument, 2, 'in' FROM VirtualInstruments WHERE Notes = '14:00'" })
                    SqlServerStandIn.Execute(connection, sql);
        }

        /// <summary>Removes the seeded devices and what the tool wrote (also a killed run's).</summary>
        public void Dispose()
        {
            // xUnit disposes the instance after each test, so seeded and written rows are removed
            // even when an assertion failed.
            Clean();
        }

        /// <summary>
        /// Deletes the rows that point at others before the rows they point at: resources before
        /// instruments, connections before classes, physical before logical destinations, intervals
        /// before sets.
        /// </summary>
        private static void Clean()
        {
            // A three-part name prefix, so tables of the acquired database can be reached over the
            // same connection.
            const string acquired = "_AcquiredDB_x.dbo.";
            // Matches every alarm panel class whatever its run suffix, so classes left by earlier
            // runs are removed as well.
            const string classes = "(SELECT AlarmClassID FROM " + acquired + "AlarmClassesDictionary WHERE Description LIKE 'Alarm panel %')";
            using (var connection = SqlServerStandIn.Open())
                foreach (string sql in new[] {
                    "DELETE FROM VirtualResources WHERE Ref_IDVirtualInstr IN (SELECT ID_VirtualInstrument FROM VirtualInstruments WHERE Notes LIKE '14:0_')",
                    "DELETE FROM VirtualInstruments WHERE Notes LIKE '14:0_'",
                    "DELETE FROM PhysResources WHERE REF_IDPhysInstrument IN (SELECT ID_PhysInstrument FROM PhysInstruments WHERE NetworkAddress LIKE '14:0_')",
                    "DELETE FROM PhysInstruments WHERE NetworkAddress LIKE '14:0_'",
                    "DELETE FROM Networks WHERE Name = 'Renvora 200'",
                    "DELETE FROM " + acquired + "AlarmClassesConnection WHERE Ref_AlarmClassID IN " + classes,
                    "DELETE FROM " + acquired + "AlarmClasses WHERE AlarmClassID IN " + classes,
                    "DELETE FROM " + acquired + "AlarmClassesDictionary WHERE Description LIKE 'Alarm panel %'",
                    "DELETE FROM " + acquired + "PhysDestinations WHERE Ref_IdLogDest IN (SELECT Id_LogDest FROM " + acquired + "LogicalDestinations WHERE Description = 'FROM RENVORA 200')",
                    "DELETE FROM " + acquired + "LogicalDestinations WHERE Description = 'FROM RENVORA 200'",
                    "DELETE FROM " + acquired + "TimeIntervals WHERE Ref_IDSet IN (SELECT IDSet FROM " + acquired + "IntervalSets WHERE Note = 'FROM RENVORA 200')",
                    "DELETE FROM " + acquired + "IntervalSets WHERE Note = 'FROM RENVORA 200'" })
                    SqlServerStandIn.Execute(connection, sql);
        }

        [Fact]
        public void ReadsTheFolderIntoTheThreeTrees()
        {
            // Only loads the folder, so nothing is seeded and nothing reaches the database.
            string[] nodes = Run(write: false);

            // In xUnit the first set is the superset. Each listed "Name=Text" entry must therefore
            // be among the nodes flattened from the three trees, and any other nodes are allowed.
            Assert.Subset(new HashSet<string>(nodes), new HashSet<string> {
                "224=Cold room", "224_CHILD_1=30   sec", "224_CHILD_2=Alarm panel " + _run, "224_DIGIMP_2=Light/Defrost", "225=Freezer",
                "KEY_0=Service " + _run, "TEL_0=02 1234567", "INTERVAL1_0=TLV200 1", "INTERVAL3_0=TLV200 2", "KEY_1=Night " + _run,
                "FROM_TO_1=08:00-17:30", "DAYS_1_1=Monday", "DAYS_1_5=Friday", "FROM_TO_2=00:00-23:59" });
            // Interval 1 lists Monday to Friday, so the Sunday day node must be absent.
            Assert.DoesNotContain("DAYS_1_0=Sunday", nodes);
        }

        [Fact]
        public void WritesTheNetworkNamesDelaysInputsAndStandby()
        {
            SeedNetwork();
            // The returned nodes are ignored; this test checks only the database.
            Run(write: true);

            string vi = "(SELECT ID_VirtualInstrument FROM VirtualInstruments WHERE Notes = '14:00')";
            // The VI224 row, found by its 14:00 note, now carries the name read from the folder.
            Assert.Equal("Cold room", Query("SELECT Name FROM VirtualInstruments WHERE Notes = '14:00'"));
            // Ordered by code, so 101 received the 30 s delay (the "30   sec" node) and 1637
            // received 0.
            Assert.Equal("101,30,1637,0", Query("SELECT EventAlarmCode, AlmDelayIn FROM VirtualResources WHERE ResourceType = 4 AND Ref_IDVirtualInstr = " + vi + " ORDER BY EventAlarmCode"));
            // The three inputs that were seeded as 'in', in insertion order, now have the folder's
            // names.
            Assert.Equal("Door/Fan,Light/Defrost,Alarm/Aux", Query("SELECT Name FROM VirtualResources WHERE ResourceType = 2 AND Ref_IDVirtualInstr = " + vi + " ORDER BY ID_VirtualResource"));
            // The physical instrument at 14:01 (device 225) has its resource flagged as standby.
            Assert.Equal("1", Query("SELECT r.StandByFlag FROM PhysResources r JOIN PhysInstruments i ON i.ID_PhysInstrument = r.REF_IDPhysInstrument WHERE i.NetworkAddress = '14:01'"));
        }

        [Fact]
        public void WritesTheEwtv280AlarmClassOfItsLinkedDevices()
        {
            SeedNetwork();
            Run(write: true);

            // The class is found by its run-suffixed description, which only this test's folder
            // produced.
            string id = Query("SELECT AlarmClassID FROM _AcquiredDB_x.dbo.AlarmClassesDictionary WHERE Description = 'Alarm panel " + _run + "'");
            // The class's action list refers to device 226 (SER77, 14:02), the EWTV 280.
            Assert.Equal("7,@91-SER77-14:02-1", Query("SELECT ActionCodesList FROM _AcquiredDB_x.dbo.AlarmClasses WHERE AlarmClassID = " + id));
            // Both alarm states, 0 and 1, are connected for each of device 224's alarm codes, 101
            // and 1637.
            Assert.Equal("101,0,101,1,1637,0,1637,1", Query("SELECT Ref_AlarmCode, AlarmState FROM _AcquiredDB_x.dbo.AlarmClassesConnection WHERE Ref_AlarmClassID = " + id + " ORDER BY Ref_AlarmCode, AlarmState"));
        }
    }
}
