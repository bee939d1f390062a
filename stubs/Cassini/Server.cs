// Stand-in for the outside Cassini web server (Cassini.Server), which can't be had here.
// It hands the serving of the ASP.NET application on to Mono's web server (xsp4, Debian
// package mono-xsp4, built on Mono.WebServer2), run as a child process on 127.0.0.1.
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Threading;

namespace Cassini
{
    public class Server
    {
        private readonly string _virtualPath;
        private readonly string _physicalPath;
        private readonly string _defaultDocument;
        private Process _process;

        public Server(int port, string virtualPath, string physicalPath, string defaultDocument)
        {
            Port = port;
            _virtualPath = virtualPath;
            _physicalPath = physicalPath;
            _defaultDocument = defaultDocument;
        }

        public int Port { get; private set; }

        /// <summary>
        /// Starts the web server and returns when it accepts connections.
        /// </summary>
        public void Start()
        {
            ProcessStartInfo start = new ProcessStartInfo("xsp4",
                string.Format("--nonstop --address 127.0.0.1 --port {0} --root \"{1}\" --applications {2}:\"{1}\"", Port, _physicalPath, _virtualPath));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            _process = Process.Start(start);
            _process.OutputDataReceived += (sender, e) => { if (e.Data != null) Console.WriteLine(e.Data); };
            _process.ErrorDataReceived += (sender, e) => { if (e.Data != null) Console.Error.WriteLine(e.Data); };
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();

            for (int i = 0; i < 300 && !_process.HasExited; i++)
            {
                try
                {
                    using (TcpClient client = new TcpClient("127.0.0.1", Port))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new ApplicationException(string.Format("The web server did not start on port {0} for {1} ({2}).", Port, _physicalPath, _defaultDocument));
        }

        public void Stop()
        {
            if (_process == null)
                return;
            if (!_process.HasExited)
            {
                _process.Kill();
                _process.WaitForExit();
            }
            _process = null;
        }
    }
}
