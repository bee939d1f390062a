using System.Collections.Generic;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Which alarms an alarm-status query asks for.
    /// </summary>
    public class AlarmStatusFilterDTO
    {
        /// <summary>
        /// How far back the query looks.
        /// </summary>
        public int TimeSpan { get; set; }

        /// <summary>
        /// Resource values the caller already holds, by resource id.
        /// </summary>
        public Dictionary<int, CdmValue> ResourcesCache { get; set; }
    }
}
