/*
 * Hosts ASP.NET applications, either as a Windows service or from a console command. RunCassini
 * picks the mode from the command line. With only the executable path, it hands a Service1 to the
 * service control manager. Otherwise RunAsConsole dispatches /run, /register, /unregister or a
 * debug mode that calls OnStart and OnStop directly. In service mode, OnStart loads the metabase,
 * starts one Cassini.Server on its own thread for each application whose framework version this
 * process should serve, subscribes to metabase-change notifications and starts a background thread
 * that pings keep-running applications. A metabase change stops every server, pauses, and starts
 * them again from the new metabase. The apps list is shared by these threads and guarded by its
 * SyncRoot.
 */
using System;
using System.Collections;
using System.ServiceProcess;
using System.Runtime.InteropServices;
using System.Net;
using System.Threading;
using System.IO;
using System.Diagnostics;
using System.Configuration;
using System.Text;


namespace CassiniService
{
	static class Program
	{
		/// <summary>
		/// Entry point; all mode selection happens in Service1.RunCassini.
		/// </summary>
		static void Main()
		{
            Service1.RunCassini();
		}
	}

    public class Service1 : System.ServiceProcess.ServiceBase
    {
        #region Instance Methods

        /// <summary>
        /// Event log source for every entry written in this file; it embeds the runtime's
        /// major.minor version, so runtime 2.0.50727 gives a name containing "2.0".
        /// </summary>
        internal static readonly string EventSource = string.Format("ObnoRel Cassini {0} Service", Environment.Version.ToString(2));

        public Service1()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Run Modes (service, console)

        /// <summary>
        /// Converts the PingKeepRunningEverySoMinutes app setting from minutes to the milliseconds
        /// WaitOne expects, e.g. 5 becomes 300000; the setting is re-read on every loop iteration.
        /// </summary>
        static int KeepRunningPingInterval
        {
            get
            {
                int pingEveryNumMinutes = int.Parse(ConfigurationManager.AppSettings["PingKeepRunningEverySoMinutes"]);
                return pingEveryNumMinutes * 60 * 1000;
            }
        }

        /// <summary>
        /// Shows only the executable's file name from args[0] in the usage lines, then waits for
        /// Enter so a console window opened just for this stays readable.
        /// </summary>
        static void PrintUsage()
        {
            string[] args = Environment.GetCommandLineArgs();
            Console.WriteLine("\nUsage:\n");
            Console.WriteLine("{0} /run PhysicalAppFolder [<defaultDocument>] [<port>] [<browser path> | nobrowser]", new FileInfo(args[0]).Name);
            Console.WriteLine("{0} /register PhysicalAppFolder [AppGUID] [defaultDocumnt] [port] [/DontKeepRunning]", new FileInfo(args[0]).Name);
            Console.WriteLine("{0} /unregister AppGUID", new FileInfo(args[0]).Name);
            Console.WriteLine("\nCommands:");
            Console.WriteLine("\t/run \t\t- launches an ASP.NET application under Cassini server.");
            Console.WriteLine("\t/register \t- registers an ASP.NET application with Cassini.");
            Console.WriteLine("\t/unregister \t- unregisters an ASP.NET application from Cassini.");
            Console.Write("\nPress Enter to exit...");
            Console.ReadLine();
            System.Threading.Thread.Sleep(300);
        }
        /// <summary>
        /// Runs the service's start and stop lifecycle in-process, blocking on Enter between them,
        /// so the service path can be exercised without the service control manager.
        /// </summary>
        static void SimulateServiceInConsoleMode()
        {
            // Simulate service in console mode.
            Service1 service = new Service1();
            service.OnStart(new string[0]);
            Console.Write("Press Enter to stop the web server.");
            Console.ReadLine();
            service.OnStop();
        }
        /// <summary>
        /// Returns the folder unchanged so it can be used inline in assignments; the
        /// ApplicationException for a missing folder is caught and printed by RunAsConsole.
        /// </summary>
        static string VerifyFolder(string folder)
        {
            if (!Directory.Exists(folder))
                throw new ApplicationException(string.Format("Folder \"{0}\" does not exist.", folder));
            return folder;
        }
        /// <summary>
        /// Checks the document relative to the folder, but returns only the document name, not the
        /// combined path.
        /// </summary>
        static string VerifyDefaultDoc(string folder, string document)
        {
            string boot = Path.Combine(folder, document);
            if (!File.Exists(boot))
            {
                throw new ApplicationException(string.Format("File \"{0}\" does not exist.", boot));
            }
            return document;
        }
        /// <summary>
        /// Reads positional arguments: args[2] folder, args[3] GUID, args[4] default document,
        /// args[5] port, args[6] flag. Missing optional values fall back to a new GUID,
        /// "webform1.aspx", a free port and keepRunning true. For example, "/register C:\site"
        /// yields a fresh GUID, webform1.aspx and a metabase-chosen port. A malformed GUID or port
        /// throws, and RunAsConsole reports it.
        /// </summary>
        static void GetRegisterParameters(out string physicalPath, out Guid appID, out string defaultDocument, out int port, out bool keepRunning)
        {
            string[] args = Environment.GetCommandLineArgs();
            physicalPath = VerifyFolder(args[2]);
            if (args.Length > 3)
            {
                appID = new Guid(args[3]);
            }
            else
            {
                appID = Guid.NewGuid();
            }
            defaultDocument = "webform1.aspx";
            if (args.Length > 4)
            {
                defaultDocument = VerifyDefaultDoc(physicalPath, args[4]);
            }
            port = 0;
            if (args.Length > 5)
            {
                port = int.Parse(args[5]);
            }
            // A port of 0, whether given explicitly or by omission, is replaced by one the
            // metabase reports as free.
            if (port == 0)
            {
                port = CassiniConfiguration.Metabase.Load().FindFreeTcpPort();
            }
            keepRunning = true;
            if (args.Length > 6)
            {
                // Slashes and dashes are trimmed from both ends and case is ignored, so
                // "/DontKeepRunning" and "-letunload" both turn keepRunning off; any other value
                // leaves it on.
                string arg = args[6].ToLower().Trim(new char[] { '/', '-' });
                if (arg == "DontKeepRunning".ToLower() || arg == "LetUnload".ToLower())
                {
                    keepRunning = false;
                }
            }
        }
        static Guid GetUnregisterParm()
        {
            string[] args = Environment.GetCommandLineArgs();
            // args[2] must be a GUID string, as printed by /register; anything else throws
            // FormatException, which RunAsConsole catches.
            return new Guid(args[2]);
        }
        /// <summary>
        /// Reads positional arguments: args[2] folder, args[3] default document, args[4] port,
        /// args[5] browser. A browser value of "nobrowser" in any case disables launching one.
        /// </summary>
        static void GetRunParameters(out string physicalPath, out string defaultDocument, out int port, out string browser, out bool showBrowser)
        {
            string[] args = Environment.GetCommandLineArgs();
            physicalPath = VerifyFolder(args[2]);
            defaultDocument = "webform1.aspx";
            if (args.Length > 3)
            {
                defaultDocument = VerifyDefaultDoc(physicalPath, args[3]);
            }
            port = 0;
            if (args.Length > 4)
            {
                port = int.Parse(args[4]);
            }
            if (port == 0)
            {
                port = CassiniConfiguration.Metabase.Load().FindFreeTcpPort();
            }
            browser = "IExplore.exe";
            if (args.Length > 5)
            {
                browser = args[5];
            }
            showBrowser = browser.ToLower() != "nobrowser";
        }
        static void RunStandaloneApp()
        {
            string physicalPath;
            string defaultDocument;
            int port;
            string browser;
            bool showBrowser;

            GetRunParameters(out physicalPath, out defaultDocument, out port, out browser, out showBrowser);
            RunStandaloneApp(physicalPath, port, defaultDocument, browser, showBrowser);
        }
        static void RunStandaloneApp(string physicalPath, int port, string defaultDocument, string browser, bool showBrowser)
        {
            Console.WriteLine(string.Format(
                "ObnoRel Cassini is serving ASP.NET {2} application\nfrom \"{0}\"\nat port {1}."
                , physicalPath, port, Environment.Version.ToString(2)));

            Cassini.Server server = new Cassini.Server(port, "/", physicalPath, defaultDocument);
            server.Start();
            if (showBrowser)
            {
                string navigateTo = string.Format("http://{0}:{1}/", IPAddress.Loopback, port);
                System.Diagnostics.Process cassini = System.Diagnostics.Process.Start(browser, navigateTo);
                cassini.WaitForExit();
            }
            else
            {
                Console.Write("\nPress Enter to exit...");
                Console.ReadLine();
            }
            Console.Write("Stopping Cassini...");
            server.Stop();
        }
        static void RegisterApp()
        {
            string physicalPath;
            string defaultDocument;
            Guid appID;
            int port;
            bool keepRunning;

            GetRegisterParameters(out physicalPath, out appID, out defaultDocument, out port, out keepRunning);
            // The two empty strings and the true flag are passed to the metabase as given; the
            // GUID is printed uppercased so it can be reused with /unregister.
            CassiniConfiguration.ApplicationEntry config
                = new CassiniConfiguration.ApplicationEntry(appID, string.Empty, string.Empty, port, physicalPath, defaultDocument, keepRunning);
            CassiniConfiguration.Metabase.Load().RegisterApplication(config, true);
            Console.WriteLine(string.Format("Application \"{0}\" has been registered with ID {1} at port {2}.", config.GetFriendlyName(), config.ApplicationID.ToString().ToUpper(), config.Port));
        }
        static void UnregisterApp()
        {
            Guid appid = GetUnregisterParm();
            // The metabase returns the removed entry, which supplies the friendly name for the
            // confirmation message.
            CassiniConfiguration.ApplicationEntry config = CassiniConfiguration.Metabase.UnregisterApplication(appid);
            Console.WriteLine(string.Format("Application \"{0}\" has been unregistered successfully.", config.GetFriendlyName()));
        }
        /// <summary>
        /// ServiceBase.Run blocks until the service control manager stops the service.
        /// </summary>
        static void RunAsService()
        {
            System.ServiceProcess.ServiceBase[] ServicesToRun;
            ServicesToRun = new System.ServiceProcess.ServiceBase[] { new Service1() };
            ServiceBase.Run(ServicesToRun);
        }
        static void RunAsConsole(string[] args)
        {
            // The command is normalized by trimming dashes and slashes and lowercasing, so "/Run",
            // "-run" and "RUN" all match "run".
            string cmd = args[1].Trim(new char[] { '-', '/' }).ToLower();
            // The debug check comes before the argument-count check, so debug mode works with no
            // folder argument.
            if (cmd == "debug" || cmd == "servicedebug" || cmd == "debugservice")
            {
                // Simulate service in console mode.
                SimulateServiceInConsoleMode();
                return;
            }
            // Every real command needs at least a third argument (folder or GUID); with fewer,
            // usage is printed. An unrecognized command with enough arguments matches no case and
            // does nothing.
            if (args.Length < 3 || cmd == "?" || cmd == "h" || cmd == "help")
            {
                PrintUsage();
                return;
            }
            try
            {
                switch (cmd)
                {
                    case "run":
                        RunStandaloneApp();
                        break;
                    case "register":
                        RegisterApp();
                        break;
                    case "unregister":
                        UnregisterApp();
                        break;
                }
            }
            catch (Exception x)
            {
                // Exit code 1 reports failure to whatever launched the process; the pause keeps
                // the exception text visible.
                Environment.ExitCode = 1;
                Console.WriteLine(x.ToString());
                Console.Write("\nPress Enter to exit...");
                Console.ReadLine();
                return;
            }
        }
        internal static void RunCassini()
        {
            // args[0] is the executable path, so a length of 1 means no command was given.
            string[] args = Environment.GetCommandLineArgs();
            // Only the executable path is present, so the process was presumably started by the
            // service control manager. Under mono-service the command line is mono-service's own.
            if (args == null || args.Length == 1 || Path.GetFileName(args[0]) == "mono-service.exe")
            {
                Console.WriteLine("Attempting to run Cassini as windows service.\nUse /? parameter to find out about how to use Cassini in console mode.");
                RunAsService();
            }
            else
            {
                RunAsConsole(args);
            }
        }
        #endregion


        /// <summary>
        /// WebAppEntry objects for the applications currently hosted; they are rebuilt on each
        /// start or restart. The service control thread, the ping thread and metabase-change
        /// callbacks all touch this list, so every access locks SyncRoot.
        /// </summary>
        private System.Collections.ArrayList apps = new System.Collections.ArrayList();
        private System.ComponentModel.Container components = null;
        private System.Threading.Thread keepRunningThread = null;
        /// <summary>
        /// Set by StopKeepRunningThread to end the ping loop's wait early; OnStart resets it.
        /// </summary>
        private System.Threading.ManualResetEvent serviceStoppedEvent = new ManualResetEvent(false);
        /// <summary>
        /// Ten seconds, used both as the HTTP timeout of a ping and as the longest wait for the
        /// ping thread to finish on stop.
        /// </summary>
        private const int pingRequestTimeout = 10000;
        /// <summary>
        /// Other installed services whose names start with this prefix are treated as
        /// version-specific servers; the text after the prefix up to the first space is parsed as
        /// their framework version.
        /// </summary>
        private const string cassiniServiceNamePrefix = @"ObnoRel Cassini Web Server for ASP.NET ";


        #region Framework Versions
        /// <summary>
        /// An application version is supported when it is no newer than the running runtime. For
        /// example, "2.0" parses with an undefined build, which compares below 2.0.50727, so it is
        /// supported there; "4.0" is not.
        /// </summary>
        static bool IsSupportedFramework(string appFramework)
        {
            Version appVersion = new Version(appFramework);
            return appVersion <= Environment.Version;
        }
        /// <summary>
        /// Scans installed services, skipping this installer's own ServiceName, for names with the
        /// prefix. It returns true when any of them reports a version at least as new as the
        /// application's, meaning that service takes the application instead.
        /// </summary>
        bool HasDedicatedVersionOfCassini(string appFramework)
        {
            Version appVersion = new Version(appFramework);
            System.ServiceProcess.ServiceController[] services = System.ServiceProcess.ServiceController.GetServices();
            foreach (System.ServiceProcess.ServiceController sc in services)
            {
                if( sc.ServiceName != ProjectInstaller.ServiceName && sc.ServiceName.StartsWith(cassiniServiceNamePrefix) )
                {
                    string ver = sc.ServiceName.Substring(cassiniServiceNamePrefix.Length).Split(new char[]{' '})[0];
                    Version svrVer = new Version(ver);
                    if( appVersion <= svrVer )
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// An exact major.minor match with this runtime is always handled here. Otherwise the
        /// application is handled only if this runtime can run it and no other prefixed service
        /// covers it. For example, on runtime 4.0 a "2.0" application is skipped when a service for
        /// 2.0 or later exists.
        /// </summary>
        bool IsMyFrameworkToHandle(string appFramework)
        {
            if( appFramework == Environment.Version.ToString(2) )
                return true;

            if( !IsSupportedFramework(appFramework) )
                return false;

            if( HasDedicatedVersionOfCassini(appFramework) )
                return false;

            return true;
        }
        #endregion
        /// <summary>
        /// Clears and rebuilds the list from the metabase, keeping only entries this process should
        /// serve. Each server then starts on its own thread, so a slow or failing start never holds
        /// up the others or the caller. Failures are logged inside WebAppEntry.Start.
        /// </summary>
        void StartAppApps(CassiniConfiguration.Metabase metabase)
        {
            lock (apps.SyncRoot)
            {
                apps.Clear();
                foreach (CassiniConfiguration.ApplicationEntry config in metabase.Applications)
                {
                    if (!this.IsMyFrameworkToHandle(config.FrameworkVersion))
                        continue;

                    apps.Add(new WebAppEntry(config));
                }
                foreach (WebAppEntry app in apps)
                {
                    Thread t = new Thread(new ThreadStart(app.Start));
                    t.Name = string.Format("Cassini application thread. Port {0}, Application \"{1}\".", app.appConfiguration.Port, app.appConfiguration.GetFriendlyName());
                    t.Start();
                }
            }
        }

        /// <summary>
        /// Stops all web applications
        /// </summary>
        void StopAllApps()
        {
            // Each Stop blocks until its start thread has finished and its port is released, or
            // about 1.5 seconds have passed. The lock is held throughout, so pings and restarts
            // wait meanwhile.
            lock (apps.SyncRoot)
            {
                foreach (WebAppEntry app in apps)
                {
                    app.Stop();
                }
                apps.Clear();
            }
        }
        void RestartAllApps(CassiniConfiguration.Metabase metabase)
        {
            this.StopAllApps();
            // Let ports release via TcpTimedWaitDelay registry entry
            Thread.Sleep(100);
            this.StartAppApps(metabase);
            // Pings right after restarting instead of waiting for the ping loop's next interval.
            this.PingAllApps();
        }

        void StartKeepRunningMonitorThread()
        {
            // The thread is marked background so it cannot keep the process alive, and runs below
            // normal priority.
            keepRunningThread = new System.Threading.Thread(new ThreadStart(PingPreloadAppsLoop));
            keepRunningThread.IsBackground = true;
            keepRunningThread.Name = "Cassini \"Keep Running\" ping thread";
            keepRunningThread.Priority = ThreadPriority.BelowNormal;
            keepRunningThread.Start();
        }
        /// <summary>
        /// Issues a single request to the application URL; the response is disposed without
        /// reading, and every failure, including the 10-second timeout, is ignored. Keep-alive is
        /// off and each request gets a fresh cookie container.
        /// </summary>
        static private void SendPingRequest(object urlObj)
        {
            string url = (string)urlObj;
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.KeepAlive = false;
            req.CookieContainer = new CookieContainer();
            req.Timeout = pingRequestTimeout;
            try
            {
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                {
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Queues each ping on the thread pool so no network I/O happens while the lock is held;
        /// entries with KeepRunning off are skipped.
        /// </summary>
        void PingAllApps()
        {
            lock (apps.SyncRoot)
            {
                foreach (WebAppEntry app in apps)
                {
                    if (app.appConfiguration.KeepRunning == false)
                        continue;
                    ThreadPool.QueueUserWorkItem(new WaitCallback(SendPingRequest), app.appConfiguration.GetLocalhostUrl());
                }
            }
        }
        /// <summary>
        /// Pings immediately, then waits one interval. WaitOne returns true once
        /// serviceStoppedEvent is set, which ends the loop. With a 5-minute setting, pings occur at
        /// start and then every 300000 ms until stop.
        /// </summary>
        void PingPreloadAppsLoop()
        {
            do
            {
                this.PingAllApps();
            }
            while (serviceStoppedEvent.WaitOne(KeepRunningPingInterval, false) == false);
        }

        void StopKeepRunningThread()
        {
            // Priority is raised so the below-normal thread gets scheduled promptly to see the
            // event; the Join gives up after pingRequestTimeout.
            keepRunningThread.Priority = ThreadPriority.Normal;
            serviceStoppedEvent.Set();
            keepRunningThread.Join(pingRequestTimeout);
        }

        protected override void OnStart(string[] args)
        {
            StartAppApps(CassiniConfiguration.Metabase.Load());
            // Removing the handler before adding it keeps a single subscription if OnStart runs
            // more than once on this instance, since delegates for the same method and target
            // compare equal.
            CassiniConfiguration.Metabase.MeatabaseFileUpdated -= new CassiniConfiguration.Metabase.MetabaseUpdatedHandler(MetabaseChanged);
            CassiniConfiguration.Metabase.MeatabaseFileUpdated += new CassiniConfiguration.Metabase.MetabaseUpdatedHandler(MetabaseChanged);
            this.StartKeepRunningMonitorThread();
            // Clears a signal left over from an earlier OnStop.
            serviceStoppedEvent.Reset();
        }

        protected override void OnStop()
        {
            // Unsubscribing first keeps a metabase change from restarting applications while they
            // are being stopped.
            CassiniConfiguration.Metabase.MeatabaseFileUpdated -= new CassiniConfiguration.Metabase.MetabaseUpdatedHandler(MetabaseChanged);
            // Nothing catches exceptions thrown from OnStop, Windows manager will
            // catch the exception and display a message. No Catch is used here.
            this.StopAllApps();
            this.StopKeepRunningThread();
        }
        /// <summary>
        /// Logs every application in the new metabase, including those another service will handle,
        /// then stops and restarts the applications this process serves.
        /// </summary>
        void MetabaseChanged(CassiniConfiguration.Metabase metabase)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Cassini service restarts itself due to metabase change.\nMetabase Services:\n\n");
            foreach (CassiniConfiguration.ApplicationEntry config in metabase.Applications)
            {
                sb.AppendFormat("Application: {0}, Port: {1}, CLR Version: {2}\n", config.GetFriendlyName(), config.Port, config.FrameworkVersion);
            }
            System.Diagnostics.EventLog.WriteEntry(Service1.EventSource, sb.ToString(), System.Diagnostics.EventLogEntryType.Information, 0);
            RestartAllApps(metabase);
        }

        #region WebAppEntry class
        // Holds a Cassini application.
        internal class WebAppEntry
        {
            /// <summary>
            /// Read by Service1 for thread names, the keep-running flag and the ping URL.
            /// </summary>
            internal CassiniConfiguration.ApplicationEntry appConfiguration;
            /// <summary>
            /// Written on the start thread and read on the thread calling Stop, hence volatile. It
            /// stays null if the Cassini.Server constructor throws, and becomes null again after
            /// Stop.
            /// </summary>
            private volatile Cassini.Server server = null;
            /// <summary>
            /// Set in Start's finally block whether starting succeeded or failed; Stop waits on it
            /// so it never inspects the server while a start is still in progress.
            /// </summary>
            private ManualResetEvent startDone = new ManualResetEvent(false);
            internal WebAppEntry(CassiniConfiguration.ApplicationEntry applicationConfiguration)
            {
                this.appConfiguration = applicationConfiguration;
                this.server = null;
            }
            /// <summary>
            /// Runs on the dedicated thread created in StartAppApps. It logs success or the
            /// exception under event ID 1 instead of throwing, since nothing on that thread would
            /// catch it.
            /// </summary>
            internal void Start()
            {
                // Creates a server for this application and starts it.
                try
                {
                    server = new Cassini.Server(appConfiguration.Port, "/", appConfiguration.PhysicalPath, appConfiguration.DefaultDocument);
                    server.Start();
                    EventLog.WriteEntry(EventSource, string.Format("Successfully started Cassini web application [{0}, \"{1}\"].", appConfiguration.Port, appConfiguration.GetFriendlyName()), EventLogEntryType.Information, 1);
                }
                catch (Exception x)
                {
                    EventLog.WriteEntry(EventSource, string.Format("Exception in Cassini web application [{0}, \"{1}\"].\nException:\n{2}", appConfiguration.Port, appConfiguration.GetFriendlyName(), x.ToString()), EventLogEntryType.Error, 1);
                }
                finally
                {
                    startDone.Set();
                }
            }
            internal void Stop()
            {
                // Stops a currently running server.
                startDone.WaitOne();
                // A null server here means construction failed in Start, so there is nothing to
                // stop; a warning is logged under event ID 2.
                if (server == null)
                {
                    EventLog.WriteEntry(EventSource, string.Format("Server object was discarded for Cassini web application [{0}, \"{1}\"].", appConfiguration.Port, appConfiguration.GetFriendlyName()), EventLogEntryType.Warning, 2);
                    return;
                }
                // The port is captured before the server reference is dropped, so it can be polled
                // afterwards.
                int stoppedPort = server.Port;
                server.Stop();
                server = null;
                // Wait for Tcp/Ip to release port
                int retries = 15;
                int i = 0;
                // Polls up to 15 times, 100 ms apart, so about 1.5 seconds at most. Breaking early
                // leaves i below retries, which selects the success message.
                for (i = 0; i < retries; i++)
                {
                    if ( CassiniConfiguration.Metabase.IsPortFree(stoppedPort))
                        break;
                    Thread.Sleep(100);
                }
                if (i < retries)
                {
                    EventLog.WriteEntry(EventSource, string.Format("Stopped Cassini web application [{0}, \"{1}\"].", appConfiguration.Port, appConfiguration.GetFriendlyName()), EventLogEntryType.Information, 2);
                }
                else
                {
                    EventLog.WriteEntry(EventSource, string.Format("Cassini web application [{0}, \"{1}\"] was stopped but the port was not successfully released.", appConfiguration.Port, appConfiguration.GetFriendlyName()), EventLogEntryType.Warning, 2);
                }
            }
        }
        #endregion


        #region Component Designer generated code
        /// <summary>
        /// Sets the service name ServiceBase reports at run time.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // Service1
            //
            this.ServiceName = "Cassini by ObnoRel";
        }
        #endregion
    }
}
