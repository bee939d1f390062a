/*
 * Holds how a network interface was configured and maps it onto archive properties. Plain values
 * are archived directly, while the interface type and the port-settings list go through proxy
 * properties. Two write-only legacy properties fold data from old archives into the current
 * fields. The constructor takes the smart-adapter flag out of the protocol flags and stores it
 * separately.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.BusinessObjects;
using Ixvoto.BusinessObjects.Settings;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.Proxies;

namespace Ixvoto.DataAcquisition.Engine
{
    /// <summary>
    /// What a network interface was configured with: its protocol, its hardware, the serial
    /// settings of each protocol and whether a smart adapter stands before the devices.
    /// </summary>
    [Serializable]
    [ArchiveType(32002)]
    public class NetworkInterfaceConfigurationArguments
    {
        #region PIDs
        private const uint MAIN_PROTOCOL_PID = 1;
        private const uint INTERFACE_TYPE_PROXY_PID = 2;
        private const uint LIST_OF_PORT_SETTINGS_PROXY_PID = 3;
        private const uint IS_THERE_A_SMART_ADAPTER_PID = 4;
        private const uint LEGACY_SERIAL_PORT_SETTINGS_PROXY_PID = 5;
        private const uint LEGACY_SMART_ADAPTER_SETTINGS_PROXY_PID = 6;
        #endregion

        /// <summary>
        /// The archive uses this constructor; it gives ListOfPortSettings a list straight away, so
        /// the legacy setter can index into it.
        /// </summary>
        public NetworkInterfaceConfigurationArguments()
        {
            ListOfPortSettings = new ListOfPortSettings();
        }

        public NetworkInterfaceConfigurationArguments(NetworkProtocol mainProtocol, InterfaceType interfaceType, ListOfPortSettings listOfPortSettings)
        {
            // The flag is split out here, for example Modbus | UseSmartAdapter gives MainProtocol
            // Modbus and IsThereASmartAdapter true.
            MainProtocol = mainProtocol & ~NetworkProtocol.UseSmartAdapter;
            IsThereASmartAdapter = (mainProtocol & NetworkProtocol.UseSmartAdapter) == NetworkProtocol.UseSmartAdapter;
            InterfaceType = interfaceType;
            // A null list becomes an empty one, so readers need not check for null.
            ListOfPortSettings = listOfPortSettings ?? new ListOfPortSettings();
        }

        #region Properties
        [ArchiveProperty(MAIN_PROTOCOL_PID)]
        public NetworkProtocol MainProtocol { get; set; }

        /// <summary>
        /// The archive holds this through InterfaceTypeProxy rather than directly.
        /// </summary>
        [XmlIgnore]
        public InterfaceType InterfaceType { get; set; }

        [XmlIgnore]
        public ListOfPortSettings ListOfPortSettings { get; set; }

        [ArchiveProperty(IS_THERE_A_SMART_ADAPTER_PID)]
        public bool IsThereASmartAdapter { get; set; }

        [XmlIgnore]
        public NetworkInterfaceHardwareType HardwareType
        {
            // Returns None when no interface type is set, so callers avoid a null dereference.
            get { return InterfaceType == null ? NetworkInterfaceHardwareType.None : InterfaceType.HardwareType; }
        }

        [ArchiveProperty(INTERFACE_TYPE_PROXY_PID)]
        public InterfaceTypeProxy InterfaceTypeProxy
        {
            get { return InterfaceTypeProxy.GetProxy(InterfaceType); }
            // A null proxy clears the interface type, which SettingsAreMissing then reports.
            set { InterfaceType = value == null ? null : value.InterfaceType; }
        }

        [ArchiveProperty(LIST_OF_PORT_SETTINGS_PROXY_PID)]
        public ListOfPortSettingsProxy ListOfPortSettingsProxy
        {
            get { return ListOfPortSettingsProxy.GetProxy(ListOfPortSettings); }
            // A null proxy yields an empty list rather than null, like both constructors.
            set { ListOfPortSettings = value == null ? new ListOfPortSettings() : value.ListOfPortSettings; }
        }

        /// <summary>
        /// Read from old archives only: the one serial setting of the main protocol.
        /// </summary>
        [ArchiveProperty(LEGACY_SERIAL_PORT_SETTINGS_PROXY_PID, true)]
        public SerialPortSettingsProxy LegacySerialPortSettingsProxy
        {
            set
            {
                if (value != null && value.SerialPortSettings != null)
                {
                    // The entry is keyed by whatever MainProtocol holds when this setter runs.
                    ListOfPortSettings[MainProtocol] = value.SerialPortSettings;
                }
            }
        }

        /// <summary>
        /// Read from old archives only: a smart adapter's settings tell that there is one.
        /// </summary>
        [ArchiveProperty(LEGACY_SMART_ADAPTER_SETTINGS_PROXY_PID, true)]
        public SmartAdapterSettingsProxy LegacySmartAdapterSettingsProxy
        {
            set
            {
                if (value != null)
                {
                    // Any non-null proxy turns the flag on. A null proxy leaves it unchanged, and
                    // this setter never clears it.
                    IsThereASmartAdapter = true;
                }
            }
        }
        #endregion
    }
}
