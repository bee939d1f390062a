namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Texts of the pages' module (DictionaryCategoryEnum.Text), valued as in DictionaryConstants'
    /// _1 group and as the numbered calls of the activity-log pages show them. The four period
    /// texts are those the first activity-log step lists for the same periods.
    /// </summary>
    public enum DictionaryTextEnum
    {
        Users = DictionaryConstants.USERS_1,
        Group = DictionaryConstants.GROUP_1,
        Date = DictionaryConstants.DATE_1,
        Description = DictionaryConstants.DESCRIPTION_1,
        Action = DictionaryConstants.ACTION_1,
        FunctionalitiesActions = DictionaryConstants.OPERATION_1,
        DataLevel = DictionaryConstants.DATA_1,
        Logging = DictionaryConstants.LOGGING_1,
        Page = DictionaryConstants.STEP_1,
        Quick = DictionaryConstants.QUICK_SELECTION_1,
        NoData = DictionaryConstants.NO_AVAILABLE_DATA_1,
        HourlyData = DictionaryConstants.LAST_HOUR_1,
        HalfHourlyData = DictionaryConstants.LAST_DAY_1,
        DailyData = DictionaryConstants.LAST_WEEK_1,
        WeeklyData = DictionaryConstants.LAST_MONTH_1
    }
}
