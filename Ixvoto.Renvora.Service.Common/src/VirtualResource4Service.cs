using System;

namespace Ixvoto.Renvora.Service.Common
{
    /// <summary>
    /// The last value of a resource for the real-time pages and the layouts.
    /// </summary>
    [Serializable]
    public class VirtualResource4Service
    {
        public int ResourceId { get; set; }
        public int ResourceCode { get; set; }
        public int ResourceType { get; set; }
        public int InstrumentId { get; set; }
        public bool InstNoLink { get; set; }
        public double ResourceValue { get; set; }
        public double ResourceValue4Layout { get; set; }
        public string InstrumentName { get; set; }
        public string ResourceName { get; set; }
        public int ResourceMeasureUnit { get; set; }
        public bool ResourceStandByFlag { get; set; }
    }
}
