/*
 * Serializable record of one device that holds its resources and logical device by value; its
 * network is named only by NetworkCode.
 */
using System;
using System.Collections.Generic;
using Ixvoto.Enums;
namespace Ixvoto.Renvora.Service.Common
{
    /// <summary>
    /// A device of a network with its resources and its logical device; it carries no link back to its network.
    /// </summary>
    [Serializable]
    public class PhysicalDevice4Service
    {
        /// <summary>
        /// Starts empty, so Resources is non-null unless a caller assigns null.
        /// </summary>
        private List<PhysicalResource4Service> _resources = new List<PhysicalResource4Service>();

        public int Id { get; set; }
        public int DeviceCode { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string DescriptionComplete { get; set; }
        public int NetworkCode { get; set; }
        public string NetworkAddress { get; set; }
        public short MicroFamily { get; set; }
        public short PoliCode { get; set; }
        public short FwRelease { get; set; }
        public int AdapterProfile { get; set; }
        /// <summary>
        /// A short here, while the logical device keeps its stand-by state as a bool.
        /// </summary>
        public short StandbyFlag { get; set; }
        public DeviceState DeviceState { get; set; }
        public bool InstrumentUnknown { get; set; }
        /// <summary>
        /// Null until set.
        /// </summary>
        public LogicalDevice4Service LogicalDevice { get; set; }
        public List<PhysicalResource4Service> Resources { get { return _resources; } set { _resources = value; } }
    }
}
