/*
 * Builds a temporary run folder holding an odbc.ini with two FreeTDS DSNs and an edited copy of
 * the LifeTest service's configuration, then points ODBCINI and MONO_EVENTLOG_TYPE at it. A
 * LifeTestRunner created in a separate application domain reads that configuration and returns the
 * event log entries and trace lines of one round, which the assertions check. The finally block
 * unloads the domain, puts both variables back and deletes the folder.
 */
using System;
using System.IO;
using System.Linq;
using Ixvoto.Tests.SqlServer;
using Xunit;

namespace Ixvoto.Tests.LifeTest
{
    /// <summary>
    /// One round of the LifeTest checks on this machine: the databases of the SQL Server stand-in, through
    /// SqlClient and through ODBC (FreeTDS DSNs in an odbc.ini made for the run), the event log in a folder
    /// made for the run (MONO_EVENTLOG_TYPE), every action set to none.
    /// </summary>
    public class LifeTestTests
    {
        [Fact]
        public void TheDatabasesPassAndAServiceNotInstalledFailsTheRoundWithItsAction()
        {
            // Opens and closes one connection, so an unreachable server fails the test before any
            // folder or variable is touched.
            SqlServerStandIn.Open().Dispose();
            // The first eight hex digits of a new GUID keep runs apart, giving a name such as
            // lifetest-1a2b3c4d.
            string run = Path.Combine(Path.GetTempPath(), "lifetest-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(run);
            string ini = "";
            // One DSN section per database; the trailing empty line keeps the next header on a
            // line of its own.
            foreach (string db in new[] { "_ConfigDB_x", "_AcquiredDB_x" })
                ini += "[LOCALHOST#_#" + db + "]\nDriver=FreeTDS\nServer=127.0.0.1\nPort=1433\nDatabase=" + db + "\nTDS_Version=7.2\n\n";
            File.WriteAllText(Path.Combine(run, "odbc.ini"), ini);
            // The old values, null when unset, are kept for the finally block; setting null there
            // removes a variable this test added.
            string odbcIni = Environment.GetEnvironmentVariable("ODBCINI"), eventLog = Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE");
            Environment.SetEnvironmentVariable("ODBCINI", Path.Combine(run, "odbc.ini"));
            // The round's event log entries land under the run folder, which Directory.Delete
            // removes afterwards.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + run);

            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // The first Replace renames the service the round looks for, so the application
            // service check fails. The second appends three action keys with value 0 before the
            // closing appSettings tag. If either text is missing, Replace leaves the file as it
            // was and the assertions fail.
            string config = File.ReadAllText(Path.Combine(bin, "Ixvoto.Renvora.Service.LifeTest.exe.config"))
                .Replace("value=\"Ixvoto.Renvora.Service\"", "value=\"Ixvoto.Renvora.Service.NotInstalled\"")
                .Replace("</appSettings>", string.Concat(new[] { "ConnectionODBCAcquireAction", "ServiceAction", "ServiceWCFAction" }
                    .Select(key => "<add key=\"" + key + "\" value=\"0\" />")) + "</appSettings>");
            File.WriteAllText(Path.Combine(run, "LifeTest.config"), config);
            // The new domain loads assemblies from the test's bin folder but reads LifeTest.config
            // as its configuration file.
            AppDomain domain = AppDomain.CreateDomain("LifeTest", null, new AppDomainSetup { ApplicationBase = bin, ConfigurationFile = Path.Combine(run, "LifeTest.config") });
            try
            {
                var runner = (LifeTestRunner)domain.CreateInstanceAndUnwrap(typeof(LifeTestRunner).Assembly.FullName, typeof(LifeTestRunner).FullName);
                string[] trace;
                string[] events = runner.RunChecks(out trace);

                Assert.Contains(trace, line => line.EndsWith("[DB connection] check OK!"));
                Assert.Contains(trace, line => line.EndsWith("[DB size] check OK!"));
                // The event log must hold exactly these four entries in this order; the two
                // database checks show up only in the trace.
                Assert.Equal(new[] { "Renvora LifeTest is started", "[Application service] check FAILED!", "Action: none", "Renvora LifeTest is stopped" }, events);
                Assert.DoesNotContain(trace, line => line.Contains("WCF channels"));
            }
            finally
            {
                AppDomain.Unload(domain);
                Environment.SetEnvironmentVariable("ODBCINI", odbcIni);
                Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", eventLog);
                Directory.Delete(run, true);
            }
        }
    }
}
