using System;
using System.Reflection;
using Ixvoto.Business.Interfaces;
using Ixvoto.Presentation.Web.Settings;
using Ixvoto.Renvora.Scheduler;
using Xunit;

namespace Ixvoto.Tests.WebScheduler
{
    /// <summary>
    /// Settings > Scheduler > Periodicity (Scheduler_Periodicity): the recurrence the page sets on the task
    /// (its class, day and print times, as assignValues fills them) is what the task reads back.
    /// </summary>
    public class SchedulerPeriodicityTests
    {
        static SchedulerTask SaveAndReread(ISchedulerManager mgr, SchedulerTask task)
        {
            mgr.SaveTask(task);
            return (SchedulerTask)mgr.GetScheduledTask(task.ID);
        }

        [Fact]
        public void EachRecurrenceIsKeptWithItsDayAndTime()
        {
            ISchedulerManager mgr = SchedulerTestTasks.Manager();
            SchedulerTask task = SchedulerTestTasks.New(mgr, "Period");
            try
            {
                // Weekly (recurrence 2), Wednesday at 8:30.
                task.Periodicity.Class = SchedulerPeriodicityClass.PeriodicityClass_WeekDay;
                task.ReportWeekMonth = true;
                task.ReportNWorDay = 0;
                task.ReportWeekDay = 3;
                task.NextPrintTime0 = "8:30";
                SchedulerTask weekly = SaveAndReread(mgr, task);
                Assert.Equal(SchedulerPeriodicityClass.PeriodicityClass_WeekDay, weekly.Periodicity.Class);
                Assert.Equal(3, weekly.ReportWeekDay);
                Assert.Equal("8:30", weekly.NextPrintTime0);

                // Monthly on the second Friday (recurrence 1).
                weekly.Periodicity.Class = SchedulerPeriodicityClass.PeriodicityClass_Monthly;
                weekly.ReportNWorDay = 2;
                weekly.ReportWeekDay = 5;
                SchedulerTask dayOfWeek = SaveAndReread(mgr, weekly);
                Assert.Equal(SchedulerPeriodicityClass.PeriodicityClass_Monthly, dayOfWeek.Periodicity.Class);
                Assert.Equal(2, dayOfWeek.ReportNWorDay);

                // Monthly on the 15th (recurrence 0).
                dayOfWeek.Periodicity.Class = SchedulerPeriodicityClass.else_PeriodicityClass;
                dayOfWeek.ReportWeekMonth = false;
                dayOfWeek.ReportNWorDay = 15;
                SchedulerTask dayOfMonth = SaveAndReread(mgr, dayOfWeek);
                Assert.Equal(SchedulerPeriodicityClass.else_PeriodicityClass, dayOfMonth.Periodicity.Class);
                Assert.Equal(15, dayOfMonth.ReportNWorDay);

                // Up to four times a day (recurrence 4), the second time switched on.
                dayOfMonth.Periodicity.Class = SchedulerPeriodicityClass.PeriodicityClass_Twice;
                dayOfMonth.ReportWeekMonth = true;
                dayOfMonth.ReportEnableTime1 = true;
                dayOfMonth.NextPrintTime1 = "18:0";
                SchedulerTask hourly = SaveAndReread(mgr, dayOfMonth);
                Assert.Equal(SchedulerPeriodicityClass.PeriodicityClass_Twice, hourly.Periodicity.Class);
                Assert.True(hourly.ReportEnableTime1);
                Assert.Equal("18:0", hourly.NextPrintTime1);
            }
            finally
            {
                mgr.DeleteTask(mgr.GetScheduledTask(task.ID));
            }
        }

        [Fact]
        public void TheNextMonthlyRunOnADayOfTheWeekFallsOnThatWeekday()
        {
            // The page's own calculation (Calcola_NextTime_Month): the second Friday at 8:30, seen on
            // 13 December 2026 after the month's one has passed, is 8 January 2027 (a Friday).
            MethodInfo next = typeof(Scheduler_Periodicity).GetMethod("Calcola_NextTime_Month", BindingFlags.NonPublic | BindingFlags.Static);
            object[] secondFriday = { new SchedulerTask(), new DateTime(2026, 12, 13, 10, 0, 0), 2, 5, 8, 30, true };
            Assert.Equal("8/1/2027 8:30", next.Invoke(null, secondFriday));
        }

        [Fact]
        public void TheNextMonthlyRunOnADayFebruaryLacksIsItsLastDay()
        {
            // The 30th at 8:30, seen at 7:00 on 31 January after this month's one has passed, falls
            // on February's last day (the page takes February's length from the current year).
            MethodInfo next = typeof(Scheduler_Periodicity).GetMethod("Calcola_NextTime_Month", BindingFlags.NonPublic | BindingFlags.Static);
            int year = DateTime.Now.Year;
            object[] day30 = { new SchedulerTask(), new DateTime(year, 1, 31, 7, 0, 0), 30, 1, 8, 30, false };
            Assert.Equal(string.Format("{0}/2/{1} 8:30", DateTime.DaysInMonth(year, 2), year), next.Invoke(null, day30));
        }
    }
}
