/*
 * Checks that the running service executes stored scheduler tasks at their minute. The nested
 * Plant fixture inserts a network, a dictionary model and two devices, each with a resource and a
 * stored value, all named with a random tag, and then creates the service host. xUnit builds the
 * fixture once for the class and disposes it afterwards, which stops the host and deletes those
 * rows. The test saves four daily tasks through SaveTask, enables and starts the scheduler through
 * the proxy, and polls the database until the tasks have run. It then checks the export file, the
 * service log and the untouched disabled task, and its finally block restores the scheduler, the
 * ReportDir setting and the tasks.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;
using Ixvoto.Enums;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Renvora.Scheduler;
using Ixvoto.Renvora.Service.Proxy;
using Ixvoto.Tests.Renvora;
using Xunit;

namespace Ixvoto.Tests.Service
{
    /// <summary>
    /// The Application Service runs the stored scheduled tasks (042 SchedulerExecutor): once the
    /// scheduler is enabled and started through the service's Scheduler group, an enabled daily
    /// export of two resources and a network command to their two devices run at their time; a
    /// disabled task does not run, and a task without its time (midnight) does not keep them from it.
    /// The export writes under the ReportDir setting, making that folder when it is missing.
    /// </summary>
    public class SchedulerExecutorTests : IClassFixture<SchedulerExecutorTests.Plant>
    {
        /// <summary>
        /// The two controllers of the DAM stand-in's LAN adapter (serial 12001, addresses 1 and 2),
        /// a resource each with a stored value, in the database before the service starts.
        /// </summary>
        public sealed class Plant : IDisposable
        {
            /// <summary>
            /// Prefix of every name and description the fixture and the tests write, such as Tag +
            /// "0" for the first device; Dispose finds the rows by matching it with LIKE Tag%.
            /// </summary>
            public readonly string Tag = "sched" + Guid.NewGuid().ToString("N").Substring(0, 8);
            public readonly int[] Resources = new int[2];
            public readonly RenvoraServiceHost Host;
            /// <summary>
            /// Random dictionary ID from 20000 to 29999, since Next excludes its upper bound; it is
            /// used for the dictionary row, for both devices and for the deletion in Dispose.
            /// </summary>
            private readonly int _model = new Random().Next(20000, 30000);

            public Plant()
            {
                // The network row on interface port 12001, the port that appears in the command
                // log lines; its ID is read back by the unique tag name.
                int network = Insert("INSERT INTO Networks (Name, InterfacePort) VALUES (@t, 12001); SELECT MAX(ID_Network) FROM Networks WHERE Name = @t", new SqlParameter("@t", Tag));
                Insert("INSERT INTO InstrumentsDictionary (ID_DictInstrument, MicroFamily, ModelCode) VALUES (@m, 20, 2); SELECT 0", new SqlParameter("@m", _model));
                // since, a day back, opens the validity of the instruments and of the
                // configuration history; stored, five minutes back, stamps the two historical
                // values.
                DateTime since = DateTime.Now.AddDays(-1), stored = DateTime.Now.AddMinutes(-5);
                int first = 0;
                for (int i = 0; i < 2; i++)
                {
                    // Builds a new parameter set for each of the two batches below. With i at 0
                    // the device is Tag0 at 00:01 with value -18.5, and with i at 1 it is Tag1 at
                    // 00:02 with value -17.5; these are the addresses and values the test asserts.
                    Func<SqlParameter[]> device = () => new[] { new SqlParameter("@n", network), new SqlParameter("@d", Tag + i), new SqlParameter("@a", "00:0" + (i + 1)),
                        new SqlParameter("@m", _model), new SqlParameter("@s", since), new SqlParameter("@w", stored), new SqlParameter("@v", i - 18.5) };
                    int virtualInstrument = Insert(
                        "INSERT INTO PhysInstruments (Ref_IDNet, Description, NetworkAddress, Ref_IDDictInstr) VALUES (@n, @d, @a, @m); " +
                        "INSERT INTO PhysResources (REF_IDPhysInstrument, Name, ResourceType) SELECT MAX(ID_PhysInstrument), 'Temperature', 1 FROM PhysInstruments WHERE Description = @d; " +
                        "INSERT INTO VirtualInstruments (Ref_IDPhysInstrument, Name, Description, ValidateStartDate) SELECT MAX(ID_PhysInstrument), @d, @d, @s FROM PhysInstruments WHERE Description = @d; " +
                        "SELECT MAX(ID_VirtualInstrument) FROM VirtualInstruments WHERE Description = @d", device());
                    // Keeps the first device's virtual instrument ID for the configuration history
                    // row.
                    first = first == 0 ? virtualInstrument : first;
                    // Adds the virtual resource and its historical value, then returns the
                    // physical resource ID, which becomes an entry in each task's resource list.
                    Resources[i] = Insert(
                        "INSERT INTO VirtualResources (Ref_IDVirtualInstr, Ref_IDPhysResource, Name, ResourceType, ValidateStartDate) " +
                        "  SELECT V.ID_VirtualInstrument, R.ID_PhysResource, 'Room temperature', 1, @s FROM VirtualInstruments V JOIN PhysResources R ON R.REF_IDPhysInstrument = V.Ref_IDPhysInstrument WHERE V.Description = @d; " +
                        "INSERT INTO _AcquiredDB_x.dbo.HistoricalData (LogResID, Value, TimeStamp) SELECT MAX(ID_VirtualResource), @v, @w FROM VirtualResources WHERE Ref_IDVirtualInstr IN (SELECT ID_VirtualInstrument FROM VirtualInstruments WHERE Description = @d); " +
                        "SELECT R.ID_PhysResource FROM PhysResources R JOIN PhysInstruments I ON I.ID_PhysInstrument = R.REF_IDPhysInstrument WHERE I.Description = @d", device());
                }
                // Configuration history entry from a day back whose start and end are both the
                // first virtual instrument.
                Insert("INSERT INTO VirtualConfHist (TimeStamp, StartVirtInstrID, EndVirtInstrID) VALUES (@s, @f, @f); SELECT 0", new SqlParameter("@s", since), new SqlParameter("@f", first));
                // The host is created only after every row exists.
                Host = new RenvoraServiceHost();
            }

            /// <summary>
            /// Runs a batch and converts its final scalar to int; batches that have no ID to return
            /// end in SELECT 0.
            /// </summary>
            private static int Insert(string sql, params SqlParameter[] parameters)
            {
                return Convert.ToInt32(RenvoraDatabase.Scalar(sql, parameters));
            }

            public void Dispose()
            {
                // Stops the host first, then deletes the rows so that each referring row goes
                // before the row it refers to: values, history, resources, instruments, dictionary
                // entry and network.
                Host.Dispose();
                RenvoraDatabase.Scalar(
                    "DELETE FROM _AcquiredDB_x.dbo.HistoricalData WHERE LogResID IN (SELECT ID_VirtualResource FROM VirtualResources WHERE Ref_IDVirtualInstr IN (SELECT ID_VirtualInstrument FROM VirtualInstruments WHERE Description LIKE @d)); " +
                    "DELETE FROM VirtualConfHist WHERE StartVirtInstrID IN (SELECT ID_VirtualInstrument FROM VirtualInstruments WHERE Description LIKE @d); " +
                    "DELETE FROM VirtualResources WHERE Ref_IDVirtualInstr IN (SELECT ID_VirtualInstrument FROM VirtualInstruments WHERE Description LIKE @d); " +
                    "DELETE FROM VirtualInstruments WHERE Description LIKE @d; " +
                    "DELETE FROM PhysResources WHERE REF_IDPhysInstrument IN (SELECT ID_PhysInstrument FROM PhysInstruments WHERE Description LIKE @d); " +
                    "DELETE FROM PhysInstruments WHERE Description LIKE @d; " +
                    "DELETE FROM InstrumentsDictionary WHERE ID_DictInstrument = @m; " +
                    "DELETE FROM Networks WHERE Name = @t",
                    new SqlParameter("@d", Tag + "%"), new SqlParameter("@m", _model), new SqlParameter("@t", Tag));
            }
        }

        private readonly Plant _plant;

        public SchedulerExecutorTests(Plant plant)
        {
            _plant = plant;
        }

        /// <summary>
        /// A daily task at the given time on the plant's two resources, as the scheduler pages save it.
        /// </summary>
        private SchedulerTask SaveTask(ISchedulerManager4Storage storage, string name, SchedulerActionTypeClass action, string file, bool enabled, DateTime at)
        {
            // Creates the task through storage, sets the fields of a daily task and saves it; the
            // test later reads t.ID from the returned object.
            SchedulerTask task = (SchedulerTask)storage.CreateNewSchedulerTask();
            task.Name = _plant.Tag + name;
            task.Enabled = enabled;
            // Single throws unless exactly one stored action type has the wanted class.
            task.ActionType = storage.GetAllSchedulerActionTypes().Single(a => a.Class == action);
            // Network command tasks take the first stored command; export tasks carry none.
            task.Command = action == SchedulerActionTypeClass.NetworkCommand ? storage.GetAllSchedulerNetworkCommands()[0] : null;
            task.ExportFileName = file;
            task.Periodicity.Class = SchedulerPeriodicityClass.Daily;
            // The time of day is stored without padding, so a run at 9:05 is stored as 9:5.
            task.NextPrintTime0 = at.ToString("H:m", CultureInfo.InvariantCulture);
            // The previous run is set to the same minute a day earlier, in the format the test
            // later reads back from LastPrintTime.
            task.LastPrintTime = at.AddDays(-1).ToString("d/M/yyyy H:m", CultureInfo.InvariantCulture);
            task.ResourcesList.AddRange(_plant.Resources);
            storage.SaveTask(task);
            return task;
        }

        [Fact]
        public void AtTheirTimeTheEnabledTasksExportTheValuesAndCommandTheDevicesTheDisabledOneDoesNotRun()
        {
            ISchedulerManager4Storage storage = new SchedulerConfigurator();
            RenvoraPlantProxy proxy = RenvoraPlantProxy.Instance;
            // The report folder setting names a folder that is not there yet: the export makes it.
            GenericSettingsManager settings = new GenericSettingsManager();
            // The current ReportDir is kept so the finally block can restore it.
            string folder = Path.Combine(_plant.Host.Folder, "reports"), reportDir = GenericSettingsManager.GetGenericSetting("ReportDir").Value;
            Assert.False(Directory.Exists(folder));
            settings.SaveGenericSetting(new GenericSetting("ReportDir", folder));
            DateTime at = DateTime.Now.AddSeconds(70);
            // Truncates to the minute, so the run falls 10 to 70 seconds ahead: with now at
            // 9:04:30, adding 70 seconds gives 9:05:40, which becomes 9:05.
            at = at.Date.AddHours(at.Hour).AddMinutes(at.Minute);
            SchedulerTask export = SaveTask(storage, "Export", SchedulerActionTypeClass.ExportToTextFile, "export.txt", true, at);
            SchedulerTask command = SaveTask(storage, "PowerOn", SchedulerActionTypeClass.NetworkCommand, string.Empty, true, at);
            SchedulerTask disabled = SaveTask(storage, "Disabled", SchedulerActionTypeClass.ExportToTextFile, "disabled.txt", false, at);
            // Saved on the tasks page before its time was set: the pages read a blank time as midnight.
            SchedulerTask midnight = SaveTask(storage, "Midnight", SchedulerActionTypeClass.ExportToTextFile, "midnight.txt", true, at);
            // The time is blanked only after the first save, and the task is saved again.
            midnight.NextPrintTime0 = string.Empty;
            storage.SaveTask(midnight);
            try
            {
                proxy.EnableScheduler();
                Assert.True(proxy.StartScheduler());

                string ran = at.ToString("d/M/yyyy H:m", CultureInfo.InvariantCulture);
                // Read from the database: this process's persistence session keeps the tasks as saved.
                Func<SchedulerTask, string, string> stored = (t, column) => (string)RenvoraDatabase.Scalar(
                    "SELECT " + column + " FROM _AcquiredDB_x.dbo.AutomatiReport WHERE ID_Report = @i", new SqlParameter("@i", t.ID));
                Func<SchedulerTask, string> lastRun = t => stored(t, "LastPrintTime");
                // Polls the database for up to two minutes until both enabled tasks record a run
                // at that minute; on timeout SpinUntil returns false and the assertion fails.
                Assert.True(SpinWait.SpinUntil(() => lastRun(export) == ran && lastRun(command) == ran, TimeSpan.FromSeconds(120)));

                string[] exported = File.ReadAllLines(Path.Combine(folder, "export.txt"));
                Assert.Equal("TimeStamp\t" + _plant.Tag + "0 - Room temperature\t" + _plant.Tag + "1 - Room temperature", exported[0]);
                // The single data row ends with the two stored values, -18.5 and -17.5, in
                // resource order.
                Assert.EndsWith("\t-18.5\t-17.5", exported[1]);
                Assert.Equal(2, exported.Length);
                // After the run the next time moves one day on.
                Assert.Equal(at.AddDays(1).ToString("d/M/yyyy H:m", CultureInfo.InvariantCulture), stored(export, "NextPrintTime"));

                string log;
                // Shares read and write access so the log can be opened while the service still
                // writes to it.
                using (StreamReader reader = new StreamReader(new FileStream(Path.Combine(_plant.Host.Folder, "logs", "Ixvoto.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    log = reader.ReadToEnd();
                Assert.Contains("Task " + command.Name + ": PowerOn on 12001 00:01, result 2", log);
                Assert.Contains("Task " + command.Name + ": PowerOn on 12001 00:02, result 2", log);

                Assert.False(File.Exists(Path.Combine(folder, "disabled.txt")));
                // The disabled task keeps the previous run that the test saved.
                Assert.Equal(disabled.LastPrintTime, lastRun(disabled));
            }
            finally
            {
                proxy.StopScheduler();
                proxy.DisableScheduler();
                settings.SaveGenericSetting(new GenericSetting("ReportDir", reportDir));
                // Reloads each task by ID before deleting it.
                foreach (SchedulerTask task in new[] { export, command, disabled, midnight })
                    storage.DeleteTask(storage.GetScheduledTask(task.ID));
            }
        }
    }
}
