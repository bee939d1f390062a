// Stand-in for System.ServiceProcess.ServiceController, whose status, start and stop Mono does not
// implement. It controls a service run with mono-service: the service is the program
// "<service name>.exe" beside the caller (or the one the appSetting "ServiceExecutable:<service name>"
// names), it runs while the process written in mono-service's lock file (/tmp/<program>.lock) lives,
// Start runs mono-service on it and Stop sends that process the signal that ends it.
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;

namespace ServiceControllerStandIn
{
    public class ServiceController : IDisposable
    {
        private readonly string _name;
        private readonly string _program;
        private readonly string _lockFile;
        private bool _stopRequested;

        public ServiceController(string name)
        {
            _name = name;
            _program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationManager.AppSettings["ServiceExecutable:" + name] ?? name + ".exe");
            _lockFile = Path.Combine(Path.GetTempPath(), Path.GetFileName(_program) + ".lock");
        }

        /// <summary>
        /// Running while the service's process lives; StopPending from Stop until it has ended.
        /// A service whose program is missing is not installed: reading the status throws, as the
        /// Windows controller does.
        /// </summary>
        public ServiceControllerStatus Status
        {
            get
            {
                if (!File.Exists(_program))
                    throw new InvalidOperationException("Service " + _name + " was not found on computer '.'.");
                if (ServiceProcess() == null)
                    return ServiceControllerStatus.Stopped;
                return _stopRequested ? ServiceControllerStatus.StopPending : ServiceControllerStatus.Running;
            }
        }

        public bool CanStop
        {
            get { return Status == ServiceControllerStatus.Running; }
        }

        /// <summary>
        /// The status is read anew on each access, so there is nothing to refresh.
        /// </summary>
        public void Refresh()
        {
        }

        public void Start()
        {
            if (Status != ServiceControllerStatus.Stopped)
                throw new InvalidOperationException("Cannot start service " + _name + " on computer '.'.");
            _stopRequested = false;
            // A lock file left by a service that ended without a stop makes mono-service refuse to start.
            File.Delete(_lockFile);
            Process.Start(new ProcessStartInfo("mono-service", "-l:\"" + _lockFile + "\" -d:\"" + Path.GetDirectoryName(_program) + "\" \"" + _program + "\"") { UseShellExecute = false }).WaitForExit();
        }

        public void Stop()
        {
            Process service = ServiceProcess();
            if (service == null)
                throw new InvalidOperationException("Cannot stop " + _name + " service on computer '.'.");
            _stopRequested = true;
            Process.Start(new ProcessStartInfo("kill", "-TERM " + service.Id) { UseShellExecute = false }).WaitForExit();
        }

        public void Dispose()
        {
        }

        private Process ServiceProcess()
        {
            try
            {
                Process process = Process.GetProcessById(int.Parse(File.ReadAllText(_lockFile).Trim()));
                return process.HasExited ? null : process;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
