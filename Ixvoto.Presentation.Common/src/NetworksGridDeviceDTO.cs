using System.Collections.Generic;

using Ixvoto.BusinessObjects;
using Ixvoto.Enums;

namespace Ixvoto.Presentation.Common
{
    /// <summary>
    /// A device of a network (grid level two).
    /// </summary>
    public class NetworksGridDeviceDTO
    {
        private readonly IList<NetworksGridResourceDTO> _resources = new List<NetworksGridResourceDTO>();

        public NetworksGridDeviceDTO()
        {
            Enabled = true;
        }

        public string Id { get; set; }

        /// <summary>
        /// Id of the grid row: the network's row id, "d" and the device id.
        /// </summary>
        public string HierarchicalId { get { return (Network != null ? Network.HierarchicalId : string.Empty) + "d" + Id; } }

        public NetworksGridNetworkDTO Network { get; set; }

        public string NetworkAddress { get; set; }

        public string PhysicalName { get; set; }

        public string LogicalName { get; set; }

        public string CalculatedName { get; set; }

        public string PhysicalShortName { get; set; }

        public string LogicalShortName { get; set; }

        public string CalculatedShortName { get; set; }

        public bool IsOnLine { get; set; }

        public bool Enabled { get; set; }

        public bool HasActiveAlarm { get; set; }

        /// <summary>
        /// Outcome of the last command sent to the device.
        /// </summary>
        public bool CommandResult { get; set; }

        public FieldBusCommunicationSettings AdapterProfile { get; set; }

        public DeviceState DeviceState { get; set; }

        public int Family { get; set; }

        public int Poli { get; set; }

        public int ModelId { get; set; }

        public IList<NetworksGridResourceDTO> Resources { get { return _resources; } }
    }
}
