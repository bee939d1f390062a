/*
 * Archives a smart adapter interface: its full serial port settings and its one-byte interface
 * address, both read from and written to the wrapped SMInterface. The inherited _isInitialized
 * flag records whether the port settings were ever set. A read before any set first stores
 * defaults.
 */
using System;
using System.IO.Ports;
using Ixvoto.BusinessObjects;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Proxies
{
    /// <summary>
    /// Proxy of a smart adapter interface.
    /// </summary>
    [Serializable]
    [ArchiveType(40017)]
    public class SMInterfaceProxy : SerialWithPortsSettingsInterfaceProxy
    {
        private const uint PORT_SETTINGS_PID = 100;
        private const uint INTERFACE_ADDRESS_PID = 101;

        public SMInterfaceProxy()
            : base(new SMInterface())
        {
        }

        public SMInterfaceProxy(SMInterface smInterface)
            : base(smInterface)
        {
        }

        [ArchiveProperty(PORT_SETTINGS_PID)]
        public override FullSerialPortSettingsProxy PortSettingProxy
        {
            get
            {
                // Before any set, the getter stores 19200 baud, even parity, 8 data bits and one
                // stop bit through the setter. The setter also marks the proxy as initialized, so
                // this runs only once.
                if (!this._isInitialized)
                {
                    this.PortSettingProxy = new FullSerialPortSettingsProxy(new FullSerialPortSettings(19200, Parity.Even, 8, StopBits.One));
                }
                return new FullSerialPortSettingsProxy(((SMInterface)this.InterfaceType).PortSettings);
            }
            set
            {
                ((SMInterface)this.InterfaceType).PortSettings = value.FullSerialPortSettings;
                this._isInitialized = true;
            }
        }

        [ArchiveProperty(INTERFACE_ADDRESS_PID)]
        public byte InterfaceAddress
        {
            get { return ((SMInterface)this.InterfaceType).InterfaceAddress; }
            set { ((SMInterface)this.InterfaceType).InterfaceAddress = value; }
        }
    }
}
