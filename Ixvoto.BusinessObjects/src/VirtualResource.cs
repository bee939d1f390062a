namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A resource with its current real-time value.
    /// </summary>
    public class VirtualResource
    {
        public int ResourceId { get; set; }

        public int ResourceCode { get; set; }

        /// <summary>
        /// A ResourceType value.
        /// </summary>
        public int ResourceType { get; set; }

        public int InstrumentId { get; set; }

        /// <summary>
        /// True when the device of the resource does not answer.
        /// </summary>
        public bool InstNoLink { get; set; }

        public double ResourceValue { get; set; }

        /// <summary>
        /// The value as the layout pages show it.
        /// </summary>
        public double ResourceValue4Layout { get; set; }

        public string InstrumentName { get; set; }

        public string ResourceName { get; set; }

        /// <summary>
        /// The measure unit id (WebHelper.GetDescResourceUnit gives its text).
        /// </summary>
        public int ResourceMeasureUnit { get; set; }

        public bool ResourceStandByFlag { get; set; }
    }
}
