/*
 * Starts the monitor through MonitorRunner in a domain built on a copy of the program folder. It
 * checks that the tray tooltip shows the status the poll put in the label, then restores the
 * window and exits through the tray menu.
 */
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
            // Opens a connection and disposes it at once, so a database that cannot be reached
            // fails the test before any domain exists.
            SqlServerStandIn.Open().Dispose();
            ManagementTests.Display();
            string bin = ManagementTests.ProgramFolder("renvora-monitor");
            // giveBack undoes the loan; it runs in finally, after the domain is unloaded.
            Action giveBack = ManagementTests.LendPictures(bin);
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
                // The label must not still read its own field name after the poll.
                Assert.NotEqual("lblServiceStatus", service);
                Assert.StartsWith("Renvora Monitor - " + service + " - ", monitor.TrayText);

                // Restore must show the window again, and Exit must leave the form disposed.
                monitor.ClickTrayMenu(0);
                Assert.True(monitor.Visible, "restored");
                monitor.ClickTrayMenu(1);
                Assert.True(monitor.Disposed, "exited");
            }
            finally
            {
                // Unloading the domain ends the monitor before the pictures are given back.
                AppDomain.Unload(domain);
                giveBack();
            }
        }
    }
}
