using System;
using System.Collections.Generic;
using System.Net;
using Ixvoto.BusinessObjects;
using Ixvoto.BusinessObjects.Settings;
using Ixvoto.Common;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.FieldBusManagement;

namespace Ixvoto.DataAcquisition.Engine
{
    /// <summary>
    /// A field bus the engine drives: the bus itself (UDP to a LAN adapter, Modbus TCP, or TCP to a
    /// remote engine), the queue of accesses on it, the requests working on its devices, and its
    /// detected and registered devices.
    /// </summary>
    [Serializable]
    [ArchiveType(32000)]
    public partial class NetworkInterface : NetworkInterfaceCore, IDaNetworkInterface, IDisposable
    {
        private const uint IS_EXPORTABLE_PID = 100;
        private const int REQUESTS_STEP_MSEC = 5;

        private FieldBus _bus;
        private FieldBusManager _busManager;
        private WatchdoggedThread _requestsThread;
        private readonly FieldAccessModifierCollection _modifiers = new FieldAccessModifierCollection();

        /// <summary>
        /// Progress of the running scan; the detection requests move it on.
        /// </summary>
        internal ScanProgress _scanProgress = new ScanProgress(0, 0);

        /// <summary>
        /// For the archive: a network interface read back is rebuilt by ReconstructConnection.
        /// </summary>
        public NetworkInterface()
        {
            DetectedDeviceCollection = new DeviceCollection();
        }

        public NetworkInterface(uint id, string networkDescription, NetworkProtocol protocol, InterfaceType interfaceType, ListOfPortSettings list,
            bool isExportable, FieldbusPolicy timingPolicy, DataAcquisitionModule dam)
            : this()
        {
            Id = id;
            Description = networkDescription;
            IsExportable = isExportable;
            GlobalTimingPolicy = timingPolicy;
            Dam = dam;
            NetworkInterfaceConfigurationArguments = new NetworkInterfaceConfigurationArguments(protocol, interfaceType, list);
            IsItOK = Connect();
        }

        #region Properties
        [ArchiveProperty(IS_EXPORTABLE_PID)]
        public bool IsExportable { get; set; }

        internal DataAcquisitionModule Dam { get; set; }

        /// <summary>
        /// True when the bus could be set up.
        /// </summary>
        internal bool IsItOK { get; private set; }

        public NetworkInterfaceStatus NetworkInterfaceStatus { get; internal set; }

        public FieldbusPolicy GlobalTimingPolicy
        {
            get { return new FieldbusPolicy((int)GlobalTimeout, (int)GlobalPollingRate, (int)GlobalRetryCount, (int)GlobalNoLinkLimit); }
            set
            {
                GlobalTimeout = (uint)Math.Max(0, value.Timeout);
                GlobalPollingRate = (uint)Math.Max(0, value.InterpollingTime);
                GlobalRetryCount = (uint)Math.Max(0, value.Retries);
                GlobalNoLinkLimit = (uint)Math.Max(0, value.NoLinkLimit);
            }
        }

        /// <summary>
        /// Whether the bus or the devices set the pace.
        /// </summary>
        internal TimingPolicy TimingPolicy
        {
            get { return _bus == null ? TimingPolicy.None : _bus.TimingBehavior; }
        }

        /// <summary>
        /// The protocols devices are looked for with.
        /// </summary>
        internal NetworkProtocol ScanProtocols
        {
            get { return NetworkInterfaceConfigurationArguments.MainProtocol & NetworkProtocol.MicronetAndModbus; }
        }

        internal ScanProgress ScanProgress
        {
            get { return _scanProgress; }
            set { _scanProgress = value; }
        }

        public InterfaceSettings InterfaceSettings
        {
            get
            {
                InterfaceSettings settings = new InterfaceSettings();
                settings.NetworkProtocol = NetworkInterfaceConfigurationArguments.MainProtocol;
                if (NetworkInterfaceConfigurationArguments.IsThereASmartAdapter)
                {
                    settings.NetworkProtocol |= NetworkProtocol.UseSmartAdapter;
                }
                if (IsExportable)
                {
                    settings.NetworkProtocol |= NetworkProtocol.AllowRemoteDevices;
                }
                settings.InterfaceType = NetworkInterfaceConfigurationArguments.InterfaceType;
                settings.ListOfSerialSettings = NetworkInterfaceConfigurationArguments.ListOfPortSettings;
                return settings;
            }
        }
        #endregion

        #region Bus
        /// <summary>
        /// Sets up the bus of the interface's hardware and starts the threads working on it.
        /// </summary>
        private bool Connect()
        {
            NetworkInterfaceStatus = NetworkInterfaceStatus.Initialized;
            _modifiers.Link(NetworkInterfaceConfigurationArguments);
            _bus = CreateBus(NetworkInterfaceConfigurationArguments.InterfaceType);
            if (_bus == null)
            {
                return false;
            }
            NetworkInterfaceStatus |= NetworkInterfaceStatus.FieldBusInitialized;
            _busManager = new FieldBusManager();
            _busManager.FieldBus = _bus;
            _busManager.PollingTimeCap = GlobalPollingRate;
            _busManager.Start();
            _requestsThread = new WatchdoggedThread(ProcessRequests, "Requests of network interface " + Id);
            _requestsThread.SetIsBackground(true);
            _requestsThread.Start();
            return true;
        }

        /// <summary>
        /// Null when the hardware has no bus here or the bus can't be set up.
        /// </summary>
        private static FieldBus CreateBus(InterfaceType interfaceType)
        {
            LANAdapterInterface lanAdapter = interfaceType as LANAdapterInterface;
            if (lanAdapter != null)
            {
                UDPBus udpBus = new UDPBus();
                UDPSettings udp = lanAdapter.UDPSettings;
                return udpBus.SetupUDPBus(new IPAddress(udp.IpAddressBytes), udp.RenvoraPort, udp.TransparentPort) ? udpBus : null;
            }
            ModbusTcpIpInterface modbusTcp = interfaceType as ModbusTcpIpInterface;
            if (modbusTcp != null)
            {
                ModbusTCPBus modbusBus = new ModbusTCPBus();
                // A device that is not there yet is not an error: the bus connects on the first send.
                modbusBus.SetupConnection(modbusTcp.EndPoint);
                return modbusBus;
            }
            VirtualLANAdapterInterface remoteEngine = interfaceType as VirtualLANAdapterInterface;
            if (remoteEngine != null)
            {
                TCPBus tcpBus = new TCPBus();
                return tcpBus.SetupConnection(remoteEngine.EndPoint) ? tcpBus : null;
            }
            EngineLog.AddMessage(EngineLogClass.ConfigurationError, "No field bus for hardware " + (interfaceType == null ? "none" : interfaceType.HardwareType.ToString()));
            return null;
        }

        /// <summary>
        /// True when an interface read from the archive lacks what it needs to connect.
        /// </summary>
        internal bool SettingsAreMissing()
        {
            return NetworkInterfaceConfigurationArguments == null || NetworkInterfaceConfigurationArguments.InterfaceType == null;
        }

        /// <summary>
        /// Connects an interface read from the archive and tells when it is done.
        /// </summary>
        internal void ReconstructConnection()
        {
            IsItOK = !SettingsAreMissing() && Connect();
            if (ReconstructionComplete != null)
            {
                ReconstructionComplete(this, new EventArgs<NetworkInterfaceStatus>(NetworkInterfaceStatus));
            }
        }

        internal event EventHandler<EventArgs<NetworkInterfaceStatus>> ReconstructionComplete;

        public void Dispose()
        {
            StopScan();
            StopAutoAcquisition();
            if (_requestsThread != null)
            {
                _requestsThread.Abort();
            }
            if (_busManager != null)
            {
                _busManager.Destroy();
            }
            else if (_bus != null)
            {
                _bus.Dispose();
            }
        }
        #endregion
    }
}
