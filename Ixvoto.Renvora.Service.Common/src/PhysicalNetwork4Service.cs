/*
 * Serializable record of one network and its devices, with no methods; PhysicalNetworkConverter
 * fills it and rebuilds the business network from it.
 */
using System;
using System.Collections.Generic;
using Ixvoto.Enums;
namespace Ixvoto.Renvora.Service.Common
{
    /// <summary>
    /// A field-bus network with its devices, as it travels between the service and its clients. The scan adapter profile travels as its three values.
    /// </summary>
    [Serializable]
    public class PhysicalNetwork4Service
    {
        /// <summary>
        /// Starts empty, so Devices is non-null unless a caller assigns null.
        /// </summary>
        private List<PhysicalDevice4Service> _devices = new List<PhysicalDevice4Service>();

        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Notes { get; set; }
        public string DeviceType { get; set; }
        /// <summary>
        /// An int here, while NetworkDTO4Service carries the interface port as text.
        /// </summary>
        public int InterfacePort { get; set; }
        public int MskNumber { get; set; }
        public int Handle { get; set; }
        public int COMPort { get; set; }
        public string Address { get; set; }
        public string Protocol { get; set; }
        public PhysicalNetworkPortType PortType { get; set; }
        public PhysicalNetworkStatus Status { get; set; }
        public short StandbyFlag { get; set; }
        /// <summary>
        /// Dates left unset stay at DateTime.MinValue.
        /// </summary>
        public DateTime ValidateStartDate { get; set; }
        public DateTime LastModifiedDate { get; set; }
        public int ScanAdapterProfileId { get; set; }
        public int ScanAdapterProfileRetry { get; set; }
        /// <summary>
        /// Null when the business network had no scan adapter profile; PhysicalNetworkConverter
        /// then rebuilds none, and Id and Retry stay 0.
        /// </summary>
        public string ScanAdapterProfileFactors { get; set; }
        /// <summary>
        /// Start and end of the scan range, each given as a family and an address.
        /// </summary>
        public short StartFamily { get; set; }
        public short StartAddress { get; set; }
        public short EndFamily { get; set; }
        public short EndAddress { get; set; }
        public List<PhysicalDevice4Service> Devices { get { return _devices; } set { _devices = value; } }
    }
}
