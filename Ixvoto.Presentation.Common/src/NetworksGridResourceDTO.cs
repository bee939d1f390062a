using System;

using Ixvoto.BusinessObjects;
using Ixvoto.Enums;

namespace Ixvoto.Presentation.Common
{
    /// <summary>
    /// A resource of a device (grid level three).
    /// </summary>
    public class NetworksGridResourceDTO
    {
        public NetworksGridResourceDTO()
        {
            Enabled = true;
        }

        public string Id { get; set; }

        /// <summary>
        /// Id of the grid row: the device's row id, "r" and the resource id.
        /// </summary>
        public string HierarchicalId { get { return (Device != null ? Device.HierarchicalId : string.Empty) + "r" + Id; } }

        public NetworksGridDeviceDTO Device { get; set; }

        public string PhysicalName { get; set; }

        public string LogicalName { get; set; }

        public string CalculatedName { get; set; }

        public string PhysicalShortName { get; set; }

        public string LogicalShortName { get; set; }

        public string CalculatedShortName { get; set; }

        public int AlarmDelay { get; set; }

        public bool IsOnLine { get; set; }

        public bool Enabled { get; set; }

        public ResourceType ResourceType { get; set; }

        public string ResourceCode { get; set; }

        public InternalAlarmState AlarmState { get; set; }

        public DateTime? AlarmActiveSince { get; set; }

        /// <summary>
        /// Time since the alarm became active; empty when there is none.
        /// </summary>
        public string AlarmElapsedTime
        {
            get { return AlarmActiveSince.HasValue ? (DateTime.Now - AlarmActiveSince.Value).ToString(@"d\.hh\:mm\:ss") : string.Empty; }
        }
    }
}
