namespace Ixvoto.Renvora.Enums
{
    /// <summary>
    /// The period a profile or a log filter covers. The quick periods are numbered as the quick
    /// selection lists them (last hour first), so a list index casts straight to its period; a
    /// custom period takes its dates from the profile.
    /// </summary>
    public enum PeriodType
    {
        PERIOD_TYPE_LASTHOUR = 0,
        PERIOD_TYPE_LASTDAY = 1,
        PERIOD_TYPE_LASTWEEK = 2,
        PERIOD_TYPE_LASTMONTH = 3,
        PERIOD_TYPE_CUST = 4,

        LastHour = PERIOD_TYPE_LASTHOUR,
        LastDay = PERIOD_TYPE_LASTDAY,
        LastWeek = PERIOD_TYPE_LASTWEEK,
        LastMonth = PERIOD_TYPE_LASTMONTH,

        // The names the activity log's quick list gives the same four entries.
        Day = PERIOD_TYPE_LASTHOUR,
        Week = PERIOD_TYPE_LASTDAY,
        Month = PERIOD_TYPE_LASTWEEK,
        Year = PERIOD_TYPE_LASTMONTH
    }
}
