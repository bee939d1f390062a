namespace Ixvoto.Renvora.Enums
{
    /// <summary>
    /// Which historical data a profile's table shows (the IdxTableData column).
    /// </summary>
    public enum HistoricalDataType
    {
        HourlyData = 0,
        HalfHourlyData = 1,
        DailyData = 2,
        WeeklyData = 3
    }
}
