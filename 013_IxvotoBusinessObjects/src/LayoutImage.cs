namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// An image used by the layout pages.
    /// </summary>
    public class LayoutImage
    {
    }
}
