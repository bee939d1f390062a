using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Ixvoto.Tests.SqlServer;
using Xunit;

namespace Ixvoto.Tests.Installation
{
    /// <summary>
    /// Ixvoto.Renvora.Installation.exe run as the installer runs it (mono, from the program folder), against
    /// the SQL Server stand-in; the settings it writes are read back and their old values put back.
    /// </summary>
    public class InstallationTests
    {
        // The setting each argument is saved under; index 6 is not read by the program.
        private static readonly string[] Keys = { "ServerLanguage", "DB_VERSION", "IsAcquisitionRunning", "COMPortBeginScan",
            "COMPortEndScan", "GlobalCommandsTimeout", null, "TempDataPeriod", "ServiceStartupTimeout", "FlushDataPeriod", "BackupDir",
            "ReportDir", "RVDRootFolder", "RVDImagesPath", "RVDDisplayElementsPath", "RVDRootUrl", "RVDEmptyImage", "RVDStopTimeout",
            "MaxTotalFilesSizeForImport", "RenvoraInstallDir", "SiteManagerEnabled", "NotificationEmailDelay", "NotificationFaxDelay",
            "NotificationSmsDelay", "NotificationTwinDelay" };

        /// <summary>
        /// Each argument is quoted so values with spaces stay one argument. Standard output is read
        /// to the end before waiting for exit, then split into non-empty lines.
        /// </summary>
        private static string[] Install(params string[] args)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            var start = new ProcessStartInfo("mono", "Ixvoto.Renvora.Installation.exe " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            { WorkingDirectory = bin, UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        /// <summary>
        /// Reads every row into a dictionary. A NULL value is kept as null, so Restore can write
        /// NULL back.
        /// </summary>
        private static Dictionary<string, string> Settings()
        {
            var settings = new Dictionary<string, string>();
            using (SqlConnection connection = SqlServerStandIn.Open())
            using (SqlDataReader reader = new SqlCommand("SELECT Name, SetValue FROM GenericSettings", connection).ExecuteReader())
                while (reader.Read()) settings[reader.GetString(0)] = reader.IsDBNull(1) ? null : reader.GetString(1);
            return settings;
        }

        /// <summary>
        /// Only updates rows that existed before and have a key. Index 6 and rows the program may
        /// have added are left as they are.
        /// </summary>
        private static void Restore(Dictionary<string, string> before)
        {
            using (SqlConnection connection = SqlServerStandIn.Open())
                foreach (string key in Keys.Where(k => k != null && before.ContainsKey(k)))
                    using (var command = new SqlCommand("UPDATE GenericSettings SET SetValue = @v WHERE Name = @n", connection))
                    {
                        command.Parameters.AddWithValue("@n", key);
                        // A C# null would not be sent as SQL NULL, so DBNull.Value is used.
                        command.Parameters.AddWithValue("@v", (object)before[key] ?? DBNull.Value);
                        command.ExecuteNonQuery();
                    }
        }

        [Fact]
        public void TheTwentyFiveArgumentsAreWrittenAsGenericSettings()
        {
            // Eight characters from a new GUID make the backup path differ from any earlier run,
            // so a matching value shows this run wrote it.
            string run = Guid.NewGuid().ToString("N").Substring(0, 8);
            // Twenty-five values, one per Keys entry. "unread" sits at index 6, the argument the
            // program skips.
            string[] args = { "39", "2.5.0", "true", "1", "8", "45", "unread", "720", "120", "25", "/tmp/backup-" + run, "/tmp/report",
                "/tmp/rvd", "/tmp/rvd/img", "/tmp/rvd/elem", "http://127.0.0.1/rvd", "empty.png", "15", "900", "/opt/renvora", "1",
                "5", "6", "7", "8" };
            Dictionary<string, string> before = Settings();
            try
            {
                string[] output = Install(args);
                Dictionary<string, string> after = Settings();

                // The program reports a failure as an output line starting with "exception:", so
                // no such line must appear.
                Assert.DoesNotContain(output, line => line.StartsWith("exception:"));
                for (int i = 0; i < args.Length; i++)
                    if (Keys[i] != null) Assert.Equal(args[i], after[Keys[i]]);
                // The skipped argument must not have been saved under any setting.
                Assert.DoesNotContain("unread", after.Values);
            }
            finally { Restore(before); }
        }

        [Fact]
        public void TooFewArgumentsSaveThoseGivenAndPrintTheMissingIndices()
        {
            Dictionary<string, string> before = Settings();
            try
            {
                string[] output = Install("39", "2.5.0");

                // The program first echoes each argument it reads as "args[i]: value".
                Assert.Equal(new[] { "args[0]: 39", "args[1]: 2.5.0" }, output.Take(2));
                // Of the 25 indices, two are given and index 6 is never read. That leaves 22 that
                // each print an out-of-range error.
                Assert.Equal(22, output.Count(line => line == "exception: Index was outside the bounds of the array."));
                // A value given before the missing ones is still saved.
                Assert.Equal("2.5.0", Settings()["DB_VERSION"]);
            }
            finally { Restore(before); }
        }
    }
}
