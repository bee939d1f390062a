namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A fax modem the router can send through.
    /// </summary>
    public class FAXModemInfo : ModemInfo
    {
        public FAXModemInfo()
        {
        }

        public FAXModemInfo(string port, string description, int deviceID)
            : base(port, description, deviceID)
        {
        }
    }
}
