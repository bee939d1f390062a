using System;
using System.Collections.Generic;

using Ixvoto.Enums;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A field-bus network of the plant, with its devices.
    /// </summary>
    public class PhysicalNetwork
    {
        private IList<PhysicalDevice> _devices = new List<PhysicalDevice>();

        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Notes { get; set; }

        /// <summary>
        /// The kind of interface (key type) the network is reached through.
        /// </summary>
        public string DeviceType { get; set; }

        /// <summary>
        /// The serial number of the interface key.
        /// </summary>
        public int InterfacePort { get; set; }

        /// <summary>
        /// The family of the interface key, which tells the adapter type.
        /// </summary>
        public int MskNumber { get; set; }

        /// <summary>
        /// The data-acquisition manager's handle of the network; -1 when it has none.
        /// </summary>
        public int Handle { get; set; }

        /// <summary>
        /// The COM port number; 1000 plus the LAN adapter's index for a LAN adapter.
        /// </summary>
        public int COMPort { get; set; }

        public string Address { get; set; }

        public string Protocol { get; set; }

        public PhysicalNetworkPortType PortType { get; set; }

        public PhysicalNetworkStatus Status { get; set; }

        public short StandbyFlag { get; set; }

        public DateTime ValidateStartDate { get; set; }

        public DateTime LastModifiedDate { get; set; }

        /// <summary>
        /// The profile the network is scanned with.
        /// </summary>
        public AdapterProfile ScanAdapterProfile { get; set; }

        public short StartFamily { get; set; }

        public short StartAddress { get; set; }

        public short EndFamily { get; set; }

        public short EndAddress { get; set; }

        /// <summary>
        /// The first bus address scanned: StartFamily * 16 + StartAddress.
        /// </summary>
        public int CompleteStartAddress
        {
            get { return StartFamily * 16 + StartAddress; }
        }

        /// <summary>
        /// The last bus address scanned: EndFamily * 16 + EndAddress.
        /// </summary>
        public int CompleteEndAddress
        {
            get { return EndFamily * 16 + EndAddress; }
        }

        public IList<PhysicalDevice> Devices
        {
            get { return _devices; }
            set { _devices = value; }
        }

        /// <summary>
        /// Web image of the port type (img_ethernet, img_serial, ...), set by UpdateProperties.
        /// </summary>
        public string PortTypeWebImagePath { get; set; }

        /// <summary>
        /// Web image of the state (network_OK, network_NO_LINK, ...), set by UpdateProperties.
        /// </summary>
        public string StatusWebImagePath { get; set; }

        /// <summary>
        /// Dictionary label of the state, set by UpdateProperties: NO_LINK is a message (module
        /// 0), the others labels (module 1).
        /// </summary>
        public int StatusDictionaryConst { get; set; }

        /// <summary>
        /// Sets the display properties from the current state and port type.
        /// </summary>
        public void UpdateProperties()
        {
            PortTypeWebImagePath = "img_" + PortType.ToString().ToLowerInvariant();
            StatusWebImagePath = "network_" + Status;
            switch (Status)
            {
                case PhysicalNetworkStatus.NO_LINK:
                    StatusDictionaryConst = Ixvoto.Dictionary.DictionaryConstants.NOLINK_0;
                    break;
                case PhysicalNetworkStatus.DOWN:
                    StatusDictionaryConst = Ixvoto.Dictionary.DictionaryConstants.NOT_AVAILABLE_1;
                    break;
                default:
                    StatusDictionaryConst = Ixvoto.Dictionary.DictionaryConstants.AVAILABLE_1;
                    break;
            }
        }

        /// <summary>
        /// A copy of the network; with withDevices false it has no devices (a scan fills them),
        /// otherwise it shares the devices of this one.
        /// </summary>
        public object Clone(bool withDevices)
        {
            PhysicalNetwork copy = (PhysicalNetwork)MemberwiseClone();
            copy._devices = withDevices ? new List<PhysicalDevice>(_devices) : new List<PhysicalDevice>();
            return copy;
        }
    }
}
