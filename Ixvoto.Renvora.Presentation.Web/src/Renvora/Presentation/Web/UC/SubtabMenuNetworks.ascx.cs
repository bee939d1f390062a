namespace Ixvoto.Presentation.Web.UC
{
    /// <summary>
    /// Sub-tab menu for the network settings area. On every load each tab gets its
    /// translated label, target page and business function id, and the lock state is written into
    /// the page.
    /// </summary>
    public class SubtabMenuNetworks : Ixvoto.Renvora.Presentation.Web.UC.SubtabMenu
    {
        public SubtabMenuNetworks()
            : base(3,
                   new string[] { "/Settings/Networks_View.aspx",
                                  "/Settings/Networks_Discover.aspx",
                                  "/Settings/Networks_FieldBus.aspx",
                                  "/Settings/Networks_Maintenance.aspx",
                                  "/Settings/Networks_Naming.aspx" },
                   new int[] { 1055, 1056, 1052, 1052, 1052 })
        {
        }
    }
}
