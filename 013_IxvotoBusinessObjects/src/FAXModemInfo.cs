namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A fax modem the router can send through.
    /// </summary>
    public class FAXModemInfo
    {
        public FAXModemInfo()
        {
        }

        public FAXModemInfo(string port, string description, int deviceID)
        {
            Port = port;
            Description = description;
            DeviceID = deviceID;
        }

        public int DeviceID { get; set; }

        public string Description { get; set; }

        public string Port { get; set; }
    }
}
