/*
 * Runs a Windows service that checks the health of a Renvora installation on a fixed schedule and
 * reacts to failures. CreateMainTimer starts a thread-pool timer that calls ProcessTimerCallcack
 * every MainTimer minutes. Each run works through a fixed order of checks: database connections,
 * database size, the application service, WCF channels, status logging, and then the acquisition
 * checks, which run only while acquisition is Running. A failed check is logged and passed to
 * DoAction with its configured reaction (none, restart services, reboot PC), and every failure
 * except the database size check ends the run. The locked IsRunning flag keeps runs from
 * overlapping, _invokeStopped lets OnStop and OnShutdown end a run between checks, and the
 * DumpMessage overloads write to Tracer and to the "Renvora" event log under the "Life Test"
 * source.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using Ixvoto.Dictionary;
using Ixvoto.Enums;
using Ixvoto.Trace;
using TraceLevel = Ixvoto.Trace.TraceLevel;


namespace Ixvoto.Renvora.Service.LifeTest
{
    public partial class LifeTestService : ServiceBase
    {
        #region STATIC MESSAGES
        /// <summary>
        /// Each check has a FAILED and OK pair. FAILED messages use the overload that also writes
        /// to the event log, while OK messages are passed with dumpOnEvent false, so they only
        /// reach the tracer.
        /// </summary>
        private const string LIFE_TEST_SERVICE_WAS_STOPPED = "Renvora LifeTest is stopped";
        private const string LIFE_TEST_SERVICE_WAS_STARTED = "Renvora LifeTest is started";
        private const string LIFE_TEST_DB_CONNECTION_FAILED = "[DB connection] check FAILED!";
        private const string LIFE_TEST_DB_CONNECTION_OK = "[DB connection] check OK!";
        private const string LIFE_TEST_DB_SIZE_FAILED = "[DB size] check FAILED!";
        private const string LIFE_TEST_DB_SIZE_OK = "[DB size] check OK!";
        private const string LIFE_TEST_SERVICE_NOT_RUNNING = "[Application service] check FAILED!";
        private const string LIFE_TEST_SERVICE_OK = "[Application service] check OK!";
        private const string LIFE_TEST_SERVICE_WCF_FAILED = "[Application service WCF channels] check FAILED!";
        private const string LIFE_TEST_SERVICE_WCF_OK = "[Application service WCF channels] check OK!";
        private const string LIFE_TEST_SERVICE_ACQUISITION_DATA_FAILED = "[Acquisition data] check FAILED!";
        private const string LIFE_TEST_SERVICE_ACQUISITION_DATA_OK = "[Acquisition data] check OK!";
        private const string LIFE_TEST_SERVICE_ACQUISITION_NOTIFICATION_FAILED = "[Acquisition notification] check FAILED!";
        private const string LIFE_TEST_SERVICE_ACQUISITION_NOTIFICATION_OK = "[Acquisition notification] check OK!";
        private const string LIFE_TEST_SERVICE_ACQUISITION_ALARM_MOD_BUS_FAILED = "[Virtual alarm] check FAILED!";
        private const string LIFE_TEST_SERVICE_ACQUISITION_ALARM_MOD_BUS_OK = "[Virtual alarm] check OK!";
        private const string LIFE_TEST_ACTION_IS_NONE = "Action: none";
        private const string LIFE_TEST_FORCE_REBOOT_RENVORA_SERVICE = "Action: force reboot Renvora Application Service";
        private const string LIFE_TEST_FORCE_REBOOT_PC = "Action: force reboot PC";
        private const string LIFE_TEST_STARTING_CONTROLS = "Starting LifeTest controls";
        private const string LIFE_TEST_END_CONTROLS = "End LifeTest controls";
        private const string LIFE_TEST_ACQUISITION_NOT_RUNNING = "Data acquisition not running";
        private const string LIFE_TEST_RENVORA_SERVICE_STATUS = "Renvora Application Service status: ";
        /// <summary>
        /// The leading spaces make each status label 36 characters long, the same as the
        /// application service label, so the four status lines align in the trace output.
        /// </summary>
        private const string LIFE_TEST_ACQUISITION_STATUS = "           Data Acquisition status: ";
        private const string LIFE_TEST_ALARM_STATUS = "                      Alarm status: ";
        private const string LIFE_TEST_SCHEDULER_STATUS = "                  Scheduler status: ";

        #endregion

        #region PARAMETERS

        /// <summary>
        /// Fires the check run. CreateMainTimer replaces it, and OnStop and OnShutdown dispose it.
        /// </summary>
        private Timer _trmPocessTimer;
        private TimerCallback _trmProcessTimerCallback;
        private Configuration _configuration;
        /// <summary>
        /// Is true while a check run is in progress. It is normally accessed through IsRunning
        /// under _lockRunning, but the callback sets the field directly when a run begins.
        /// </summary>
        private bool _isRunning;
        private readonly object _lockRunning = new object();
        private LifeTestControls _lifeTestControls;
        /// <summary>
        /// Set by OnStop and OnShutdown and never cleared, so once the service is stopping, any run
        /// in progress exits at its next checkpoint.
        /// </summary>
        private bool _invokeStopped;
        /// <summary>
        /// Stays null if the constructor fails before opening the log; DumpMessage then writes only
        /// to the tracer.
        /// </summary>
        private EventLog _eventLog;

        #endregion

        #region SERVICE STATE ACCESSORS METHODS & PROPERTIES

        //getter
        public bool IsRunning
        {
            get
            {
                // Timer callbacks run on thread-pool threads, so reads and writes of the flag are
                // serialised on _lockRunning.
                lock (_lockRunning)
                {
                    return _isRunning;
                }
            }
            //setter
            set
            {
                lock (_lockRunning)
                {
                    _isRunning = value;
                }
            }
        }

        public Configuration MainConfiguration
        {
            // Created lazily on first access. OnStart calls LoadConfiguration on it before any
            // timer exists.
            get { return _configuration ?? (_configuration = new Configuration()); }
        }

        public LifeTestControls TestControls
        {
            get { return _lifeTestControls ?? (_lifeTestControls = new LifeTestControls()); }
        }

        #endregion

        public LifeTestService()
        {
            InitializeComponent();
            try
            {
                // The source is checked and created only when the "Renvora" log itself is missing.
                // If the log already exists, the source is assumed to be registered, as
                // ServiceInstaller_AfterInstall does at install time.
                bool exists = System.Diagnostics.EventLog.Exists("Renvora");
                if (!exists)
                {
                    exists = System.Diagnostics.EventLog.SourceExists("Life Test");
                    if (!exists)
                    {
                        System.Diagnostics.EventLog.CreateEventSource("Life Test", "Renvora");
                    }
                }
                this._eventLog = new System.Diagnostics.EventLog("Renvora");
                this._eventLog.Source = "Life Test";
                // When the log is full, old entries are overwritten, and the log's current minimum
                // retention days are kept unchanged.
                this._eventLog.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, this._eventLog.MinimumRetentionDays);
            }
            catch (Exception ex)
            {
                // If creating the source or opening the log throws, the service still constructs.
                // Messages then go only to the tracer when _eventLog was never assigned.
                DumpMessage(MethodBase.GetCurrentMethod().Name, ex, TraceLevel.Error);
            }
        }

        /// <summary>
        /// Runs the same start logic as the service control manager but with null arguments, so the
        /// service can be started in-process.
        /// </summary>
        public void MyOnStart()
        {
            OnStart(null);
        }

        /// <summary>
        /// Configuration must be loaded before CreateMainTimer, because the timer period comes from
        /// MainTimer. The due time equals the period, so the first run happens one full period
        /// after start.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            try
            {
                Ixvoto.Trace.Tracer.Entering(typeof(LifeTestService), MethodBase.GetCurrentMethod().Name, new object[] { args });

                //Load service configuration
                MainConfiguration.LoadConfiguration();

                //Create main timer
                CreateMainTimer();

                DumpMessage(LIFE_TEST_SERVICE_WAS_STARTED, TraceLevel.Info);
                Ixvoto.Trace.Tracer.Exiting(typeof(LifeTestService), MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                // The exception is logged and OnStart returns normally, so the service still
                // reports as started. If the failure came before CreateMainTimer, no checks will
                // ever run.
                DumpMessage(MethodBase.GetCurrentMethod().Name, ex, TraceLevel.Error);
            }
        }

        protected override void OnStop()
        {
            try
            {
                Ixvoto.Trace.Tracer.Entering(typeof(LifeTestService), MethodBase.GetCurrentMethod().Name);
                // The flag is set before the timer is disposed. Disposing does not wait for a
                // callback already executing, so a run in progress relies on this flag to stop at
                // its next checkpoint.
                _invokeStopped = true;
                _trmPocessTimer.Dispose();
                DumpMessage(LIFE_TEST_SERVICE_WAS_STOPPED, TraceLevel.Info);
                Ixvoto.Trace.Tracer.Exiting(typeof(LifeTestService), MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                // This catch also logs the error when no timer was ever created.
                DumpMessage(MethodBase.GetCurrentMethod().Name, ex, TraceLevel.Error);   
            }
        }

        protected override void OnShutdown()
        {
            try
            {
                Ixvoto.Trace.Tracer.Entering(typeof(LifeTestService), MethodBase.GetCurrentMethod().Name);
                // Same steps as OnStop. base.OnShutdown is called outside the try, so it runs even
                // if these steps throw.
                _invokeStopped = true;
                _trmPocessTimer.Dispose();
                DumpMessage(LIFE_TEST_SERVICE_WAS_STOPPED, TraceLevel.Info);
                Ixvoto.Trace.Tracer.Exiting(typeof(LifeTestService), MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                DumpMessage(MethodBase.GetCurrentMethod().Name, ex, TraceLevel.Error);
            }
            base.OnShutdown();
        }

        //PRIVATE METHODS

        //main runner
        private void ProcessTimerCallcack(object oStateInfo)
        {
            // A tick that arrives while the previous run is still working, for example one waiting
            // on a service restart, returns at once without running any checks.
            if (IsRunning)
            {
                return;
            }
            try
            {
                // The finally block clears this flag on every exit path, including early returns.
                _isRunning = true;
                DumpMessage(LIFE_TEST_STARTING_CONTROLS, TraceLevel.Info, false);

                #region [DB CONNECTION]
                // These checkpoints between checks let a stop request end the run. Returning still
                // passes through the finally block, which clears IsRunning and logs the end
                // message.
                if (_invokeStopped) return;
                // The check runs if either connection type is enabled. All four connection strings
                // are passed, and ValidateDBConnections decides which of them to test.
                if (MainConfiguration.ConnectionODBC || MainConfiguration.ConnectionNative)
                {
                    if (!TestControls.ValidateDBConnections(MainConfiguration.ConnectionODBCConfiguration, MainConfiguration.ConnectionODBCAcquire, MainConfiguration.ConnectionNativeConfiguration, MainConfiguration.ConnectionNativeAcquire))
                    {
                        DumpMessage(LIFE_TEST_DB_CONNECTION_FAILED, TraceLevel.Error);
                        // Whichever connection fails, the reaction always comes from
                        // ConnectionODBCAcquireAction.
                        DoAction(MainConfiguration.ConnectionODBCAcquireAction);
                        return;
                    }
                    DumpMessage(LIFE_TEST_DB_CONNECTION_OK, TraceLevel.Info, false);
                }
                #endregion

                #region [DB SIZE]
                if (_invokeStopped) return;
                if (MainConfiguration.DBSize)
                {
                    int acquireSize = 0;
                    int configurationSize = 0;
                    // The sizes come back through the ref parameters. If GetDBsSize returns false,
                    // nothing is logged and no action is taken.
                    if (TestControls.GetDBsSize(MainConfiguration.ConnectionNativeConfiguration, MainConfiguration.ConnectionNativeAcquire, ref configurationSize, ref acquireSize))
                    {
                        // Limits are compared once GetDBsSize has read the sizes. Exceeding either
                        // limit runs DBSizeAction, but unlike the other checks the run goes on.
                        if (MainConfiguration.DBSizeConfiguration < configurationSize || MainConfiguration.DBSizeAcquire < acquireSize)
                        {
                            // For example, with DBSizeConfiguration 500 and a measured
                            // configuration size of 620, this branch runs even if the acquisition
                            // database is within its limit.
                            DumpMessage(LIFE_TEST_DB_SIZE_FAILED, TraceLevel.Error);
                            DoAction(MainConfiguration.DBSizeAction);
                        }
                        else
                        {
                            DumpMessage(LIFE_TEST_DB_SIZE_OK, TraceLevel.Info, false);
                        }
                    }
                }
                #endregion

                #region [SERVICE CHECKS]
                if (_invokeStopped) return;
                if (MainConfiguration.Service)
                {
                    // Tests the service named in the configuration. A failure skips all later
                    // checks, including the status logging.
                    if (!TestControls.IsServiceRunning(MainConfiguration.ServiceName))
                    {
                        DumpMessage(LIFE_TEST_SERVICE_NOT_RUNNING, TraceLevel.Error);
                        DoAction(MainConfiguration.ServiceAction);
                        return;
                    }
                    DumpMessage(LIFE_TEST_SERVICE_OK, TraceLevel.Info, false);
                }

                if (_invokeStopped) return;
                if (MainConfiguration.ServiceWCF)
                {
                    if (!TestControls.ValidateWCFChanels())
                    {
                        DumpMessage(LIFE_TEST_SERVICE_WCF_FAILED, TraceLevel.Error);
                        DoAction(MainConfiguration.ServiceWCFAction);
                        return;
                    }
                    DumpMessage(LIFE_TEST_SERVICE_WCF_OK, TraceLevel.Info, false);
                }
                #endregion

                #region [CONTROLS]

                #region Getting status and logging
                if (_invokeStopped) return;
                // These four status lines go only to the tracer. Each status value is read from
                // TestControls and appended through ToString.
                DumpMessage(LIFE_TEST_RENVORA_SERVICE_STATUS + TestControls.RenvoraServiceStatus.ToString(), TraceLevel.Info, false);
                DumpMessage(LIFE_TEST_ACQUISITION_STATUS + TestControls.AcquisitionStatus.ToString(), TraceLevel.Info, false);
                DumpMessage(LIFE_TEST_ALARM_STATUS + TestControls.Alarm.ToString(), TraceLevel.Info, false);
                DumpMessage(LIFE_TEST_SCHEDULER_STATUS + TestControls.Scheduler.ToString(), TraceLevel.Info, false);
                #endregion

                #region BIS needs to close connections
                if (_invokeStopped) return;
                TestControls.CloseRenvoraProxy();
                #endregion

                #region Running almost controls
                if (_invokeStopped) return;
                // Any status other than Running ends the run here. It is logged as information and
                // no action is taken, so the three acquisition checks below are skipped.
                if (TestControls.AcquisitionStatus != DataAcquisitionStatus.Running)
                {
                    DumpMessage(LIFE_TEST_ACQUISITION_NOT_RUNNING, TraceLevel.Info, false);
                    return;
                }

                if (_invokeStopped) return;
                if (MainConfiguration.AcquisitionData)
                {
                    // The factor is passed along with both native connection strings, and
                    // ValidateAcquisitionTimestampOnDB derives the allowed age from it.
                    if (!TestControls.ValidateAcquisitionTimestampOnDB(MainConfiguration.ConnectionNativeConfiguration, MainConfiguration.ConnectionNativeAcquire,
                                                                       MainConfiguration.AcquisitionDataFactor))
                    {
                        DumpMessage(LIFE_TEST_SERVICE_ACQUISITION_DATA_FAILED, TraceLevel.Error);
                        DoAction(MainConfiguration.AcquisitionDataAction);
                        return;
                    }
                    DumpMessage(LIFE_TEST_SERVICE_ACQUISITION_DATA_OK, TraceLevel.Info, false);
                }

                if (_invokeStopped) return;
                if (MainConfiguration.AcquisitionNotification)
                {
                    // Only the acquisition connection is used, together with the configured delay.
                    if (!TestControls.ValidateNotificationTimestampOnDB(MainConfiguration.ConnectionNativeAcquire,
                                                                       MainConfiguration.AcquisitionNotificationDelay))
                    {
                        DumpMessage(LIFE_TEST_SERVICE_ACQUISITION_NOTIFICATION_FAILED, TraceLevel.Error);
                        DoAction(MainConfiguration.AcquisitionNotificationAction);
                        return;
                    }
                    DumpMessage(LIFE_TEST_SERVICE_ACQUISITION_NOTIFICATION_OK, TraceLevel.Info, false);
                }

                if (_invokeStopped) return;
                if (MainConfiguration.AcquisitionAlarm)
                {
                    // This check reads a file rather than the database, using
                    // AcquisitionAlarmDelay.
                    if (!TestControls.ValidateEamLifeTestOnFile(MainConfiguration.AcquisitionAlarmDelay))
                    {
                        DumpMessage(LIFE_TEST_SERVICE_ACQUISITION_ALARM_MOD_BUS_FAILED, TraceLevel.Error);
                        DoAction(MainConfiguration.AcquisitionAlarmAction);
                        return;
                    }
                    DumpMessage(LIFE_TEST_SERVICE_ACQUISITION_ALARM_MOD_BUS_OK, TraceLevel.Info, false);
                }
                #endregion 
                #endregion
            }
            catch (Exception ex)
            {
                // An exception from any check ends the run without calling DoAction. The event log
                // receives only the method name as the message, while the tracer also gets the
                // exception.
                DumpMessage(MethodBase.GetCurrentMethod().Name, ex, TraceLevel.Error);
            }
            finally
            {
                // Clearing the flag here, on every path out of the run, lets the next tick start a
                // new run.
                IsRunning = false;
                DumpMessage(LIFE_TEST_END_CONTROLS, TraceLevel.Info, false);
            }
        }

        #region DUMP METHODS

        //to log on Windows events by default
        private void DumpMessage(string msg, TraceLevel level)
        {
            // The two-argument form always also writes to the event log. It is used for failures,
            // actions, and the start and stop messages.
            DumpMessage(msg, level, true);
        }
        
        private void DumpMessage(string msg, TraceLevel level, bool dumpOnEvent)
        {
            // The tracer always receives the message. The event log receives it only when
            // dumpOnEvent is true and the log was opened.
            Tracer.Trace(level, msg);
            if (dumpOnEvent && this._eventLog != null)
            {
                // Any error writing the entry is swallowed, so a logging problem cannot abort a
                // check run or the start and stop handlers.
                try
                {
                    this._eventLog.WriteEntry(msg, GetEventLogEntryType(level));
                }
                catch (Exception) { }
            }
        }

        private void DumpMessage(short messageId, TraceLevel level)
        {
            // Looks up the text for messageId in the dictionary under "en-GB", passing 1 as the
            // second argument. This overload always writes to the event log when one is available.
            var msgToDump = Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem("en-GB", 1, messageId);
            Tracer.Trace(level, msgToDump);
            if (this._eventLog != null)
            {
                try
                {
                    this._eventLog.WriteEntry(msgToDump, GetEventLogEntryType(level));
                }
                catch (Exception) { }
            }
        }

        private void DumpMessage(short messageId, string status, TraceLevel level)
        {
            // Appends the status in brackets after the dictionary text, for example text + "
            // [Running]".
            var msgToDump = Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem("en-GB", 1, messageId) + " [" + status + "]";
            Tracer.Trace(level, msgToDump);
            if (this._eventLog != null)
            {
                try
                {
                    this._eventLog.WriteEntry(msgToDump, GetEventLogEntryType(level));
                }
                catch (Exception) { }
            }
        }

        private void DumpMessage(string message, Exception ex, TraceLevel level)
        {
            // The tracer receives the exception along with this instance. The event log entry
            // holds only the message text, which the callers set to the method name.
            Tracer.Trace(level, this, message, ex);
            if (this._eventLog != null)
            {
                try
                {
                    this._eventLog.WriteEntry(message, GetEventLogEntryType(level));
                }
                catch (Exception) { }
            }
        }

        private EventLogEntryType GetEventLogEntryType(TraceLevel level)
        {
            // Debug and any unlisted level both map to Information, so only Error and Warn produce
            // other entry types.
            switch (level)
            {
                case TraceLevel.Error:
                    return EventLogEntryType.Error;
                case TraceLevel.Warn:
                    return EventLogEntryType.Warning;
                case TraceLevel.Info:
                    return EventLogEntryType.Information;
                case TraceLevel.Debug:
                    return EventLogEntryType.Information;
                default:
                    return EventLogEntryType.Information;
            }
        }

        #endregion

        #region TIMER & ACTIONS METHOS

        private void DoAction(Action action)
        {
            // The action value comes from the configuration setting tied to the check that failed.
            switch (action)
            {
                case Action.None:
                    DumpMessage(LIFE_TEST_ACTION_IS_NONE, TraceLevel.Info);
                    break;

                case Action.RebootService:
                    // Logs the application service's current status in brackets before restarting
                    // it.
                    DumpMessage(LIFE_TEST_FORCE_REBOOT_RENVORA_SERVICE + " [" + TestControls.GetServiceStatus(MainConfiguration.ServiceName) + "]", TraceLevel.Info);
                    //CAT.1394 reboot cassini before renvora
                    TestControls.RebootService(MainConfiguration.CassiniServiceName);
                    // Recreating the timer afterwards restarts the interval, giving the restarted
                    // services a full period before the next check. It also clears IsRunning while
                    // this run is still finishing.
                    TestControls.RebootService(MainConfiguration.ServiceName);
                    //and resets the main timer
                    CreateMainTimer();
                    break;

                case Action.RebootPC:
                    DumpMessage(LIFE_TEST_FORCE_REBOOT_PC, TraceLevel.Info);
                    // The timer is not reset here. The run simply returns after this call.
                    TestControls.RebootPC();
                    break;

                default:
                    // Any value not handled above is treated as None.
                    DumpMessage(LIFE_TEST_ACTION_IS_NONE, TraceLevel.Info);
                    break;
            }
        }

        private void CreateMainTimer()
        {
            // The old timer is disposed before a new one is made, so only one timer fires. This
            // matters because CreateMainTimer is called both from OnStart and from DoAction.
            if (_trmPocessTimer != null)
            {
                _trmPocessTimer.Dispose();
                _trmPocessTimer = null;
            }
            _trmProcessTimerCallback = ProcessTimerCallcack;
            // Minutes are converted to milliseconds for both the due time and the period; for
            // example, MainTimer 5 gives 300000. A value of 0 fires the callback once immediately
            // and never again.
            _trmPocessTimer = new Timer(_trmProcessTimerCallback, null, MainConfiguration.MainTimer * 1000 * 60, MainConfiguration.MainTimer * 1000 * 60);
            // Clears the flag so the new timer's first tick is not skipped.
            IsRunning = false;
        }

        #endregion
    }
}
