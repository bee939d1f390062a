/*
 * RenvoraPlantScheduler builds one SchedulerExecutor from the service container and passes start,
 * stop, enable, disable and query calls through to it. Every public method traces its entry and
 * exit. Any exception is traced, written to the event log when the container has one, and rethrown
 * wrapped in PlantException. Start, Stop and Enable also record a status of their own after the
 * executor call, and GetSchedulerStatus returns only that recorded value. IsSchedulerRunning and
 * IsSchedulerEnabled ask the executor on each call instead. DisableScheduler reads the recorded
 * status to decide whether StopScheduler must run before the executor is disabled.
 */
using Ixvoto.Business;
using Ixvoto.Common;
using Ixvoto.Renvora.Service.COMWrapper;
using Ixvoto.Renvora.Scheduler;
using Ixvoto.Renvora.Common;
using Ixvoto.Trace;
using Ixvoto.Renvora.Service.Common;
using Ixvoto.Enums;

namespace Ixvoto.Renvora.Service.Core
{
    /// <summary>
    /// Renvora Plant Scheduler methods.
    /// </summary>
    public class RenvoraPlantScheduler : IRenvoraPlantScheduler 
    {
        /// <summary>
        /// This is the state last set by this object, not a live query. It stays Unknown until one
        /// of Start, Stop or Enable runs. IsSchedulerRunning asks the executor instead.
        /// </summary>
        private SchedulerStatus _schedulerStatus;
        /// <summary>
        /// Supplies the event log to every method and is handed to the executor. The event log may
        /// be null, so each write to it is guarded by a null check.
        /// </summary>
        private ServiceContainer _serviceContainer;
        /// <summary>
        /// Created once in the constructor and never replaced. Every public method except
        /// GetSchedulerStatus calls it.
        /// </summary>
        private SchedulerExecutor _schedulerExecutor;

        #region Constructor
        /// <summary>
        /// Create an instance of <see cref="RenvoraPlantScheduler"/>
        /// </summary>
        /// <param name="serviceContainer"></param>
        public RenvoraPlantScheduler(ServiceContainer serviceContainer)
        {
            _serviceContainer = serviceContainer;
            _schedulerStatus = SchedulerStatus.Unknown;
            // The constructor has no try block, so an exception from the executor's constructor
            // reaches the caller unwrapped and not as PlantException.
            _schedulerExecutor = new SchedulerExecutor(_serviceContainer);

        }
        #endregion Constructor

        #region IRenvoraPlantScheduler Members

        /// <summary>
        /// Start the scheduler execution.
        /// </summary>
        public bool StartScheduler()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantScheduler), System.Reflection.MethodBase.GetCurrentMethod().Name, null);

                // The executor's boolean result sets both the recorded status and the return
                // value. True gives Running.
                bool started = _schedulerExecutor.StartScheduler();

                if (!started)
                {
                    // A refused start is traced and logged at Information level, which is lower
                    // than the Warning level used when a stop is refused.
                    Tracer.Trace(TraceLevel.Information, typeof(RenvoraPlantScheduler), EnglishMessageConstants.SCHEDULER_NOT_STARTED.Get());

                    if (_serviceContainer.EventLog != null)
                    {
                        _serviceContainer.EventLog.WriteEntry(EnglishMessageConstants.SCHEDULER_NOT_STARTED.Get(), System.Diagnostics.EventLogEntryType.Information);
                    }
                    // A start that returns false, without an exception, is reported as Disabled
                    // and not as a failure.
                    _schedulerStatus = SchedulerStatus.Disabled;
                }
                else
                {
                    _schedulerStatus = SchedulerStatus.Running;
                }

                Tracer.Exiting(typeof(RenvoraPlantScheduler), System.Reflection.MethodBase.GetCurrentMethod().Name, null);
                // The caller gets the executor's result unchanged, so false here always goes with
                // a recorded status of Disabled.
                return started;
            }
            catch (System.Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, System.Reflection.MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                // The status assignments come after the executor call, so when the executor
                // throws, the recorded status keeps its previous value.
                throw new PlantException(e);
            }
        }

        /// <summary>
        /// Stop the scheduler execution.
        /// </summary>
        public bool StopScheduler()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantScheduler), System.Reflection.MethodBase.GetCurrentMethod().Name, null);

                // If this call throws, the catch rethrows before the status is assigned, so a
                // status of Running stays Running.
                bool stopped = _schedulerExecutor.StopScheduler();

                if (!stopped)
                {
                    Tracer.Trace(TraceLevel.Warning, typeof(RenvoraPlantScheduler), EnglishMessageConstants.SCHEDULER_NOT_STOPPED.Get());
                   
                    if (_serviceContainer.EventLog != null)
                    {
                        _serviceContainer.EventLog.WriteEntry(EnglishMessageConstants.SCHEDULER_NOT_STOPPED.Get(), System.Diagnostics.EventLogEntryType.Warning);
                    }
                }

                // Disabled is set even when the stop reported false, so the status no longer shows
                // Running after any stop attempt that did not throw.
                _schedulerStatus = SchedulerStatus.Disabled;

                Tracer.Exiting(typeof(RenvoraPlantScheduler), System.Reflection.MethodBase.GetCurrentMethod().Name, null);
                return stopped;
            }
            catch (System.Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, System.Reflection.MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                // When DisableScheduler calls this method, this PlantException reaches
                // DisableScheduler's own catch. That catch logs it a second time and wraps it
                // again, so the outer exception contains a PlantException.
                throw new PlantException(e);
            }
        }

        /// <summary>
        /// Enable the scheduler execution.
        /// </summary>
        public void EnableScheduler()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantScheduler), System.Reflection.MethodBase.GetCurrentMethod().Name, null);

                // The executor is enabled before the status is checked, so it has already been
                // called even in the Running case. The check only decides the logging and whether
                // the field changes.
                _schedulerExecutor.EnableScheduler();

                // Enabling while running only logs an error and keeps Running. From any other
                // state, including Unknown, the status becomes Disabled until StartScheduler
                // succeeds.
                if (_schedulerStatus == SchedulerStatus.Running)
                {
                    // This is logged at Error level, but nothing is thrown and the method returns
                    // normally.
                    Tracer.Trace(TraceLevel.Error, typeof(RenvoraPlantScheduler), EnglishMessageConstants.SCHEDULER_WAS_JUST_STARTED.Get());
                    
                    if (_serviceContainer.EventLog != null)
                    {
                        _serviceContainer.EventLog.WriteEntry(EnglishMessageConstants.SCHEDULER_WAS_JUST_STARTED.Get(), System.Diagnostics.EventLogEntryType.Error);
                    }
                }
                else
                {
                    _schedulerStatus = SchedulerStatus.Disabled;
                }

                Tracer.Exiting(typeof(RenvoraPlantScheduler), System.Reflection.MethodBase.GetCurrentMethod().Name, null);
            }
            catch (System.Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, System.Reflection.MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// Disable the scheduler execution.
        /// </summary>
        public void DisableScheduler()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantScheduler), System.Reflection.MethodBase.GetCurrentMethod().Name, null);


                // A running scheduler is stopped before the executor disables it. In every other
                // state only the executor is disabled, and _schedulerStatus is left unchanged.
                if (_schedulerStatus == SchedulerStatus.Running)
                {
                    // The boolean from StopScheduler is ignored, and the executor is disabled
                    // whether or not the stop succeeded. StopScheduler has already set the status
                    // to Disabled by this point.
                    StopScheduler();
                }

                // If this throws after a stop from Running, the recorded status is already
                // Disabled, because StopScheduler assigned it before returning.
                _schedulerExecutor.DisableScheduler();

                Tracer.Exiting(typeof(RenvoraPlantScheduler), System.Reflection.MethodBase.GetCurrentMethod().Name, null);
            }
            catch (System.Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                              
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// Determine if the scheduler is enabled.
        /// </summary>
        public bool IsSchedulerEnabled()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantScheduler), System.Reflection.MethodBase.GetCurrentMethod().Name, null);

                // The answer comes from the executor on every call and does not depend on
                // _schedulerStatus.
                bool isSchedulerEnabed = _schedulerExecutor.IsSchedulerEnabled();

                Tracer.Exiting(typeof(RenvoraPlantScheduler), System.Reflection.MethodBase.GetCurrentMethod().Name, null);
                return isSchedulerEnabed;
            }
            catch (System.Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, System.Reflection.MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// Determine if the scheduler is running.
        /// </summary>
        /// <returns>True if the scheduler is running.</returns>
        public bool IsSchedulerRunning()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantScheduler), System.Reflection.MethodBase.GetCurrentMethod().Name, null);

                // This is a live query to the executor. Its result is not compared with the
                // recorded status that GetSchedulerStatus returns.
                bool isSchedulerRunning = _schedulerExecutor.IsSchedulerRunning();

                Tracer.Exiting(typeof(RenvoraPlantScheduler), System.Reflection.MethodBase.GetCurrentMethod().Name, null);
                return isSchedulerRunning;
            }
            catch (System.Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, System.Reflection.MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// Gets the Renvora Scheduler state as Disabled/NotRunning/Running/Unknown state.
        /// </summary>
        /// <returns><see cref="Ixvoto.Enums.SchedulerStatus"/></returns>
        public SchedulerStatus GetSchedulerStatus()
        {
            try
            {
                // Entry and exit are traced at Verbose level here, while the other methods use the
                // default overload. The status value is traced at Information level on every call.
                Tracer.Entering(TraceLevel.Verbose, typeof(RenvoraPlantScheduler), System.Reflection.MethodBase.GetCurrentMethod().Name, null);

                Tracer.Trace(TraceLevel.Information, System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + _schedulerStatus.ToString());

                Tracer.Exiting(TraceLevel.Verbose, typeof(RenvoraPlantScheduler), System.Reflection.MethodBase.GetCurrentMethod().Name, null);
                // Only the recorded field is returned, and the executor is never consulted.
                // Reading the field cannot throw, so the catch below can be reached only through
                // the tracing calls.
                return _schedulerStatus;
            }
            catch (System.Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, System.Reflection.MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        #endregion IRenvoraPlantScheduler Members
    }
}
