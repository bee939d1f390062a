using System;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A value of a resource as the collected-data manager stored it, with its time. Serializable:
    /// the service hands its last values to the real-time chart.
    /// </summary>
    [Serializable]
    public class CdmValue
    {
        public CdmValue(DateTime resourceTimestamp, int resourceId, double resourceValue)
        {
            ResourceTimestamp = resourceTimestamp;
            ResourceId = resourceId;
            ResourceValue = resourceValue;
        }

        public DateTime ResourceTimestamp { get; set; }

        public int ResourceId { get; private set; }

        public double ResourceValue { get; set; }
    }
}
