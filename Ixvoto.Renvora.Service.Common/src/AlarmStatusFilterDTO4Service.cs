using System;
using System.Collections.Generic;
namespace Ixvoto.Renvora.Service.Common
{
    /// <summary>
    /// Filter of the alarm-status query: the time span in minutes and the values the client already holds.
    /// </summary>
    [Serializable]
    public class AlarmStatusFilterDTO4Service
    {
        public int TimeSpan { get; set; }
        public Dictionary<int, CdmValue4Service> ResourcesCache { get; set; }
    }
}
