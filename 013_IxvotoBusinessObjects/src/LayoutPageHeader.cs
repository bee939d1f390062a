namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Heading data of a layout page: what the layout list shows.
    /// </summary>
    public class LayoutPageHeader
    {
    }
}
