namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A resource (input, output, alarm...) of a device, as found on the field bus.
    /// </summary>
    public class PhysicalResource
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public PhysicalDevice Device { get; set; }

        public int DeviceCode { get; set; }

        public int ResourceIndex { get; set; }

        /// <summary>
        /// A ResourceType value.
        /// </summary>
        public int ResourceType { get; set; }

        public int ResourceCode { get; set; }

        public int MeasureUnitId { get; set; }

        public int ResolutionId { get; set; }

        public int AcqFrequency { get; set; }

        public int AlarmStateCode { get; set; }

        public bool StandByFlag { get; set; }

        public LogicalResource LogicalResource { get; set; }

        public System.Collections.Generic.IList<LogicalResource> LogicalResources { get; set; }
    }
}
