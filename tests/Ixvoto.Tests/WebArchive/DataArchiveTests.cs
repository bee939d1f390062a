/*
 * Tests that monthly backup files restore into the archive database and that the historical table,
 * chart and alarms tabs then read them back. The constructor writes tab-separated backup files
 * into a fresh temporary folder and points the BackupDir setting at it. Each test then calls
 * Restore, or the period and size checks before it, against that folder. Dispose puts the earlier
 * BackupDir setting back, empties every archive table the restore fills, and deletes the folder.
 * Because the archive tables are shared, one test's restored rows would otherwise be left for the
 * next test to read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Renvora.Persistence;
using Xunit;

namespace Ixvoto.Tests.WebArchive
{
    /// <summary>
    /// Data > Data archive (DataArchive, DataArchive_Historical02, _HistoricalTable, _HistoricalAlarms_01):
    /// the monthly backup files of the BackupDir folder restored into the restore database, then read by
    /// the historical table/chart and alarms tabs.
    /// </summary>
    public class DataArchiveTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder name and its
        /// own files.
        /// </summary>
        readonly string _folder = Path.Combine(Path.GetTempPath(), "archive-test-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the setting before
        /// the constructor replaces it with the test folder.
        /// </summary>
        readonly GenericSetting _backupDir = GenericSettingsManager.GetGenericSetting("BackupDir");

        public DataArchiveTests()
        {
            // One plant, configuration 7 with instrument 1 and its resource 11, two months of data, one month of alarms.
            Directory.CreateDirectory(_folder);
            // The plant name and its description are two tab-separated fields; ReadRestoreDBInfo
            // later returns them as name and description.
            File.WriteAllText(Path.Combine(_folder, "PlantName.txt"), "Test plant\tCold rooms\n");
            // The configuration row carries id 7, which the table and alarms tests query.
            File.WriteAllText(Path.Combine(_folder, "VirtConfHist.txt"), "7\t2024-03-01 00:00:00\t1\t1\n");
            File.WriteAllText(Path.Combine(_folder, "VirtConfxVirtInst.txt"), "7\t1\tCold room\t11\tTemperature\t1\t3\n");
            // The months in these file names are 202403 and 202404; the available period is
            // expected to run from 2024-03-01 to 2024-04-01, the first days of those months.
            File.WriteAllText(Path.Combine(_folder, "HistData_202403.txt"), "11\t4.5\t2024-03-10 10:00:00\n");
            File.WriteAllText(Path.Combine(_folder, "HistData_202404.txt"), "11\t5.5\t2024-04-02 10:00:00\n");
            File.WriteAllText(Path.Combine(_folder, "FlashAlarms_202403.txt"), "1\t100\t2024-03-10 10:00:00\t1\t0\n");
            // The setting is saved only after every file exists, so the folder is complete when
            // the archive manager reads it.
            new GenericSettingsManager().SaveGenericSetting(new GenericSetting("BackupDir", _folder));
        }

        public void Dispose()
        {
            // With no earlier setting, the key is saved with a null value rather than left
            // pointing at a folder that is about to be deleted.
            new GenericSettingsManager().SaveGenericSetting(_backupDir ?? new GenericSetting("BackupDir", null));
            // Rows are deleted from the Archive data source, the one RestoreDatabase fills.
            using (SqlConnection connection = ADONETHelper.SQLServer.GetConnection(DataSourceType.Archive))
            using (SqlCommand command = new SqlCommand("DELETE FROM PlantInfo; DELETE FROM VirtualConfHist; DELETE FROM VirtualConfxVirtualInst; " +
                "DELETE FROM VirtualInstxVirtualRes; DELETE FROM HistoricalData; DELETE FROM FlashAlarms", connection))
                command.ExecuteNonQuery();
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// What the archive page does on its restore button, over the whole available period.
        /// </summary>
        void Restore()
        {
            int maxSize;
            string path;
            DateTime from, to;
            string message;
            // The path passed to RestoreDatabase is read back from the settings, so the restore
            // goes through BackupDir as the page does.
            DataArchiveManager.ReadSettings(out maxSize, out path);
            Assert.True(DataArchiveManager.ReadAvailablePeriod(true, true, out from, out to));
            // The out message is the assertion's failure text, so a refused restore reports its
            // reason.
            Assert.True(DataArchiveManager.RestoreDatabase("en-US", path, from, to, true, true, out message), message);
        }

        [Fact]
        public void TheArchiveFolderIsPickedSizedAndRestored()
        {
            DateTime from, to, restoredFrom, restoredTo;
            string type, name, description;
            bool data, alarms;

            // Forward sizes must be positive; the reversed range of the next check must give zero.
            Assert.True(DataArchiveManager.ReadAvailablePeriod(true, false, out from, out to));
            Assert.Equal(new DateTime(2024, 3, 1), from);
            Assert.Equal(new DateTime(2024, 4, 1), to);
            Assert.True(DataArchiveManager.GetTotalRestoreFilesSize(true, true, from, to) > 0);
            // A reversed period has nothing to import.
            Assert.Equal(0, DataArchiveManager.GetTotalRestoreFilesSize(true, true, to, from));

            Restore();

            // The restored range must equal the available period read before the restore, and both
            // the data and alarms flags must be set.
            Assert.True(DataArchiveManager.ReadRestoreDBInfo(out restoredFrom, out restoredTo, out type, out name, out description, out data, out alarms));
            Assert.Equal("Test plant", name);
            Assert.Equal("Cold rooms", description);
            Assert.Equal(from, restoredFrom);
            Assert.Equal(to, restoredTo);
            Assert.True(data && alarms);
        }

        [Fact]
        public void TheTableAndChartTabsReadTheRestoredValuesAndRefuseAReversedRange()
        {
            Restore();
            RenvoraDb db = new RenvoraDb();
            IList<ProfileResourceDTO> resources = new List<ProfileResourceDTO> { new ProfileResourceDTO(11) };
            DateTime from = new DateTime(2024, 3, 1), to = new DateTime(2024, 4, 30);
            DataTable history, columns;

            // Configuration 7 and resource 11 match the VirtConfxVirtInst row, whose fifth field
            // names the resource Temperature.
            db.GetRestoredDataValues(from, to, 7, resources, out history, out columns);

            Assert.Equal("Temperature", (string)columns.Rows.Cast<DataRow>().Single()["VRName"]);
            // Column 1 holds the value; 4.5 comes from the March file and 5.5 from the April file,
            // in that order.
            Assert.Equal(new[] { 4.5, 5.5 }, history.Rows.Cast<DataRow>().Select(row => Convert.ToDouble(row[1])));
            // The same call with the two dates swapped must fail in the database rather than
            // return empty tables.
            Assert.Throws<DbException>(() => db.GetRestoredDataValues(to, from, 7, resources, out history, out columns));
        }

        [Fact]
        public void TheAlarmsTabListsTheRestoredConfigurations()
        {
            Restore();

            DataTable configs = new RenvoraDb().GetAllRestoredNetworkConfigurations();

            DataRow config = configs.Rows.Cast<DataRow>().Single();
            // Configuration 7 is listed once, named by its instrument, Cold room.
            Assert.Equal(7, Convert.ToInt32(config["IDNetConfig"]));
            Assert.Equal("Cold room", (string)config["VIName"]);
        }
    }
}
