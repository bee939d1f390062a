using System;

namespace Ixvoto.Renvora.Service.Common
{
    /// <summary>
    /// A fax modem found by the routing module.
    /// </summary>
    [Serializable]
    public class FAXModemInfo4Service : ModemInfo4Service
    {
    }
}
