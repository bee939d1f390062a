namespace Ixvoto.Renvora.Presentation.Web.UC
{
    /// <summary>
    /// Sub-tab menu for the scheduler settings area. On every load each tab gets its
    /// translated label, target page and business function id, and the lock state is written into
    /// the page.
    /// </summary>
    public class SubtabMenuScheduler : SubtabMenu
    {
        public SubtabMenuScheduler()
            : base(9,
                   new string[] { "/Settings/Scheduler_View.aspx",
                                  "/Settings/Scheduler_Tasks.aspx",
                                  "/Settings/Scheduler_Actions.aspx",
                                  "/Settings/Scheduler_Devices.aspx",
                                  "/Settings/Scheduler_Periodicity.aspx" },
                   new int[] { 1055, 1195, 40, 302, 1193 })
        {
        }
    }
}
