/*
 * Describes a LAN adapter interface. It always reports the LAN adapter hardware type and starts
 * with default UDP settings, so UDPSettings is set after construction.
 */
using System;
using System.Net;
using Ixvoto.BusinessObjects.Settings;
using Ixvoto.Constants;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A LAN adapter reached over UDP.
    /// </summary>
    [Serializable]
    public class LANAdapterInterface : InterfaceType
    {
        public LANAdapterInterface()
        {
            UDPSettings = new UDPSettings();
        }

        public UDPSettings UDPSettings { get; set; }

        public override NetworkInterfaceHardwareType HardwareType
        {
            get { return NetworkInterfaceHardwareType.LanAdapter; }
        }
    }
}
