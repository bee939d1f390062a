/*
 * Runs the Renvora application as a Windows service. OnStart waits for the SQL service, kills
 * leftover helper processes, opens nine WCF hosts and arms two timers: one runs plant
 * initialization on a thread-pool thread, and the other stops the service if initialization has
 * not finished in time. The WCF service classes reach the plant through the static _serviceCore,
 * and _internalStatus records the current phase. OnStop and OnShutdown stop acquisitions, dispose
 * the core and tear the hosts down. Each service entry point and timer callback catches and traces
 * its own exceptions, and every event-log write first checks that _eventLog exists.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.ServiceProcess;
using System.Threading;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Service.Core;
using Ixvoto.Trace;
using Ixvoto.Renvora.Business;
using Ixvoto.Enums;

using Ixvoto.Dictionary;
using Ixvoto.Common;
using System.Reflection;
using TraceLevel = Ixvoto.Trace.TraceLevel;

#endregion

namespace Ixvoto.Renvora.Service 
{
	/// <summary>
	/// Windows service whose ServiceName is set in InitializeComponent; the constructor opens the
	/// event log, and OnStart, OnStop and OnShutdown drive the plant through the shared core.
	/// </summary>
	public class RenvoraService : ServiceBase
	{
		#region Constants

		/// <summary>
		/// KillProcessByName compares Stopwatch.Elapsed.TotalSeconds against this value and gives
		/// up on a process once more than 30 seconds have passed.
		/// </summary>
		const int TIME_OUT_KILL_PROCESS = 30; // time out 30 s
		/// <summary>
		/// Prefix for the trace line written after the SQL wait succeeds.
		/// </summary>
		const string WAIT4SQLSERVICE = "Wait4SqlService";

		#endregion // Constants

		#region User defined variables

        /// <summary>
        /// Static so the single-instance WCF service classes can reach it as
        /// RenvoraService._serviceCore. It is created when the type loads, before OnStart.
        /// </summary>
        internal static ServiceCore _serviceCore = new ServiceCore();
        /// <summary>
        /// Phase of the service, updated at each step of start, initialization and stop. It is
        /// internal static so other classes in the assembly can read it without a service instance,
        /// and it starts as Stopped.
        /// </summary>
        internal static Ixvoto.Enums.ServiceStatus _internalStatus = ServiceStatus.Stopped;

        #region Timers
        /// <summary>
        /// One-shot timer that runs ProcessTimerCallback; the callback disposes it and clears this
        /// field before initializing.
        /// </summary>
        private Timer _trmProcessTimer;
        private TimerCallback _trmProcessTimerCallback;
        /// <summary>
        /// Startup watchdog, armed in OnStart with eTimeout as both due time and period.
        /// ProcessTimerCallback disposes it on success, or its own callback disposes it when it
        /// fires.
        /// </summary>
        private Timer _trmInitTimeoutTimer;
        private TimerCallback _trmInitTimeoutTimerCallback;
        #endregion Timers

        /// <summary>
        /// Stays null if the constructor failed before creating the log, and becomes null again
        /// after OnShutdown closes it, hence the null check before every write.
        /// </summary>
        private System.Diagnostics.EventLog _eventLog;
		#endregion // User defined variables

		#region WCF Service Modules 

		/// <summary>
		/// Hosts created and opened by StartWCFModules and torn down by StopWCFModules; a null
		/// field means the host was never created or has already been stopped.
		/// </summary>
		ServiceHost _servicePlantMonitor;
		ServiceHost _servicePlantCommand;
		ServiceHost _servicePlantLicence;
		ServiceHost _servicePlantValues;
        ServiceHost _serviceStatus;
        ServiceHost _serviceRouting;
        ServiceHost _serviceScheduler;
        ServiceHost _serviceRVD;
        ServiceHost _serviceLayout;

        #region SERVICE_SATE
        /// <summary>
        /// Mirrors the seven-field Win32 SERVICE_STATUS in its native order; only
        /// InitTimeoutTimerCallback builds one, to report the stopped state.
        /// </summary>
        private struct SERVICE_STATUS
            {
                public int serviceType;
                public int currentState;
                public int controlsAccepted;
                public int win32ExitCode;
                public int serviceSpecificExitCode;
                public int checkPoint;
                public int waitHint;
            }

            /// <summary>
            /// Values match the Win32 service state codes; InitTimeoutTimerCallback writes 1,
            /// SERVICE_STOPPED, as a literal.
            /// </summary>
            private enum State
            {
                SERVICE_STOPPED = 1,
                SERVICE_START_PENDING = 2,
                SERVICE_STOP_PENDING = 3,
                SERVICE_RUNNING = 4,
                SERVICE_CONTINUE_PENDING = 5,
                SERVICE_PAUSE_PENDING = 6,
                SERVICE_PAUSED = 7
            }

            /// <summary>
            /// Reports a status to the service control manager; here it is called with the
            /// ServiceHandle that ServiceBase provides.
            /// </summary>
            [DllImport("ADVAPI32.DLL", EntryPoint = "SetServiceStatus")]
            private static extern bool SetServiceStatus(IntPtr hServiceStatus, SERVICE_STATUS lpServiceStatus);
        #endregion SERVICE_SATE
        #endregion WCF Service Modules 
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public RenvoraService()
		{
			// This call is required by the Designer.
			InitializeComponent();

            try
            {
                // The source is registered only when the Renvora log does not exist yet and the
                // source name is still free; if the log already exists, creation is skipped
                // entirely.
                if (!EventLog.Exists("Renvora"))
                {
                    if (!EventLog.SourceExists("Application Server"))
                    {
                        EventLog.CreateEventSource("Application Server", "Renvora");
                    }
                }
                this._eventLog = new EventLog("Renvora");

                this._eventLog.Source = "Application Server";
                // When the log is full, old entries are overwritten; the log's own
                // MinimumRetentionDays is passed back, so only the overflow action changes.
                this._eventLog.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, this._eventLog.MinimumRetentionDays);

            }
            catch (Exception ex)
            {
                // If the failure came before the EventLog object was created, _eventLog stays null
                // and the service reports through the tracer only.
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
            }
		}

        /// <summary>
        /// Public entry to the protected OnStart, so code outside the service control manager can
        /// run the same start sequence; args is null, and Tracer.Entering then receives it inside a
        /// one-element array.
        /// </summary>
        public void MyOnStart()
        {
            OnStart(null );
        }

        protected override void OnStart(string[] args)
        {
            try
            {

                Tracer.Trace(TraceLevel.Info, this, "Wait4SqlService Start");
                // Blocks until the SQL service is ready or the wait fails. On failure the service
                // asks to stop and returns before any process cleanup, host or timer is started,
                // so _internalStatus stays Stopped.
                bool sqlServiceReady = Program.Wait4SqlService();
                if (!sqlServiceReady)
                {
                    Tracer.Trace(TraceLevel.Info, "Wait4SqlService Failed");
                    Tracer.Trace(TraceLevel.Error, MethodBase.GetCurrentMethod().Name, EnglishMessageConstants.ERROR_CONNECTION_SQL_SERVER.Get());
                    if (this._eventLog != null)
                    {
                        this._eventLog.WriteEntry(EnglishMessageConstants.ERROR_CONNECTION_SQL_SERVER.Get(), EventLogEntryType.Error);
                    }
                    Program.MainServiceBase.Stop();
                    return;
                }
                Tracer.Trace(TraceLevel.Info, this, Ixvoto.Renvora.Service.RenvoraService.WAIT4SQLSERVICE + " End");

                if (this._eventLog != null)
                {
                    this._eventLog.WriteEntry(DictionaryFacade.GetDictionaryItem("en-GB", 1, 1067), EventLogEntryType.Information);
                }
                
                Tracer.Entering(typeof(RenvoraService), MethodBase.GetCurrentMethod().Name, new object[] { args });

                // KillAll kill all com process if telivis is stopped in wrong way,
                // Later No responding process as dam server could keep service resource busy 
                KillAllComProcess();

                // Start all WCF client-server modules
                try
                {
                    // A failure to open the hosts is logged but does not end OnStart: the timers
                    // below still start, so the plant still initializes even when some hosts are
                    // not open.
                    StartWCFModules();
                }
                catch (Exception exwcf) 
                {
                    Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, exwcf);
                    if (this._eventLog != null)
                    {
                        this._eventLog.WriteEntry(exwcf.ToString(), EventLogEntryType.Error);
                    }
                
                }

                // Default startup limit: 240000 ms, which is 4 minutes.
                int eTimeout = 240000;
                GenericSettingsManager gsm = new GenericSettingsManager();
                if (gsm.GetDictionary().ContainsKey("ServiceStartupTimeout"))
                {
                    // The setting is in minutes, so a value of 5 gives 5 * 60 * 1000 = 300000 ms.
                    // A non-numeric value makes Convert.ToInt32 throw, the outer catch logs it,
                    // and neither timer is created, so initialization never runs. The minutes must
                    // stay at or below 35791 for the product to fit an int.
                    eTimeout = (Convert.ToInt32(gsm.GetDictionary()["ServiceStartupTimeout"]) * 60 * 1000);
                }

                // If the service is still starting when eTimeout elapses, it is in timeout
                _trmInitTimeoutTimerCallback = new TimerCallback(InitTimeoutTimerCallback);
                // The callback disposes the timer on its first run, so despite the period it fires
                // at most once.
                _trmInitTimeoutTimer = new Timer(
                    _trmInitTimeoutTimerCallback,
                    null,
                    eTimeout,
                    eTimeout);

                // Start Overall initialization
                _trmProcessTimerCallback = new TimerCallback(ProcessTimerCallback);
                // Initialization starts 100 ms later on a thread-pool thread, so OnStart returns
                // without waiting for the plant. It fires once: a second firing while the first
                // still initializes would find the timer gone and mark the start as failed.
                _trmProcessTimer = new Timer(
                    _trmProcessTimerCallback, 
                    null,
                    100,
                    Timeout.Infinite);
                

                Tracer.Exiting(typeof(RenvoraService), MethodBase.GetCurrentMethod().Name, null);
                if (this._eventLog != null)
                {
                    this._eventLog.WriteEntry(DictionaryFacade.GetDictionaryItem("en-GB", 1, 1050), EventLogEntryType.Information);
                }
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                if (this._eventLog != null)
                {
                    this._eventLog.WriteEntry(ex.ToString(), EventLogEntryType.Error);
                }
            }
        }

		/// <summary>
		/// Stops acquisitions, disposes the core, closes the hosts and then kills the helper
		/// processes. Status moves to Stopping only if the monitor was running, then always to
		/// Stopped.
		/// </summary>
		protected override void OnStop()
		{
            try
            {
                if (this._eventLog != null)
                {
                    this._eventLog.WriteEntry(DictionaryFacade.GetDictionaryItem("en-GB", 1, 1068), EventLogEntryType.Information);
                    this._eventLog.WriteEntry(DictionaryFacade.GetDictionaryItem("en-GB", 1, 1051), EventLogEntryType.Information);
                }

                Tracer.Entering(typeof(RenvoraService), MethodBase.GetCurrentMethod().Name, null);

                // PlantMonitor may be null here. RenvoraPlant itself is used without a check.
                if (_serviceCore.RenvoraPlant.PlantMonitor != null
                      && _serviceCore.RenvoraPlant.PlantMonitor.IsRunning)
                {
                    _internalStatus = ServiceStatus.Stopping;
                    _serviceCore.RenvoraPlant.PlantMonitor.StopAcquisitions(false);
                }

                _serviceCore.Dispose();

                try
                {
                    // Errors here are discarded, because StopWCFModules has already traced them
                    // before rethrowing.
                    StopWCFModules();
                }
                catch (Exception exfinallyclosinf)
                {
                }

                _internalStatus = ServiceStatus.Stopped;

                Tracer.Exiting(typeof(RenvoraService), MethodBase.GetCurrentMethod().Name, null);
                
                // The helper processes are killed only after the core and the hosts are gone.
                KillAllComProcess();

                if (this._eventLog != null)
                {
                    this._eventLog.WriteEntry(DictionaryFacade.GetDictionaryItem("en-GB", 1, 1109), EventLogEntryType.Information);
                }
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                if (this._eventLog != null)
                {
                    this._eventLog.WriteEntry(ex.ToString(), EventLogEntryType.Error);
                }
            }
		}


        /// <summary>
        /// Runs on system shutdown. The event log is closed and detached first, including the
        /// plant's ServiceContainer reference, so no later step and not even the catch below writes
        /// to it. Unlike OnStop, this path does not kill the helper processes.
        /// </summary>
        protected override void OnShutdown()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraService), MethodBase.GetCurrentMethod().Name, null);
                
                if (this._eventLog != null)
                {
                    this._eventLog.Close();
                }
                this._eventLog = null;
                _serviceCore.RenvoraPlant.ServiceContainer.EventLog = null;
                
                if (_serviceCore.RenvoraPlant.PlantMonitor != null
                      && _serviceCore.RenvoraPlant.PlantMonitor.IsRunning)
                {
                    _internalStatus = ServiceStatus.Stopping;
                    _serviceCore.RenvoraPlant.PlantMonitor.StopAcquisitions(false);
                }

                _serviceCore.Dispose();

                try
                {
                    StopWCFModules();
                }
                catch (Exception exfinallyclosinf)
                {
                }

                _internalStatus = ServiceStatus.Stopped;

                Tracer.Exiting(typeof(RenvoraService), MethodBase.GetCurrentMethod().Name, null);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                if (this._eventLog != null)
                {
                    this._eventLog.WriteEntry(ex.ToString(), EventLogEntryType.Error);
                }
            }
        }
        
        /// <summary>
        /// Fires eTimeout after OnStart only if ProcessTimerCallback has not disposed the timer,
        /// that is, while Init is still running or after Init has thrown.
        /// </summary>
        protected void InitTimeoutTimerCallback(Object oStateInfo)
        {
            try
            {
                // Disposed first so the periodic schedule cannot fire a second time.
                this._trmInitTimeoutTimer.Dispose();

                Tracer.Trace(TraceLevel.Error, this, EnglishMessageConstants.INIT_SERVICE_TIMEOUT.Get());
                _internalStatus = ServiceStatus.Timeout;
                if (this._eventLog != null)
                {
                    this._eventLog.WriteEntry(EnglishMessageConstants.INIT_SERVICE_TIMEOUT.Get(), EventLogEntryType.Error);
                }
                // Requests the stop through the service base, then reports SERVICE_STOPPED
                // (currentState 1) directly to the service control manager, with every other field
                // set to zero.
                Program.MainServiceBase.Stop();
                SERVICE_STATUS status4Stop = new SERVICE_STATUS
                {
                    serviceType = 0,
                    controlsAccepted = 0,
                    win32ExitCode = 0,
                    serviceSpecificExitCode = 0,
                    checkPoint = 0,
                    waitHint = 0,
                    currentState = 1
                };
                SetServiceStatus(ServiceHandle, status4Stop);

            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                // Status becomes Timeout even when the stop itself failed.
                _internalStatus = ServiceStatus.Timeout;
                if (this._eventLog != null)
                {
                    this._eventLog.WriteEntry(ex.ToString(), EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// On success the watchdog is disposed before it can fire, and status becomes Running. If
        /// Init throws, status becomes InitializationFailed and the watchdog stays armed, so it
        /// still stops the service eTimeout after OnStart.
        /// </summary>
        protected void ProcessTimerCallback(Object oStateInfo)
        {
            try
            {
                this._trmProcessTimer.Dispose();
                this._trmProcessTimer = null;

                _internalStatus = Ixvoto.Enums.ServiceStatus.Initializing;
                // Init receives the event log, which may be null.
                _serviceCore.RenvoraPlant.Init(_eventLog);
                this._trmInitTimeoutTimer.Dispose();
                this._trmInitTimeoutTimer = null;
                _internalStatus = ServiceStatus.Running;

                

                if (this._eventLog != null)
                {
                    this._eventLog.WriteEntry(DictionaryFacade.GetDictionaryItem("en-GB", 1, 1069), EventLogEntryType.Information);
                }
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                _internalStatus = ServiceStatus.InitializationFailed;
                if (this._eventLog != null)
                {
                    this._eventLog.WriteEntry(ex.ToString(), EventLogEntryType.Error);
                }
            }
		}
       
        /// <summary>
        /// Creates and opens the hosts one by one in a fixed order. If one throws, the hosts
        /// already opened stay open and the later fields keep their previous values; the error is
        /// traced and rethrown wrapped in PlantException.
        /// </summary>
        protected void StartWCFModules()
        {
            try
            {
                _servicePlantMonitor = new ServiceHost(typeof(WCFRenvoraServicePlantMonitor));
                if (_servicePlantMonitor != null)
                {
                    _servicePlantMonitor.Open();
                }
                _servicePlantCommand = new ServiceHost(typeof(WCFRenvoraServicePlantCommands));
                if (_servicePlantCommand != null)
                {
                    _servicePlantCommand.Open();
                }
                _servicePlantLicence = new ServiceHost(typeof(WCFRenvoraServicePlantLicence));
                if (_servicePlantLicence != null)
                {
                    _servicePlantLicence.Open();
                }

                _servicePlantValues = new ServiceHost(typeof(WCFRenvoraServicePlantValues));
                if (_servicePlantValues != null)
                {
                    _servicePlantValues.Open();
                }
                _serviceStatus = new ServiceHost(typeof(WCFRenvoraServicePlantStatus));
                if (_serviceStatus != null)
                {
                    _serviceStatus.Open();
                }

                _serviceRouting = new ServiceHost(typeof(WCFRenvoraServicePlantRouting));
                if (_serviceRouting != null)
                {
                    _serviceRouting.Open();
                }

                _serviceScheduler = new ServiceHost(typeof(WCFRenvoraServicePlantScheduler));
                if (_serviceScheduler != null)
                {
                    _serviceScheduler.Open();
                }

                _serviceRVD = new ServiceHost(typeof(WCFRenvoraServicePlantRVD));
                if (_serviceRVD != null)
                {
                    _serviceRVD.Open();
                }

                _serviceLayout = new ServiceHost(typeof(WCFRenvoraServicePlantLayout));
                if (_serviceLayout != null)
                {
                    _serviceLayout.Open();
                }
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                throw new PlantException(ex);
            }
        }

        /// <summary>
        /// For each existing host, Abort drops it at once without waiting for calls in progress,
        /// Close follows, and the field is cleared so a second call skips it. An exception stops
        /// the sequence, leaves the later hosts untouched and is rethrown as PlantException after
        /// tracing.
        /// </summary>
        protected void StopWCFModules()
        {
            try
            {
                if (_servicePlantMonitor != null)
                {
                    _servicePlantMonitor.Abort();
                    _servicePlantMonitor.Close();
                    _servicePlantMonitor = null;
                }

                if (_servicePlantCommand != null)
                {
                    _servicePlantCommand.Abort();
                    _servicePlantCommand.Close();
                    _servicePlantCommand = null;
                }

                if (_servicePlantLicence != null)
                {
                    _servicePlantLicence.Abort();
                    _servicePlantLicence.Close();
                    _servicePlantLicence = null;
                }

                if (_servicePlantValues != null)
                {
                    _servicePlantValues.Abort();
                    _servicePlantValues.Close();
                    _servicePlantValues = null;
                }

                if (_serviceStatus != null)
                {
                    _serviceStatus.Abort();
                    _serviceStatus.Close();
                    _serviceStatus = null;
                }

                if (_serviceRouting != null)
                {
                    _serviceRouting.Abort();
                    _serviceRouting.Close();
                    _serviceRouting = null;
                }

                if (_serviceScheduler != null)
                {
                    _serviceScheduler.Abort();
                    _serviceScheduler.Close();
                    _serviceScheduler = null;
                }
                if (_serviceRVD != null)
                {
                    _serviceRVD.Abort();
                    _serviceRVD.Close();
                    _serviceRVD = null;
                }

                if (_serviceLayout != null)
                {
                    _serviceLayout.Abort();
                    _serviceLayout.Close();
                    _serviceLayout = null;
                }

            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                throw new PlantException(ex);
            }
        }

        /// <summary>
        /// Called at start and on stop. Takes one process snapshot and traces every name in it,
        /// then kills all processes carrying each of five fixed names. It walks the same snapshot
        /// again and kills by name any process whose first six characters match DAMSER or RDMSER,
        /// ignoring case. Entries already killed are still in the snapshot, but KillProcessByName
        /// queries the live list again, so for them it finds nothing.
        /// </summary>
        protected void KillAllComProcess()
        {
            try
            {
                // test kill dam & quaroro
                Process[] ALLProcessList = Process.GetProcesses();
                foreach (Process aprocess in ALLProcessList)
                {
                    Tracer.Trace(TraceLevel.Info, "Process: " + aprocess.ProcessName);

                }
                KillProcessByName("DAMSER~1");
                KillProcessByName("DAMServer");
                KillProcessByName("CDM");
                KillProcessByName("RDMSER~1");
                KillProcessByName("QUAROROServer");
                foreach (Process aprocess in ALLProcessList)
                {
                    if (String.Compare(aprocess.ProcessName, 0, "DAMSER", 0, 6, true) == 0) KillProcessByName(aprocess.ProcessName);
                    if (String.Compare(aprocess.ProcessName, 0, "RDMSER", 0, 6, true) == 0) KillProcessByName(aprocess.ProcessName);
                }
            }
            catch (Exception exkp)
            {
                // Any exception ends the whole sweep, including the names not yet handled.
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, exkp);
                if (this._eventLog != null)
                {
                    this._eventLog.WriteEntry(exkp.ToString(), EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Kills every running process with the given name, one after another, retrying each until
        /// it has exited or more than TIME_OUT_KILL_PROCESS seconds have passed. With 100 ms sleeps
        /// that is about 300 attempts per process, and several processes sharing the name can take
        /// 30 seconds each.
        /// </summary>
        private void KillProcessByName(string name)
        {
            try
            {
                Process[] processes = Process.GetProcessesByName(name);
                foreach (Process proc in processes)
                {
                    if (proc != null)
                    {
                        Boolean bTryAgain = true;
                        Stopwatch totalTimeTimer = Stopwatch.StartNew();

                        // Watch out for race conditions and spin until the Process
                        // has exited.
                        do
                        {
                            try
                            {
                                proc.Refresh();
                                if (!proc.HasExited) proc.Kill();
                            }
                            catch (Win32Exception)
                            {
                                // Skip and continue. Probably null HWND.
                                Thread.Sleep(100);
                                // After a Win32Exception, continue jumps to the while test, where
                                // bTryAgain is still true, so only the timeout ends these retries.
                                if (totalTimeTimer.Elapsed.TotalSeconds > TIME_OUT_KILL_PROCESS)
                                {
                                    Tracer.Trace(TraceLevel.Info, this, EnglishMessageConstants.KILL_PROCESS_TIMEOUT.Get() + " " + name);
                                    break;
                                }
                                continue;
                            }
                            // Exit is checked after the kill; the loop ends as soon as HasExited
                            // is true.
                            bTryAgain = !proc.HasExited;
                            Thread.Sleep(100);

                            if (totalTimeTimer.Elapsed.TotalSeconds > TIME_OUT_KILL_PROCESS) // 30 s is time out..
                            {
                                Tracer.Trace(TraceLevel.Info, this, EnglishMessageConstants.KILL_PROCESS_TIMEOUT.Get() + " " + proc.ProcessName);
                                // break leaves only this process's retry loop, and the foreach
                                // moves on to the next match.
                                break;
                            }
                        }
                        while (bTryAgain);
                    }
            }
            }catch(Exception ex)
            {
                // Any exception other than Win32Exception abandons the remaining processes of this
                // name.
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name + "(Process: " + name + ")", ex);
                if (this._eventLog != null) 
                {
                    this._eventLog.WriteEntry(ex.ToString(), EventLogEntryType.Error);
                }
            }
        } 

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer container, then lets ServiceBase dispose itself.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.ServiceName = "Renvora Application Service";
        }


	}
}
