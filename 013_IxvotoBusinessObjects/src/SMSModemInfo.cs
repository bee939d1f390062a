namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// An SMS modem the router can send through.
    /// </summary>
    public class SMSModemInfo
    {
    }
}
