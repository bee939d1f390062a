namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A value read for an object of a layout page; the lower-case names are those the page's
    /// script reads.
    /// </summary>
    public class PollDTO
    {
        public int id;

        public object value;
    }
}
