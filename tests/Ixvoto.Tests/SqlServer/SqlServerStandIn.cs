using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;

namespace Ixvoto.Tests.SqlServer
{
    /// <summary>
    /// The SQL Server stand-in (stubs/SqlServer) on 127.0.0.1:1433, as .ci/run starts it. When nothing listens
    /// there, the tests start it the same way: stubs/SqlServer/start.sh.
    /// </summary>
    public static class SqlServerStandIn
    {
        public const string ConfigDb = "Data Source=127.0.0.1,1433;Initial Catalog=_ConfigDB_x;User ID=sa;Password=x";
        static bool _started;

        public static SqlConnection Open()
        {
            // The lock lets only one caller probe and start the server at a time.
            lock (typeof(SqlServerStandIn))
            {
                // If Start throws, _started stays false and the next call tries again.
                if (!_started && !Listening()) Start();
                _started = true;
            }
            var connection = new SqlConnection(ConfigDb);
            connection.Open();
            return connection;
        }

        public static int Execute(SqlConnection connection, string sql, SqlTransaction transaction = null)
        {
            using (var command = new SqlCommand(sql, connection, transaction))
                return command.ExecuteNonQuery();
        }

        static bool Listening()
        {
            try { using (new TcpClient("127.0.0.1", 1433)) return true; }
            catch (SocketException) { return false; }
        }

        static void Start()
        {
            // Walks up from the test binaries' folder to the first ancestor that holds the script;
            // if none holds it, the method throws.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "stubs/SqlServer/start.sh"))) dir = Path.GetDirectoryName(dir);
            if (dir == null) throw new InvalidOperationException("stubs/SqlServer/start.sh not found above " + AppDomain.CurrentDomain.BaseDirectory);
            using (var start = Process.Start(new ProcessStartInfo("bash", Path.Combine(dir, "stubs/SqlServer/start.sh")) { UseShellExecute = false }))
            {
                // Waits for the script to finish; a nonzero exit code throws.
                start.WaitForExit();
                if (start.ExitCode != 0) throw new InvalidOperationException("stubs/SqlServer/start.sh failed: " + start.ExitCode);
            }
        }
    }
}
