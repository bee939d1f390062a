namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A resource with its current real-time value.
    /// </summary>
    public class VirtualResource
    {
    }
}
