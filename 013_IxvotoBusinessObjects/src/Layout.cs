namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A layout page with its objects.
    /// </summary>
    public class Layout
    {
    }
}
