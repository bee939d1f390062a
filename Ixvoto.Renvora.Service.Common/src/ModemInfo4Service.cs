using System;

namespace Ixvoto.Renvora.Service.Common
{
    /// <summary>
    /// A modem found by the routing module.
    /// </summary>
    [Serializable]
    public class ModemInfo4Service
    {
        public int DeviceID { get; set; }
        public string Description { get; set; }
        public string Port { get; set; }
    }
}
