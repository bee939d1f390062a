using System;
using System.Collections.Generic;
using System.Data;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Alarm status returned by an alarm-status query.
    /// </summary>
    public class AlarmStatusDTO
    {
        public DataTable AlarmStatusData { get; set; }

        /// <summary>
        /// The resource values read, by resource id.
        /// </summary>
        public Dictionary<int, CdmValue> AlarmStatusResources { get; set; }

        /// <summary>
        /// The failure of the query; null when it succeeded.
        /// </summary>
        public Exception AlarmStatusBusinessException { get; set; }
    }
}
