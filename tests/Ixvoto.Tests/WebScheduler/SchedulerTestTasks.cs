/*
 * Shared setup for the scheduler tests. Manager sets SchedulerManager.Type to WAW before reading
 * Instance. New saves a monthly task with day 1, week day 1, time "0:0", a unique name and Enabled
 * set, so the returned object carries its ID. Callers delete the task themselves.
 */
using System;
using Ixvoto.Business;
using Ixvoto.Business.Interfaces;
using Ixvoto.Enums;
using Ixvoto.Renvora.Scheduler;

namespace Ixvoto.Tests.WebScheduler
{
    /// <summary>
    /// A task made the way Scheduler_Tasks makes a new one (monthly, first day, 0:00), through the
    /// pages' SchedulerManager.
    /// </summary>
    static class SchedulerTestTasks
    {
        public static ISchedulerManager Manager()
        {
            SchedulerManager.Type = ManagerType.WAW;
            return SchedulerManager.Instance;
        }

        public static SchedulerTask New(ISchedulerManager mgr, string name)
        {
            SchedulerTask task = (SchedulerTask)mgr.CreateNewSchedulerTask();
            task.Periodicity.Class = SchedulerPeriodicityClass.Monthly;
            task.ReportNWorDay = 1;
            task.ReportWeekDay = 1;
            task.NextPrintTime0 = "0:0";
            // A prefix plus eight hex digits, e.g. "Action3f2a9c01", is never empty, so the save
            // is not refused.
            task.Name = name + Guid.NewGuid().ToString("N").Substring(0, 8);
            task.Description = string.Empty;
            task.Enabled = true;
            mgr.SaveTask(task);
            return task;
        }
    }
}
