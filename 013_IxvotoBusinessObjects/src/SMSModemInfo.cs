namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// An SMS modem the router can send through.
    /// </summary>
    public class SMSModemInfo
    {
        public int DeviceID { get; set; }

        public string Description { get; set; }

        public string Port { get; set; }

        /// <summary>
        /// Number of the SMS service centre the modem sends through.
        /// </summary>
        public string ServiceCenter { get; set; }
    }
}
