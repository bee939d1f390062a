namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// An SMS modem the router can send through.
    /// </summary>
    public class SMSModemInfo
    {
        public SMSModemInfo()
        {
        }

        public SMSModemInfo(string port, string description, string serviceCenter, int deviceID)
        {
            Port = port;
            Description = description;
            ServiceCenter = serviceCenter;
            DeviceID = deviceID;
        }

        public int DeviceID { get; set; }

        public string Description { get; set; }

        public string Port { get; set; }

        /// <summary>
        /// Number of the SMS service centre the modem sends through.
        /// </summary>
        public string ServiceCenter { get; set; }
    }
}
