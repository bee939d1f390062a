using System;

namespace Ixvoto.Renvora.Service.Common
{
    /// <summary>
    /// A value of a resource as the collected-data manager stored it, with its time.
    /// </summary>
    [Serializable]
    public class CdmValue4Service
    {
        public CdmValue4Service(DateTime resourceTimestamp, int resourceId, double resourceValue)
        {
            ResourceTimestamp = resourceTimestamp;
            ResourceId = resourceId;
            ResourceValue = resourceValue;
        }

        public DateTime ResourceTimestamp { get; set; }
        public int ResourceId { get; set; }
        public double ResourceValue { get; set; }
    }
}
