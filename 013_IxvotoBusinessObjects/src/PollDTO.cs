namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A value read for an object of a layout page.
    /// </summary>
    public class PollDTO
    {
    }
}
