using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Ixvoto.Enums;
using Ixvoto.Renvora.Service.Proxy;
using Ixvoto.Tests.SqlServer;

namespace Ixvoto.Tests.Service
{
    /// <summary>
    /// The Renvora Application Service run with mono-service, as the README starts it: the
    /// program folder copied to a folder of its own with the COM server stand-ins (stubs/*/bin) in
    /// place of the interop assemblies, on the SQL Server stand-in. The LAN adapter the DAM
    /// stand-in serves (port 1001) is reached through the setting LanAdapterAddress01. Started
    /// once for the test class, stopped at its end.
    /// </summary>
    public sealed class RenvoraServiceHost : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "renvora-service-test");
        public string Outbox { get { return Path.Combine(Folder, "outbox"); } }
        private readonly Process _service;

        public RenvoraServiceHost()
        {
            using (SqlConnection connection = SqlServerStandIn.Open())
            using (SqlCommand count = new SqlCommand("SELECT COUNT(*) FROM GenericSettings WHERE Name = @n", connection))
            using (SqlCommand insert = new SqlCommand("INSERT INTO GenericSettings (Name, SetValue) VALUES (@n, @v)", connection))
            {
                count.Parameters.AddWithValue("@n", "LanAdapterAddress01");
                insert.Parameters.AddWithValue("@n", "LanAdapterAddress01");
                insert.Parameters.AddWithValue("@v", "127.0.0.1");
                if (Convert.ToInt32(count.ExecuteScalar()) == 0) insert.ExecuteNonQuery();
            }

            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string stubs = Path.Combine(bin, "..", "stubs");
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
            Directory.CreateDirectory(Outbox);
            foreach (string file in Directory.GetFiles(bin)) File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
            foreach (string stub in new[] { "DAMSERVERLib", "CDMLib", "EAMLib", "DorveDex", "SelnoLor" })
                File.Copy(Path.Combine(stubs, stub, "bin", "Interop." + stub + ".dll"), Path.Combine(Folder, "Interop." + stub + ".dll"), true);
            File.Copy(Path.Combine(stubs, "DAMSERVERLib", "bin", "DAMSERVER.network.xml"), Path.Combine(Folder, "DAMSERVER.network.xml"), true);

            ProcessStartInfo start = new ProcessStartInfo("mono-service", "-d:" + Folder + " -l:" + Path.Combine(Folder, "service.lock") + " --no-daemon Ixvoto.Renvora.Service.exe");
            start.UseShellExecute = false;
            start.WorkingDirectory = Folder;
            start.EnvironmentVariables["QUARORO_OUTBOX"] = Outbox;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            _service = Process.Start(start);

            RenvoraPlantProxy.ResetInstance();
            string last = null;
            for (int i = 0; i < 180; i++)
            {
                try
                {
                    ServiceStatus status = RenvoraPlantProxy.Instance.GetServiceStatus();
                    if (status == ServiceStatus.Running) return;
                    last = status.ToString();
                }
                catch (Exception e)
                {
                    // The hosts are not open yet.
                    last = e.Message;
                }
                Thread.Sleep(500);
            }
            Dispose();
            throw new TimeoutException("Renvora Application Service did not reach Running: " + last);
        }

        public void Dispose()
        {
            RenvoraPlantProxy.ResetInstance();
            if (!_service.HasExited)
            {
                // The service stops as it does on a stop request (mono-service ends it on SIGTERM).
                Process.Start("kill", _service.Id.ToString()).WaitForExit();
                if (!_service.WaitForExit(30000)) _service.Kill();
            }
        }
    }
}
