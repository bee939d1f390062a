namespace Ixvoto.Renvora.Presentation.Web.UC
{
    /// <summary>
    /// Sub-tab menu for the alarm settings area. On every load each tab gets its
    /// translated label, target page and business function id, and the lock state is written into
    /// the page.
    /// </summary>
    public class SubtabMenuAlarms : SubtabMenu
    {
        public SubtabMenuAlarms()
            : base(9,
                   new string[] { "/Settings/Alarm_View.aspx",
                                  "/Settings/Alarm_Categories.aspx",
                                  "/Settings/Alarm_Actions.aspx",
                                  "/Settings/Alarm_Alarms.aspx",
                                  "/Settings/AlarmTimeframes.aspx" },
                   new int[] { 1055, 1066, 40, 57, 49 })
        {
        }
    }
}
