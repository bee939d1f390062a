using System;

namespace Ixvoto.Renvora.Service.Common
{
    /// <summary>
    /// An SMS modem found by the routing module, with its service centre.
    /// </summary>
    [Serializable]
    public class SMSModemInfo4Service : ModemInfo4Service
    {
        public string ServiceCenter { get; set; }
    }
}
