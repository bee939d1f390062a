using System;
using System.Collections.Generic;
using System.Data;
namespace Ixvoto.Renvora.Service.Common
{
    /// <summary>
    /// Answer of the alarm-status query: the alarm rows, the last values of the resources, and the error met, if any.
    /// </summary>
    [Serializable]
    public class AlarmStatusDTO4Service
    {
        public DataTable AlarmStatusData { get; set; }
        public Dictionary<int, CdmValue4Service> AlarmStatusResources { get; set; }
        public Exception AlarmStatusBusinessException { get; set; }
    }
}
