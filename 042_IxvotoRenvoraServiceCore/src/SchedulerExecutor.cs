using System;
using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Renvora.Business;
using Ixvoto.Scheduler;
using Ixvoto.Trace;

namespace Ixvoto.Renvora.Service.Core
{
    /// <summary>
    /// Runs the task scheduler of the plant. Whether it may run is the generic setting
    /// IsSchedulerEnabled, and whether it runs is kept in IsSchedulerRunning, so both survive a
    /// restart of the service. Start does nothing while the scheduler is disabled.
    /// </summary>
    public class SchedulerExecutor
    {
        private const string IS_SCHEDULER_ENABLED = "IsSchedulerEnabled";
        private const string IS_SCHEDULER_RUNNING = "IsSchedulerRunning";

        private GenericSettingsManager _genericSettingsManager;
        private TaskScheduler _taskScheduler;
        private bool _running;

        public SchedulerExecutor(GenericSettingsManager genericSettingsManager)
        {
            _genericSettingsManager = genericSettingsManager;
        }

        public bool StartScheduler()
        {
            if (!IsSchedulerEnabled())
            {
                return false;
            }
            if (_taskScheduler == null)
            {
                _taskScheduler = new TaskScheduler();
            }
            _taskScheduler.Start();
            _running = true;
            SaveSetting(IS_SCHEDULER_RUNNING, true);
            return true;
        }

        public bool StopScheduler()
        {
            if (_taskScheduler != null)
            {
                _taskScheduler.Stop();
            }
            _running = false;
            SaveSetting(IS_SCHEDULER_RUNNING, false);
            return true;
        }

        public void EnableScheduler()
        {
            SaveSetting(IS_SCHEDULER_ENABLED, true);
        }

        /// <summary>
        /// A disabled scheduler is also stopped.
        /// </summary>
        public void DisableScheduler()
        {
            SaveSetting(IS_SCHEDULER_ENABLED, false);
            if (_running)
            {
                StopScheduler();
            }
        }

        public bool IsSchedulerEnabled()
        {
            GenericSetting setting = GenericSettingsManager.GetGenericSetting(IS_SCHEDULER_ENABLED);
            bool enabled;
            return setting != null && bool.TryParse(setting.Value, out enabled) && enabled;
        }

        public bool IsSchedulerRunning()
        {
            return _running;
        }

        private void SaveSetting(string name, bool value)
        {
            GenericSetting setting = new GenericSetting();
            setting.Id = name;
            setting.Value = value.ToString().ToLowerInvariant();
            _genericSettingsManager.SaveGenericSetting(setting);
            Tracer.Trace(TraceLevel.Verbose, this, name + " = " + setting.Value);
        }
    }
}
