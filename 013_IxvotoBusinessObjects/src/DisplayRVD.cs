namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Display of a device shown in remote visual display (RVD) mode.
    /// </summary>
    public class DisplayRVD
    {
    }
}
