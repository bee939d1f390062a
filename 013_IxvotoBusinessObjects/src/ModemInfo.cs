namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A modem the router can dial through.
    /// </summary>
    public class ModemInfo
    {
    }
}
