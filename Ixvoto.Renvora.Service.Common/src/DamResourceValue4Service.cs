using System;

namespace Ixvoto.Renvora.Service.Common
{
    /// <summary>
    /// A value read from an instrument resource at once (not through the acquisition), with its time.
    /// </summary>
    [Serializable]
    public class DamResourceValue4Service
    {
        public DamResourceValue4Service(int resourceId, double resourceValue, DateTime resourceTimestamp)
        {
            ResourceId = resourceId;
            ResourceValue = resourceValue;
            ResourceTimestamp = resourceTimestamp;
        }

        public int ResourceId { get; set; }
        public double ResourceValue { get; set; }
        public DateTime ResourceTimestamp { get; set; }
    }
}
