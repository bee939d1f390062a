namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// State of the mask of a device shown in remote visual display (RVD) mode; the lower-case
    /// name is the one the page's script reads.
    /// </summary>
    public class MaskStatusRVD
    {
        public DisplayRVD display;
    }
}
