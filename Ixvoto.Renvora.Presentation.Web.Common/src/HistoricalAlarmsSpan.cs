using System.Collections.Generic;

namespace Ixvoto.Renvora.Presentation.Web.Common
{
    /// <summary>
    /// The intervals, in minutes, the alarm status page lists (-1 for all alarms); a saved choice
    /// outside them is not used.
    /// </summary>
    public static class HistoricalAlarmsSpan
    {
        public static readonly IList<string> DOMAIN = new List<string>(new string[] {
            "60", "120", "180", "240", "300", "360", "720", "1440", "2880", "-1" }).AsReadOnly();
    }
}
