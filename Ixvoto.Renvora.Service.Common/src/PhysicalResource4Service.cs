using System;
using System.Collections.Generic;

namespace Ixvoto.Renvora.Service.Common
{
    /// <summary>
    /// A resource of a device (input, state or alarm) with its logical resources; it carries no
    /// link back to its device.
    /// </summary>
    [Serializable]
    public class PhysicalResource4Service
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int DeviceCode { get; set; }
        public int ResourceIndex { get; set; }
        public int ResourceType { get; set; }
        public int ResourceCode { get; set; }
        public int MeasureUnitId { get; set; }
        public int ResolutionId { get; set; }
        public int AcqFrequency { get; set; }
        public int AlarmStateCode { get; set; }
        public bool StandByFlag { get; set; }
        public List<LogicalResource4Service> LogicalResources { get; set; }
    }
}
