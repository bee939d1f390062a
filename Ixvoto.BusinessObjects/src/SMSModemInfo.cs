namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// An SMS modem the router can send through.
    /// </summary>
    public class SMSModemInfo : ModemInfo
    {
        public SMSModemInfo()
        {
        }

        public SMSModemInfo(string port, string description, string serviceCenter, int deviceID)
            : base(port, description, deviceID)
        {
            ServiceCenter = serviceCenter;
        }

        /// <summary>
        /// Number of the SMS service centre the modem sends through.
        /// </summary>
        public string ServiceCenter { get; set; }
    }
}
