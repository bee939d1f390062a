using System;

namespace Ixvoto.Renvora.Service.Common
{
    /// <summary>
    /// An SMS modem found by the routing module, with its service centre.
    /// </summary>
    [Serializable]
    public class SMSModemInfo4Service
    {
        public int DeviceID { get; set; }
        public string Description { get; set; }
        public string Port { get; set; }
        public string ServiceCenter { get; set; }
    }
}
