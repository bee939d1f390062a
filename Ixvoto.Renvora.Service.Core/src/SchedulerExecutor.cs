using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlTypes;
using System.Globalization;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using Ixvoto.BusinessObjects;
using Ixvoto.Business.Interfaces;
using InstrRes = Ixvoto.Constants.DataTableConstants.InstrRes;
using Ixvoto.Enums;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Renvora.Scheduler;
using Ixvoto.Renvora.Service.Common;
using Ixvoto.Renvora.Service.COMWrapper;
using Ixvoto.Scheduler;
using Ixvoto.Trace;

namespace Ixvoto.Renvora.Service.Core
{
    /// <summary>
    /// Runs the task scheduler of the plant. Whether it may run is the generic setting
    /// IsSchedulerEnabled, and whether it runs is kept in IsSchedulerRunning, so both survive a
    /// restart of the service. Start does nothing while the scheduler is disabled; otherwise it
    /// schedules the enabled stored tasks (AutomatiReport), and Stop removes them. A task runs its
    /// command through the plant's command path, or exports the values stored for its resources
    /// since its last run to ExportFileName (under the ReportDir setting), then stores its last and
    /// next run. Print tasks are not run: the service has no print path for them.
    /// </summary>
    public class SchedulerExecutor
    {
        private const string IS_SCHEDULER_ENABLED = "IsSchedulerEnabled";
        private const string IS_SCHEDULER_RUNNING = "IsSchedulerRunning";
        private const string REPORT_DIR = "ReportDir";
        /// <summary>
        /// How the scheduler pages write a run time (LastPrintTime, NextPrintTime), e.g. "6/5/2024 9:5".
        /// </summary>
        private const string RUN_TIME_FORMAT = "d/M/yyyy H:m";

        private ServiceContainer _serviceContainer;
        private GenericSettingsManager _genericSettingsManager;
        private ISchedulerManager4Storage _storage = new SchedulerConfigurator();
        private RenvoraPlantCommands _plantCommands;
        private RenvoraPlantMonitor _plantMonitor;
        private TaskScheduler _taskScheduler;
        private List<IScheduledTask> _scheduledTasks = new List<IScheduledTask>();
        /// <summary>
        /// One task runs at a time: the command path keeps the network and counters of its run, and
        /// outside a web request the persistence shares one session.
        /// </summary>
        private readonly object _taskRun = new object();
        private bool _running;

        public SchedulerExecutor(ServiceContainer serviceContainer)
        {
            _serviceContainer = serviceContainer;
            _genericSettingsManager = serviceContainer.GenericSettingsManager;
            _plantCommands = new RenvoraPlantCommands(serviceContainer);
            _plantMonitor = new RenvoraPlantMonitor(serviceContainer);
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
            RemoveTasks();
            foreach (SchedulerTask task in _storage.GetScheduledTasks())
            {
                if (task.Enabled)
                {
                    AddTask(task);
                }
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
                RemoveTasks();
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

        #region Tasks

        /// <summary>
        /// Schedules the task once for each time of day it runs at.
        /// </summary>
        private void AddTask(SchedulerTask task)
        {
            if (task.ActionType == null || task.ActionType.Class == SchedulerActionTypeClass.Print)
            {
                Tracer.Trace(TraceLevel.Warning, this, "Task " + task.Name + " is not run: the service runs no print task");
                return;
            }
            if (task.Periodicity == null || task.Periodicity.Class == SchedulerPeriodicityClass.Undefined)
            {
                Tracer.Trace(TraceLevel.Warning, this, "Task " + task.Name + " is not run: it has no periodicity");
                return;
            }
            List<Schedulation> schedulations = CreateSchedulations(task);
            foreach (Schedulation schedulation in schedulations)
            {
                SimpleActivityScheduledTask scheduled = new SimpleActivityScheduledTask(() => RunTask(task, schedulations));
                scheduled.TaskName = task.Name;
                scheduled.Schedulation = schedulation;
                _scheduledTasks.Add(scheduled);
                _taskScheduler.AddTask(scheduled);
            }
            Tracer.Trace(TraceLevel.Info, this, "Task " + task.Name + " scheduled, next run " + schedulations.Min(s => s.NextExecution));
        }

        private void RemoveTasks()
        {
            foreach (IScheduledTask scheduled in _scheduledTasks)
            {
                _taskScheduler.RemoveTask(scheduled);
            }
            _scheduledTasks.Clear();
        }

        /// <summary>
        /// The task's days after its periodicity, at NextPrintTime0; the hourly class also at the
        /// times ReportEnableTime1..3 enable. Weekdays run from Monday (1) to Sunday (7), and the
        /// fifth weekday of a month is its last.
        /// </summary>
        private static List<Schedulation> CreateSchedulations(SchedulerTask task)
        {
            DateTime today = DateTime.Today;
            Time time = ToTime(task.NextPrintTime0);
            List<Schedulation> schedulations = new List<Schedulation>();
            switch (task.Periodicity.Class)
            {
                case SchedulerPeriodicityClass.Monthly_DayOfMonth:
                    schedulations.Add(new OrdinalDayMonthlySchedulation(today, new[] { time }, task.ReportNWorDay, MonthsOfYear.All));
                    break;
                case SchedulerPeriodicityClass.Monthly_DayOfWeek:
                    schedulations.Add(new OrdinalWeekMonthlySchedulation(today, time, (DayOfWeek)(task.ReportWeekDay % 7), (WeekOfMonth)(task.ReportNWorDay - 1), MonthsOfYear.All));
                    break;
                case SchedulerPeriodicityClass.Weekly:
                    DateTime day = today.AddDays(-(((int)today.DayOfWeek - task.ReportWeekDay % 7 + 7) % 7));
                    schedulations.Add(new PeriodicSchedulation(day.Add(time.AsTimeSpan), TimeSpan.FromDays(7)));
                    break;
                case SchedulerPeriodicityClass.Daily:
                    schedulations.Add(new PeriodicSchedulation(today.Add(time.AsTimeSpan), TimeSpan.FromDays(1)));
                    break;
                case SchedulerPeriodicityClass.Hourly:
                    string[] times = { task.NextPrintTime0, task.NextPrintTime1, task.NextPrintTime2, task.NextPrintTime3 };
                    bool[] enabled = { true, task.ReportEnableTime1, task.ReportEnableTime2, task.ReportEnableTime3 };
                    for (int i = 0; i < times.Length; i++)
                    {
                        if (enabled[i])
                            schedulations.Add(new PeriodicSchedulation(today.Add(ToTime(times[i]).AsTimeSpan), TimeSpan.FromDays(1)));
                    }
                    break;
            }
            return schedulations;
        }

        /// <summary>
        /// A time of day as the pages store it, "H:m"; blank (a task saved before its time) is
        /// midnight, as the periodicity page reads it.
        /// </summary>
        private static Time ToTime(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return new Time(DateTime.Today);
            }
            return new Time(DateTime.ParseExact(text, "H:m", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Runs the task's action, then stores this run as its last and its next run. A failure is
        /// logged and the task fails (the scheduler runs it again at its next time).
        /// </summary>
        private void RunTask(SchedulerTask task, List<Schedulation> schedulations)
        {
            lock (_taskRun)
            {
                try
                {
                    DateTime now = DateTime.Now;
                    Tracer.Trace(TraceLevel.Info, this, "Task " + task.Name + " runs " + task.ActionType.Name);
                    if (task.ActionType.Class == SchedulerActionTypeClass.NetworkCommand || task.ActionType.Class == SchedulerActionTypeClass.ExtendedCommand)
                    {
                        SendCommand(task);
                    }
                    else
                    {
                        Export(task, now);
                    }
                    task.LastPrintTime = now.ToString(RUN_TIME_FORMAT, CultureInfo.InvariantCulture);
                    DateTime? next = schedulations.Min(s => s.GetExecutionAfter(now));
                    task.NextPrintTime = next.HasValue ? next.Value.ToString(RUN_TIME_FORMAT, CultureInfo.InvariantCulture) : string.Empty;
                    _storage.SaveTask(task);
                }
                catch (Exception e)
                {
                    Tracer.Trace(TraceLevel.Error, this, "Task " + task.Name, e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Sends the task's command to the devices of its resources, network by network, as the
        /// command page does, and logs each device's result.
        /// </summary>
        private void SendCommand(SchedulerTask task)
        {
            SchedulerCommand command = (SchedulerCommand)task.Command;
            string[] cmd = { command.CommandValue.ToString(), command.CommandMode.ToString() };
            List<PhysicalDevice> devices = FindResources(task).Select(r => r.Device).ToList();
            foreach (NetworkDTO4Service network in _plantMonitor.GetNetworkStructure4Service().Networks)
            {
                Collection<InstrumentDTO4Service> selected = new Collection<InstrumentDTO4Service>(network.Instruments.Where(i =>
                    devices.Any(d => d.Network.InterfacePort.ToString() == network.InterfacePort && d.NetworkAddress == i.NetworkAddress)).ToList());
                if (selected.Count == 0)
                {
                    continue;
                }
                NetworkDTO4Service commanded = network;
                if (task.ActionType.Class == SchedulerActionTypeClass.ExtendedCommand)
                    _plantCommands.ExecuteNetworkExtendedCommand(ref commanded, selected, cmd);
                else
                    _plantCommands.ExecuteNetworkCommand(ref commanded, selected, cmd);
                foreach (InstrumentDTO4Service instrument in selected)
                {
                    Tracer.Trace(TraceLevel.Info, this, string.Format("Task {0}: {1} on {2} {3}, result {4}",
                        task.Name, command.Name, network.InterfacePort, instrument.NetworkAddress, instrument.CommandResult));
                }
            }
        }

        /// <summary>
        /// Writes the values stored for the task's resources since its last run (all of them when
        /// it has none), a row per time stored: tab-separated text, or an Excel workbook.
        /// </summary>
        private void Export(SchedulerTask task, DateTime now)
        {
            DateTime from;
            if (!DateTime.TryParseExact(task.LastPrintTime, RUN_TIME_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out from))
            {
                from = SqlDateTime.MinValue.Value;
            }
            Collection<ProfileResourceDTO> resources = new Collection<ProfileResourceDTO>();
            foreach (PhysicalResource resource in FindResources(task))
            {
                foreach (LogicalResource logical in resource.LogicalResources)
                    resources.Add(new ProfileResourceDTO(logical.Id));
            }
            DataTable values, columns;
            new RenvoraDb().GetHistoricalDataValues(from, now, resources, out values, out columns);
            for (int i = 0; i < columns.Rows.Count; i++)
            {
                values.Columns[i + 1].ColumnName = columns.Rows[i][InstrRes.VIName] + " - " + columns.Rows[i][InstrRes.VRName];
            }

            string file = Path.Combine(Directory.CreateDirectory(GenericSettingsManager.GetGenericSetting(REPORT_DIR).Value).FullName, task.ExportFileName);
            if (task.ActionType.Class == SchedulerActionTypeClass.ExportToExcelFile)
            {
                using (XLWorkbook workbook = new XLWorkbook())
                {
                    workbook.Worksheets.Add(values);
                    workbook.SaveAs(file);
                }
            }
            else
            {
                using (StreamWriter writer = new StreamWriter(file))
                {
                    writer.WriteLine(string.Join("\t", values.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                    foreach (DataRow row in values.Rows)
                        writer.WriteLine(string.Join("\t", row.ItemArray));
                }
            }
            Tracer.Trace(TraceLevel.Info, this, "Task " + task.Name + ": " + values.Rows.Count + " rows written to " + file);
        }

        /// <summary>
        /// The plant's resources the task names (AutomatiReportVar holds their ids).
        /// </summary>
        private IEnumerable<PhysicalResource> FindResources(SchedulerTask task)
        {
            return _serviceContainer.Resources.Where(r => task.ResourcesList.Contains(r.Id));
        }

        #endregion Tasks
    }
}
