namespace Ixvoto.Renvora
{
    /// <summary>
    /// Renvora dictionary labels by property, valued as the DictionaryConstants label of that
    /// meaning in the module of their family (TPr* in module 1, the _1 group; TLPr* days in
    /// module 0, the _0 group).
    /// </summary>
    public enum RenvoraPropertyEnumeratedType
    {
        // Settings pages (DictionaryObjectFamilyEnumeratedType.Property)
        TPrKeyName = 196,                           // NAME_1
        TPrDescription = 480,                       // DESCRIPTION_1
        TPrSettingsSchedulerPageTitle = 508,        // SCHEDULER_1
        TPrSettingsSchedulerTasksDetails = 556,     // DETAILS_1
        TPrSettingsSchedulerTasks = 785,            // SCHEDULED_TASKS_1
        TPrSettingsPageTitle = 1039,                // SETTINGS_1
        TPrNoExistingSchedulerTasks = 1158,         // THERE_ARE_NO_ITEMS_1
        TPrSettingsInfoSchedulerRunning = 1196,     // IT_IS_NECESSARY_TO_STOP_THE_SCHEDULER_1

        // Task parameters (RenvoraObjectFamilyEnumeratedType.TTaskParameter)
        TPrSettingsSchedulerMonthly = 800,          // MONTHLY_1
        TPrSettingsSchedulerPrintTime = 800,        // MONTHLY_1: the text after the day of the month
        TPrSettingsSchedulerWeekly = 801,           // WEEKLY_1
        TPrSettingsSchedulerDaily = 802,            // DAILY_1
        TPrSettingsSchedulerHourly = 1245,          // DAILY_UP_TO_FOUR_OCCURRENCES_1
        TPrSettingsSchedulerPeriodicity = 1246,     // RECURRENCE_1
        TPrSettingsSchedulerMonthlyWD = 1247,       // MONTHLY_DAY_OF_THE_WEEK_1
        TPrSettingsSchedulerHour = 1248,            // AT_TIME_1
        TPrSettingsSchedulerDay = 1249,             // ON_DAY_1

        // Days of the week (RenvoraObjectFamilyEnumeratedType.TLogicalWeek)
        TLPrSUNDAY = 12,                            // SUNDAY_0
        TLPrMONDAY = 13,
        TLPrTUESDAY = 14,
        TLPrWEDNESDAY = 15,
        TLPrTHURSDAY = 16,
        TLPrFRIDAY = 17,
        TLPrSATURDAY = 18
    }
}
