namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A parameter of a device, as read from its parameter table.
    /// </summary>
    public class Parameters
    {
    }
}
