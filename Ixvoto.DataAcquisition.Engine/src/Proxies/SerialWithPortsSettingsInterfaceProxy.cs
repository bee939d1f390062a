using System;
using Ixvoto.BusinessObjects.Settings;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Proxies
{
    /// <summary>
    /// Proxy of a serial interface that carries its own port settings.
    /// </summary>
    [Serializable]
    [ArchiveType(40018)]
    public abstract class SerialWithPortsSettingsInterfaceProxy : SerialInterfaceProxy
    {
        /// <summary>
        /// True once the port settings were set through PortSettingProxy.
        /// </summary>
        protected bool _isInitialized;

        protected SerialWithPortsSettingsInterfaceProxy(InterfaceType interfaceType)
            : base(interfaceType)
        {
        }

        public abstract FullSerialPortSettingsProxy PortSettingProxy { get; set; }
    }
}
