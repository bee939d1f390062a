using Ixvoto.Renvora.Enums;

namespace Ixvoto.Renvora.Presentation.Web.Common
{
    /// <summary>
    /// The values of the historical wizard's quick intervals: the number of their PeriodType, which
    /// the page reads back from the list.
    /// </summary>
    public static class HistoricalDataSpan
    {
        public static readonly string LAST_HOUR = ((int)PeriodType.PERIOD_TYPE_LASTHOUR).ToString();
        public static readonly string LAST_DAY = ((int)PeriodType.PERIOD_TYPE_LASTDAY).ToString();
        public static readonly string LAST_WEEK = ((int)PeriodType.PERIOD_TYPE_LASTWEEK).ToString();
        public static readonly string LAST_MONTH = ((int)PeriodType.PERIOD_TYPE_LASTMONTH).ToString();
    }
}
