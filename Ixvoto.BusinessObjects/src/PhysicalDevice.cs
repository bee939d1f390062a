using System.Collections.Generic;

using Ixvoto.Enums;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A device found on a field-bus network.
    /// </summary>
    public class PhysicalDevice
    {
        private IList<PhysicalResource> _resources = new List<PhysicalResource>();

        public int Id { get; set; }

        public int DeviceCode { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// "port:address  model" as the device list shows it.
        /// </summary>
        public string DescriptionComplete { get; set; }

        public PhysicalNetwork Network { get; set; }

        /// <summary>
        /// Id of the network the device is on.
        /// </summary>
        public int NetworkCode { get; set; }

        /// <summary>
        /// "FF:AA": the family and the address within it, two decimal digits each.
        /// </summary>
        public string NetworkAddress { get; set; }

        /// <summary>
        /// The bus address: family * 16 + address.
        /// </summary>
        public int NetworkAddressNumber
        {
            get
            {
                string[] parts = NetworkAddress.Split(':');
                return int.Parse(parts[0]) * 16 + int.Parse(parts[1]);
            }
        }

        public short MicroFamily { get; set; }

        public short PoliCode { get; set; }

        public short FwRelease { get; set; }

        public short FirmwareRelease
        {
            get { return FwRelease; }
            set { FwRelease = value; }
        }

        /// <summary>
        /// A FieldBusCommunicationSettings value.
        /// </summary>
        public int AdapterProfile { get; set; }

        public short StandbyFlag { get; set; }

        public DeviceState DeviceState { get; set; }

        /// <summary>
        /// True when the device's model is not in the instrument dictionary.
        /// </summary>
        public bool InstrumentUnknown { get; set; }

        public InstrumentDictionary InstrDictionary { get; set; }

        public LogicalDevice LogicalDevice { get; set; }

        public IList<PhysicalResource> Resources
        {
            get { return _resources; }
            set { _resources = value; }
        }
    }
}
