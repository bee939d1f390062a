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

        /// <summary>
        /// The logical resource of the resource (the first of LogicalResources), or null.
        /// </summary>
        public LogicalResource LogicalResource
        {
            get { return LogicalResources != null && LogicalResources.Count > 0 ? LogicalResources[0] : null; }
        }

        public System.Collections.Generic.IList<LogicalResource> LogicalResources { get; set; }
    }
}
