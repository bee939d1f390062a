using System.Collections.Generic;

using Ixvoto.BusinessObjects;
using Ixvoto.Enums;

namespace Ixvoto.Presentation.Common
{
    /// <summary>
    /// A field-bus network (grid level one).
    /// </summary>
    public class NetworksGridNetworkDTO
    {
        private readonly IList<NetworksGridDeviceDTO> _devices = new List<NetworksGridDeviceDTO>();

        public string Id { get; set; }

        /// <summary>
        /// Id of the grid row: "n" and the network id.
        /// </summary>
        public string HierarchicalId { get { return "n" + Id; } }

        public int InterfacePort { get; set; }

        public string Address { get; set; }

        public string Protocol { get; set; }

        public string DeviceType { get; set; }

        public FieldBusCommunicationSettings ScanAdapterProfile { get; set; }

        public PhysicalNetworkStatus Status { get; set; }

        public IList<NetworksGridDeviceDTO> Devices { get { return _devices; } }
    }
}
