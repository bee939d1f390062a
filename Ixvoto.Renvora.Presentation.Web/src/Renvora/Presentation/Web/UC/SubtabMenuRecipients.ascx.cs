namespace Ixvoto.Renvora.Presentation.Web.UC
{
    /// <summary>
    /// Sub-tab menu for the recipient settings area. On every load each tab gets its
    /// translated label, target page and business function id, and the lock state is written into
    /// the page.
    /// </summary>
    public class SubtabMenuRecipients : SubtabMenu
    {
        public SubtabMenuRecipients()
            : base(9,
                   new string[] { "/Settings/Recipients_View.aspx",
                                  "/Settings/Recipients_Receivers.aspx",
                                  "/Settings/Recipients_Routes.aspx",
                                  "/Settings/Recipients_Availability.aspx",
                                  "/Settings/Recipients_AlarmActions.aspx" },
                   new int[] { 1055, 49, 24, 1190, 40 })
        {
        }
    }
}
