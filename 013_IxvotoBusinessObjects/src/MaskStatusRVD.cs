namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// State of the mask of a device shown in remote visual display (RVD) mode.
    /// </summary>
    public class MaskStatusRVD
    {
    }
}
