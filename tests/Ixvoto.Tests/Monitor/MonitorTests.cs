using System;
using System.IO;
using Ixvoto.Tests.Management;
using Ixvoto.Tests.SqlServer;
using Xunit;

namespace Ixvoto.Tests.Monitor
{
    /// <summary>
    /// The monitor against the SQL Server stand-in with the application service stopped, under a
    /// display, in its own application domain on a copy of the program folder.
    /// </summary>
    public class MonitorTests
    {
        [Fact]
        public void TrayShowsTheStoppedServiceAndItsMenuRestoresAndExits()
        {
            SqlServerStandIn.Open().Dispose();
            ManagementTests.Display();
            string bin = ManagementTests.ProgramFolder("renvora-monitor");
            // The monitor loads its pictures from Resources beside Application.StartupPath, which
            // Mono takes from the process's program: here the test host. Lend it the program's.
            string pictures = Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources");
            bool lent = !Directory.Exists(pictures);
            if (lent) System.Diagnostics.Process.Start("ln", "-s " + Path.Combine(bin, "Resources") + " " + pictures).WaitForExit();
            var domain = AppDomain.CreateDomain("Monitor", null, new AppDomainSetup
            {
                ApplicationBase = bin,
                ConfigurationFile = Path.Combine(bin, "Ixvoto.Renvora.Presentation.Windows.Monitor.exe.config")
            });
            try
            {
                var monitor = (MonitorRunner)domain.CreateInstanceAndUnwrap(typeof(MonitorRunner).Assembly.FullName, typeof(MonitorRunner).FullName);
                Assert.True(monitor.Start());
                monitor.Poll();
                string service = monitor.Text("lblServiceStatus");
                Assert.NotEqual("lblServiceStatus", service);
                Assert.StartsWith("Renvora Monitor - " + service + " - ", monitor.TrayText);

                monitor.ClickTrayMenu(0);
                Assert.True(monitor.Visible, "restored");
                monitor.ClickTrayMenu(1);
                Assert.True(monitor.Disposed, "exited");
            }
            finally
            {
                AppDomain.Unload(domain);
                if (lent) File.Delete(pictures);
            }
        }
    }
}
