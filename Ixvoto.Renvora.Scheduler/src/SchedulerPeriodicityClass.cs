namespace Ixvoto.Renvora.Scheduler
{
    /// <summary>
    /// How often a scheduled task runs. The last two digits of a task's internal type name it:
    /// 0 monthly (by day of week or of month, after ReportWeekMonth), 1 weekly, 2 daily, 3 hourly.
    /// </summary>
    public enum SchedulerPeriodicityClass
    {
        Undefined,
        Monthly_DayOfWeek,
        Monthly_DayOfMonth,
        Weekly,
        Daily,
        Hourly,
        Multiple,
        ClientDefined,

        // The names the periodicity page uses: it pairs PeriodicityClass_Monthly with the day of the
        // week (ReportWeekMonth true) and else_PeriodicityClass with the day of the month.
        Monthly = Monthly_DayOfMonth,
        PeriodicityClass_Monthly = Monthly_DayOfWeek,
        PeriodicityClass_WeekDay = Weekly,
        PeriodicityClass_TimeOfDay = Daily,
        PeriodicityClass_Twice = Hourly,
        else_PeriodicityClass = Monthly_DayOfMonth
    }
}
