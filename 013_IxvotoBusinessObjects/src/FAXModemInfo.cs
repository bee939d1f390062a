namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A fax modem the router can send through.
    /// </summary>
    public class FAXModemInfo
    {
    }
}
