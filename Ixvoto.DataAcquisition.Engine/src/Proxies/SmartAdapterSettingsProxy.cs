using System;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Proxies
{
    /// <summary>
    /// Settings of a smart adapter in front of the devices: the protocol it speaks to them and
    /// its serial settings.
    /// </summary>
    [Serializable]
    [ArchiveType(40008)]
    public class SmartAdapterSettingsProxy
    {
        private const uint NETWORK_PROTOCOL_PID = 1;
        private const uint SERIAL_PORT_SETTINGS_PROXY_PID = 2;

        public SmartAdapterSettingsProxy()
        {
        }

        [ArchiveProperty(NETWORK_PROTOCOL_PID)]
        public NetworkProtocol NetworkProtocol { get; set; }

        [ArchiveProperty(SERIAL_PORT_SETTINGS_PROXY_PID)]
        public SerialPortSettingsProxy SerialPortSettingsProxy { get; set; }
    }
}
