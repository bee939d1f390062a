/*
 * Holds the process-wide state of the device manager: serial port and network scan settings, the
 * selected device, model and multi-function key, culture codes, authorization level, device mode
 * and current operation, all reached through one shared instance. Setting ApplicationRoot builds a
 * CFG object and copies its values into the fields; after that, most setters write their new value
 * back into that CFG. Open detects the network interface on the configured port and remembers it,
 * Validate later detects it again and compares, and Scan queries the bus and turns the result into
 * DeviceProxy objects. Many setters raise an event so listeners can re-read the changed property,
 * and network progress is relayed only while Scan runs.
 */
using System;
using System.IO;
using Ixvoto.DeviceManager.Network;
using Ixvoto.DeviceManager.Persistence;
using System.Collections.Generic;

namespace Ixvoto.DeviceManager.Business
{
	public class DeviceManagerSession
	{
        /// <summary>
        /// Most handlers carry no arguments, so subscribers read the changed value back from the
        /// matching property. Only the culture code and progress handlers pass data.
        /// </summary>
        public delegate void CultureCodeChangedEventHandler(CultureCodeChangedEventArgs args);
        public delegate void UserDataFileChangedEventHandler();
        public delegate void AuthorizationChangedEventHandler();
        public delegate void DeviceChangedEventHandler();
        public delegate void CurrentModelChangedEventHandler();
        public delegate void ProgressNotificationEventHandler(ProgressNotificationEventArgs args);
        public delegate void CurrentOperationChangedEventHandler();
        public delegate void CurrentDeviceModeChangedEventHandler();

        public event CultureCodeChangedEventHandler ApplicationCultureCodeChanged;
        public event UserDataFileChangedEventHandler UserDataFileChanged;
        public event AuthorizationChangedEventHandler AuthorizationChanged;
        public event DeviceChangedEventHandler DeviceChanged;
        public event CurrentModelChangedEventHandler CurrentModelChanged;
        public event ProgressNotificationEventHandler ProgressNotification;
        public event CurrentOperationChangedEventHandler CurrentOperationChanged;
        /// <summary>
        /// Reuses the progress delegate but is kept apart from ProgressNotification, so listeners
        /// can tell bus scan progress from general progress sent through NotifyProgress.
        /// </summary>
        public event ProgressNotificationEventHandler NetworkScanProgress;
        public event CurrentDeviceModeChangedEventHandler CurrentDeviceModeChanged;

        /// <summary>
        /// Each notify helper checks for null first, because an event with no subscribers is null
        /// and invoking it would throw NullReferenceException.
        /// </summary>
        private void notifyApplicationCultureCodeChanged(String cultureCode)
        {
            if (ApplicationCultureCodeChanged != null)
            {
                ApplicationCultureCodeChanged(new CultureCodeChangedEventArgs(cultureCode));
            }
        }


        private void notifyUserDataFileChanged()
        {
            if (UserDataFileChanged != null)
            {
                UserDataFileChanged();
            }
        }

        private void notifyAuthorizationChanged()
        {
            if (AuthorizationChanged != null)
            {
                AuthorizationChanged();
            }
        }

        private void notifyDeviceChanged()
        {
            if (DeviceChanged != null)
            {
                DeviceChanged();
            }
        }

        private void notifyCurrentModelChanged()
        {
            if (CurrentModelChanged != null)
            {
                CurrentModelChanged();
            }
        }

        private void notifyProgress(int percentage, String message)
        {
            if (ProgressNotification != null)
            {
                ProgressNotification(new ProgressNotificationEventArgs(percentage, message));
            }
        }

        private void notifyCurrentOperationChanged()
        {
            if (CurrentOperationChanged != null)
            {
                CurrentOperationChanged();
            }
        }

        /// <summary>
        /// The network layer reports the percentage as a short. It is widened to int so the shared
        /// ProgressNotificationEventArgs type can carry it.
        /// </summary>
        private void notifyNetworkScanProgress(short percentage, String message)
        {
            if (NetworkScanProgress != null)
            {
                NetworkScanProgress(new ProgressNotificationEventArgs((int)percentage, message));
            }
        }

        private void notifyCurrentDeviceModeChanged()
        {
            if (CurrentDeviceModeChanged != null)
            {
                CurrentDeviceModeChanged();
            }
        }

        /// <summary>
        /// The private constructor means Instance is the only way to obtain a session.
        /// </summary>
        private DeviceManagerSession() { }

        /*
         * DeviceManagerSession singleton.
         */
        private static DeviceManagerSession _instance = new DeviceManagerSession();
        /// <summary>
        /// The instance is created by the static field initializer, so every caller shares the same
        /// fields and event subscriptions.
        /// </summary>
        public static DeviceManagerSession Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Held in CurrentOperation, which starts at Idle. Each assignment raises
        /// CurrentOperationChanged, even when the value does not change.
        /// </summary>
        public enum Operation
        {
            Idle,
            NetworkScan,
            ParameterRead,
            ParameterWrite,
            ResourceLog,
            ResourceRead,
            TestRead,
            TestWrite,
            AlarmDownload,
            ApplicationUpload,
            ApplicationUpgrade,
            ApplicationValidation,
            MapUpload,
            MapDownload,
            ModelCreate,
            WaitingReceivingData,
            ReadDMIE1,
            ReadDMIE2,
            ReadMFKM1,
            ReadMFKM2,
            WriteDMIE1,
            WriteDMIE2,
            WriteMFKM1,
            WriteMFKM2,
            Unknown
        }


        /// <summary>
        /// Validate has a rule for the first four modes. Unknown, the starting mode, matches no
        /// case, so validation returns false.
        /// </summary>
        public enum DeviceMode
        {
            VirtualDevice,
            PhysicalDevice,
            MultiFunctionKey,
            MasterDevice,
            Unknown
        }

        /// <summary>
        /// Thrown by Close while the save-before-close flag is set.
        /// </summary>
        public class SaveUserDataBeforeCloseException : System.ApplicationException
        {
            public SaveUserDataBeforeCloseException() { }
        }

        public class CultureCodeChangedEventArgs : EventArgs
        {
            /// <summary>
            /// The private parameterless constructor forces callers to supply a culture code.
            /// </summary>
            CultureCodeChangedEventArgs() { }

            public CultureCodeChangedEventArgs(String cultureCode)
            {
                _cultureCode = cultureCode;
            }

            String _cultureCode = null;
            public String CultureCode
            {
                get { return _cultureCode; }
            }
        }

        public class ProgressNotificationEventArgs : EventArgs
        {
            ProgressNotificationEventArgs() { }

            public ProgressNotificationEventArgs(int percentage, String message)
            {
                _percentage = percentage;
                _message = message;
            }

            int _percentage = 0;
            public int Percentage
            {
                get { return _percentage; }
            }

            String _message = null;
            public String Message
            {
                get { return _message; }
            }
        }

        /// <summary>
        /// Built-in defaults. They apply only until ApplicationRoot triggers loadConfiguration,
        /// which replaces them with configured values.
        /// </summary>
        String _portName = "COM2";
        String _portNameDirectSerial = "COM3";
        /// <summary>
        /// Scan passes the whole array to Retrieve, so every listed baud rate is part of the scan.
        /// The default holds a single rate.
        /// </summary>
        int[] _networkBaudrateCollection = {9600};
        int _modelBaudrate = 19200;
        String _protocolType = "Micronet";
        String _parityType = "Even";
        /// <summary>
        /// The family and device address bounds start at zero. loadConfiguration fills them with
        /// Convert.ToByte, which throws OverflowException for values above 255.
        /// </summary>
        byte _networkAddressDeviceMin = 0;
        byte _networkAddressDeviceMax = 0;
        byte _networkAddressFamilyMin = 0;
        byte _networkAddressFamilyMax = 0;

        List<DeviceProxy> _deviceProxyCollection = null;

        DeviceProxy _currentDevice = null;
        MultiFunctionKeyProxy _currentMultiFunctionKey = null;
        NetworkInterfaceProxy.AuthorizationLevel _currentAuthorizationLevel = NetworkInterfaceProxy.AuthorizationLevel.Unknown;
        String _applicationCultureCode = null;
        DeviceManagerModel _currentModel = null;
        String _modelDefaultCultureCode = null;
        String _currentModelCultureCode = null;
        /// <summary>
        /// Null until Open runs. Validate returns false while this is null.
        /// </summary>
        NetworkInterfaceProxy.NetworkInterfaceInformation? _currentNetworkInterfaceInformation = null;
        DeviceMode _currentDeviceMode = DeviceMode.Unknown;
        String _applicationRoot = null;
        String _userDataFile = null;
        Operation _operation = Operation.Idle;
        CFG _cfg = null;
        Boolean _saveUserDataBeforeClose = false;          // Flag to ask to save user data before closing workspace.
        /// <summary>
        /// Upper limit exposed through DeviceBlockSizeMax. It stays 8 unless the configuration
        /// supplies another value.
        /// </summary>
        ushort _deviceBlockSizeMax = 8;
        ResourceLogHelper.LogTimestampFormat _logTimestampFormat = ResourceLogHelper.LogTimestampFormat.Unknown;

        //Model's language support
        Dictionary<string, string> _languageMap = new Dictionary<string, string>();
        //Selected ISO code to upload a device
        String _defaultLanguageSelected = null;

        String _tableNameParamP0435_v3 = null;
        String _tableNameParamP0435_v4 = null;

        /// <summary>
        /// Kept in bytes. loadConfiguration multiplies the configured figure by 1024, so a
        /// configured "64" becomes 65536, and the default equals one such unit.
        /// </summary>
        int _hexSizeLimit = 1024;
        bool _ignoreRevInModbus = false;

        /// <summary>
        /// These four keep their defaults until configuration is loaded. They are read-only from
        /// outside.
        /// </summary>
        int _graphXAxisSeconds = 0;
        string _datFileModels = "";
        int _modbusStandardMaxRegistryRead = 0;
        int _modbusStandardMaxRegistryWrite = 0;

        /*
         * Open port.
         */
		public NetworkInterfaceProxy.NetworkInterfaceInformation? Open()
		{
            // Detection runs only when the port name is among the serial ports the system reports;
            // otherwise the result is null. Either way the result is stored, so a failed Open
            // clears any interface remembered earlier. Unlike Validate, exceptions thrown by
            // Detect are not caught here.
            NetworkInterfaceProxy.NetworkInterfaceInformation? infoNew;

            if (isPortNameValid())
            {
			    infoNew = NetworkInterfaceProxy.Detect(_portName);
            }
            else
            {
                infoNew = null;
            }

            _currentNetworkInterfaceInformation = infoNew;
			return infoNew;
		}

		/// <summary>
		/// Runs only in PhysicalDevice mode with a known authorization level. In any other state it
		/// returns without touching the device collection, which keeps its previous contents.
		/// </summary>
		public void Scan(bool isModbusDirectConnection)
		{
			if (_currentDeviceMode == DeviceMode.PhysicalDevice && _currentAuthorizationLevel != NetworkInterfaceProxy.AuthorizationLevel.Unknown)
			{
                String portname;
                // A direct Modbus connection uses the second port name and applies parity and stop
                // bits before retrieval. Both settings are derived from the same parity string.
                if (isModbusDirectConnection)
                {
                    portname = _portNameDirectSerial;
                    Network.NetworkInterfaceProxy.Instance.ApplyPortSettingsForModbusDirectConnection(DeviceProxy.GetNetworkParityTypeFromString(_parityType), DeviceProxy.GetNetworkStopBitsFromString(_parityType));
                }
                else
                {
                    portname = _portName;
                    // The regular path applies default port settings and switches on power to the
                    // secondary port before scanning.
                    Network.NetworkInterfaceProxy.Instance.ApplyDefaultRenvoraPortSettings();
                    NetworkInterfaceProxy.SecondaryPortPowerSwitch(_portName, true);
                }

                // The handler is attached to the static progress event only for the duration of
                // Retrieve. Removing it with a new delegate instance works because delegate
                // equality compares target and method.
                Network.NetworkInterfaceProxy.NetworkScanProgress += new Network.NetworkInterfaceProxy.MassiveOperationProgressEventHandler(NetworkInterfaceProxy_NetworkScanProgress);
				List<Network.DeviceProxy> deviceFoundCollection = Network.NetworkInterfaceProxy.Instance.Retrieve(portname,
                                                                                                        _networkBaudrateCollection,
                                                                                                        DeviceProxy.GetNetworkParityTypeFromString(_parityType),
                                                                                                        DeviceProxy.GetNetworkProtocolTypeFromString(_protocolType),
                                                                                                        DeviceProxy.GetNetworkStopBitsFromString(_parityType),
																										_networkAddressFamilyMin,
																										_networkAddressFamilyMax,
																										_networkAddressDeviceMin,
                                                                                                        _networkAddressDeviceMax,
                                                                                                        isModbusDirectConnection);

                Network.NetworkInterfaceProxy.NetworkScanProgress -= new Network.NetworkInterfaceProxy.MassiveOperationProgressEventHandler(NetworkInterfaceProxy_NetworkScanProgress);
				// The found devices are wrapped with the application root and the current
				// authorization level, and the result replaces the previous collection.
				_deviceProxyCollection = DeviceProxy.Create(deviceFoundCollection, _applicationRoot, _currentAuthorizationLevel);
			}
		}

		/*
         * Close the session. If data file has been modified, raise exception.
         */
		public void Close()
        {
            // Only the flag is checked. It can be changed solely through the
            // SaveUserDataBeforeClose setter, so it must be cleared there before Close returns
            // normally.
            if (_saveUserDataBeforeClose)
            {
                throw new SaveUserDataBeforeCloseException();
            }
        }


        /*
         * Validate that selected network interface is the same as the current one.
         */
        public bool Validate()
        {
            // Detect is called again on the current port name. Its exceptions are swallowed and
            // treated like a missing interface, so Validate reports false instead of throwing.
            bool bRet = false;

            if (_currentNetworkInterfaceInformation != null)
            {
                NetworkInterfaceProxy.NetworkInterfaceInformation? infoNew;

                try
                {
                    infoNew = NetworkInterfaceProxy.Detect(_portName);
                }
                catch
                {
                    infoNew = null;
                }

                // On a nullable struct, Equals compares the wrapped values, so an interface
                // detected again with identical information counts as the same.
                bool sameInterface = infoNew != null && infoNew.Equals(_currentNetworkInterfaceInformation);
                bool hasMultiFunctionKey = _currentMultiFunctionKey != null;
                bool hasDevice = _currentDevice != null;

                // Every mode requires the same interface. The MultiFunctionKey and PhysicalDevice
                // modes also require that a key or device has been selected.
                switch (_currentDeviceMode)
                {
                    case DeviceMode.VirtualDevice: bRet = sameInterface; break;
                    case DeviceMode.MultiFunctionKey: bRet = sameInterface && hasMultiFunctionKey; break;
                    case DeviceMode.PhysicalDevice: bRet = sameInterface && hasDevice; break;
                    case DeviceMode.MasterDevice: bRet = sameInterface; break;
                }
            }

            return bRet;
        }


        /// <summary>
        /// Public entry point that lets other components raise ProgressNotification through the
        /// shared session.
        /// </summary>
        public void NotifyProgress(int percentage, String message)
        {
            notifyProgress(percentage, message);
        }

        /// <summary>
        /// Uses String.Equals(string), which is ordinal and case-sensitive, so "com2" does not
        /// match a reported "COM2".
        /// </summary>
        private bool isPortNameValid()
        {
            bool bRet = false;
            foreach (String name in SerialPortCollection)
            {
                if (_portName.Equals(name))
                {
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Replaces the CFG instance and overwrites every configuration-backed field. The Convert
        /// calls throw on malformed or out-of-range values. In that case, fields assigned before
        /// the failing line already hold new values.
        /// </summary>
        private void loadConfiguration()
        {
            _cfg = new CFG(_applicationRoot);

            _portName = _cfg.PortName;
            _portNameDirectSerial = _cfg.PortNameDirectSerial;
            _applicationCultureCode = _cfg.ApplicationCultureCode;
            _modelDefaultCultureCode = _cfg.ModelDefaultCultureCode;
            _protocolType = _cfg.ProtocolType;
            _parityType = _cfg.ParityType;
            _networkAddressFamilyMin = Convert.ToByte(_cfg.NetworkAddressFamilyMin);
            _networkAddressFamilyMax = Convert.ToByte(_cfg.NetworkAddressFamilyMax);
            _networkAddressDeviceMin = Convert.ToByte(_cfg.NetworkAddressDeviceMin);
            _networkAddressDeviceMax = Convert.ToByte(_cfg.NetworkAddressDeviceMax);
            _deviceBlockSizeMax = Convert.ToUInt16(_cfg.DeviceBlockSizeMax);

            // Only an exact "Absolute" selects absolute timestamps. Any other text, including
            // null, falls back to Relative.
            if (ResourceLogHelper.LogTimestampFormat.Absolute.ToString().Equals(_cfg.LogTimestampFormat))
            {
                _logTimestampFormat = ResourceLogHelper.LogTimestampFormat.Absolute;
            }
            else
            {
                _logTimestampFormat = ResourceLogHelper.LogTimestampFormat.Relative;
            }

            _languageMap = _cfg.LanguageMap;
            _defaultLanguageSelected = _cfg.DefaultLanguageSelected;

            _tableNameParamP0435_v3 = _cfg.TableNameParamP0435_v3;
            _tableNameParamP0435_v4 = _cfg.TableNameParamP0435_v4;
            _hexSizeLimit = Convert.ToInt32(_cfg.HexSizeLimit) * 1024;
            _ignoreRevInModbus = _cfg.IgnoreRevInModbus;

            _graphXAxisSeconds = _cfg.GraphXAxisSeconds;
            _datFileModels = _cfg.DatFileModels;

            // These go through the property setters, which write the values back into the newly
            // created CFG. A list such as "9600;19200" is parsed and then stored again in the same
            // form.
            BaudrateNetworkCollection = getCollectionFromBaudrateString(_cfg.BaudRatesNetwork);
            BaudrateModel = Convert.ToInt32(_cfg.BaudRateModel);

            _modbusStandardMaxRegistryRead = _cfg.ModbusStandardMaxRegistryRead;
            _modbusStandardMaxRegistryWrite = _cfg.ModbusStandardMaxRegistryWrite;
        }

        /// <summary>
        /// Joins the rates with ';' and no trailing separator: {9600, 19200} gives "9600;19200",
        /// and an empty array gives "".
        /// </summary>
        private String getStringFromBaudRatesCollection(int[] baudRateCollection)
        {
            String retVal = "";

            for (int i = 0; i < baudRateCollection.Length; i++)
            {
                retVal = retVal + baudRateCollection[i];

                if (!(i == (baudRateCollection.Length - 1)))
                {
                    retVal = retVal + ";";
                }
            }

            return retVal;
        }

        /// <summary>
        /// Inverse of getStringFromBaudRatesCollection. Every piece must be numeric, so an empty
        /// string or a trailing ';' yields an empty piece and Convert.ToInt32 throws
        /// FormatException.
        /// </summary>
        private int[] getCollectionFromBaudrateString(String baudRates)
        {
            string[] baudratesString;
            int[] collection;

            baudratesString = baudRates.Split(";".ToCharArray());

            collection = new int[baudratesString.Length];

            for (int i = 0; i < baudratesString.Length; i++)
            {
                collection[i] = Convert.ToInt32(baudratesString[i]);
            }
            return collection;
        }

        #region Event catchers

        /// <summary>
        /// Builds the message as baud rate and bus address joined by '-', for example "9600-5", and
        /// forwards the percentage unchanged.
        /// </summary>
        private void NetworkInterfaceProxy_NetworkScanProgress(Network.NetworkInterfaceProxy.MassiveOperationProgressEventArgs args)
        {
            short percentage = args.Percentage;
            String message = args.Baudrate.ToString() + "-" + args.Address.ToString();
            notifyNetworkScanProgress(percentage, message);
        }

        #endregion

        #region Properties

        public List<DeviceProxy> DeviceProxyCollection
		{
			get { return _deviceProxyCollection; }
		}

		/// <summary>
		/// Returns a new array filled from the network layer's port list, so callers can modify the
		/// result without changing that list.
		/// </summary>
		public String[] SerialPortCollection
		{
            get
            {
                String[] ports = Network.DeviceProxy.SerialPortCollection;
                String[] arrNew = new String[ports.Length];

                for (int i = 0; i < Network.DeviceProxy.SerialPortCollection.Length; i++)
                {
                    arrNew[i] = ports[i];
                }

                return arrNew;
            }
		}

		/// <summary>
		/// DeviceChanged is raised on every assignment, even when the same device is assigned
		/// again.
		/// </summary>
		public DeviceProxy CurrentDevice
		{
			get { return _currentDevice; }
			set
			{
				_currentDevice = value;
                notifyDeviceChanged();
			}
		}

        /// <summary>
        /// Unlike CurrentDevice, assigning a key raises no event. Validate reads it in
        /// MultiFunctionKey mode.
        /// </summary>
        public MultiFunctionKeyProxy CurrentMultiFunctionKey
        {
            get { return _currentMultiFunctionKey; }
            set { _currentMultiFunctionKey = value; }
        }

		/// <summary>
		/// The setter dereferences _cfg without a null check, so ApplicationRoot must be set first.
		/// The same holds for the other setters below that lack the check.
		/// </summary>
		public String PortName
		{
			get { return _portName; }
			set
			{
				_portName = value;
				_cfg.PortName = _portName;
			}
		}

        public String PortNameDirectSerial
        {
            get { return _portNameDirectSerial; }
            set
            {
                _portNameDirectSerial = value;
                _cfg.PortNameDirectSerial = _portNameDirectSerial;
            }
        }

		/// <summary>
		/// Because of the null check, the rates can be assigned before configuration exists; they
		/// are written back as a ';'-joined string only once _cfg is present.
		/// </summary>
		public int[] BaudrateNetworkCollection
		{
			get { return _networkBaudrateCollection; }
			set
			{
				_networkBaudrateCollection = value;
				if (_cfg != null)
                {
                    _cfg.BaudRatesNetwork = getStringFromBaudRatesCollection(_networkBaudrateCollection);
                }
			}
		}

		/// <summary>
		/// The stored value is already an int, so the conversion in the getter returns it
		/// unchanged.
		/// </summary>
		public int BaudrateModel
		{
			get { return Convert.ToInt32(_modelBaudrate); }
			set
			{
				_modelBaudrate = value;
				if (_cfg != null)
                {
                    _cfg.BaudRateModel = _modelBaudrate.ToString();
                }
			}
		}

        /// <summary>
        /// AuthorizationChanged is raised only when the level actually changes. Scan does nothing
        /// while the level is Unknown.
        /// </summary>
        public NetworkInterfaceProxy.AuthorizationLevel CurrentAuthorizationLevel
		{
			get { return _currentAuthorizationLevel; }
			set
			{
				if (_currentAuthorizationLevel != value)
				{
					_currentAuthorizationLevel = value;
                    notifyAuthorizationChanged();
				}
			}
		}

		public NetworkInterfaceProxy.NetworkInterfaceInformation? CurrentNetworkInterfaceInformation
		{
			get { return _currentNetworkInterfaceInformation; }
		}

		/// <summary>
		/// Listeners are notified before the value is written to _cfg, so a handler that throws
		/// stops it from being persisted.
		/// </summary>
		public String ApplicationCultureCode
		{
			get { return _applicationCultureCode; }
			set
			{
				_applicationCultureCode = value;
				notifyApplicationCultureCodeChanged(_applicationCultureCode);
				_cfg.ApplicationCultureCode = _applicationCultureCode;
			}
		}

        /// <summary>
        /// Stored only in the session: it is neither persisted nor announced by an event.
        /// </summary>
        public String CurrentModelCultureCode
		{
			get { return _currentModelCultureCode; }
			set
			{
				_currentModelCultureCode = value;
			}
		}

		public String ModelDefaultCultureCode
		{
			get { return _modelDefaultCultureCode; }
			set
			{
				_modelDefaultCultureCode = value;
				_cfg.ModelDefaultCultureCode = _modelDefaultCultureCode;
			}
		}

		public byte NetworkAddressDeviceMin
		{
			get { return _networkAddressDeviceMin; }
			set
			{
				_networkAddressDeviceMin = value;
				_cfg.NetworkAddressDeviceMin = _networkAddressDeviceMin.ToString();
			}
		}

		public byte NetworkAddressDeviceMax
		{
			get { return _networkAddressDeviceMax; }
			set
			{
				_networkAddressDeviceMax = value;
				_cfg.NetworkAddressDeviceMax = _networkAddressDeviceMax.ToString();
			}
		}

		public byte NetworkAddressFamilyMin
		{
			get { return _networkAddressFamilyMin; }
			set
			{
				_networkAddressFamilyMin = value;
				_cfg.NetworkAddressFamilyMin = _networkAddressFamilyMin.ToString();
			}
		}

		public byte NetworkAddressFamilyMax
		{
			get { return _networkAddressFamilyMax; }
			set
			{
				_networkAddressFamilyMax = value;
				_cfg.NetworkAddressFamilyMax = _networkAddressFamilyMax.ToString();
			}
		}

		public DeviceManagerModel CurrentModel
		{
			get { return _currentModel; }
			set
			{
				_currentModel = value;
				notifyCurrentModelChanged();
			}
		}

        /// <summary>
        /// Setting the root immediately reloads the whole configuration, which overwrites any
        /// configuration-backed value set earlier through the other setters.
        /// </summary>
        public String ApplicationRoot
        {
            get { return _applicationRoot; }
            set
            {
                _applicationRoot = value;
                loadConfiguration();
            }
        }

		/// <summary>
		/// Assigning the file raises UserDataFileChanged, even when the same path is assigned
		/// again.
		/// </summary>
		public String UserDataFile
		{
			get { return _userDataFile; }
			set
			{
				_userDataFile = value;
				notifyUserDataFileChanged();
			}
		}

        public Operation CurrentOperation
        {
            get { return _operation; }
            set
            {
                _operation = value;
                notifyCurrentOperationChanged();
            }
        }

        public String CurrentProtocol
        {
            get { return _protocolType; }
            set
            {
                _protocolType = value;
                _cfg.ProtocolType = _protocolType;
            }
        }

        /// <summary>
        /// Scan also derives the stop bits from this string, not only the parity.
        /// </summary>
        public String ParityType
        {
            get { return _parityType; }
            set
            {
                _parityType = value;
                if (_cfg != null)
                {
                    _cfg.ParityType = _parityType;
                }
            }
        }

        /// <summary>
        /// Written back in the enum's name form, so "Absolute" is read as Absolute again on the
        /// next load and any other name is read as Relative.
        /// </summary>
        public ResourceLogHelper.LogTimestampFormat LogTimestampFormat
        {
            get { return _logTimestampFormat; }
            set
            {
                _logTimestampFormat = value;
                if (_cfg != null)
                {
                    _cfg.LogTimestampFormat = _logTimestampFormat.ToString();
                }
            }
        }

        /// <summary>
        /// CurrentDeviceModeChanged is raised only on a real change. The mode decides both whether
        /// Scan runs and which rule Validate applies.
        /// </summary>
        public DeviceMode CurrentDeviceMode
        {
            get { return _currentDeviceMode; }
            set
            {
                if (value != _currentDeviceMode)
                {
                    _currentDeviceMode = value;
                    notifyCurrentDeviceModeChanged();
                }
            }
        }

        /// <summary>
        /// Write-only. Its only reader is Close, which throws while the value is true.
        /// </summary>
        public Boolean SaveUserDataBeforeClose
        {
            set { _saveUserDataBeforeClose = value; }
        }

        public ushort DeviceBlockSizeMax
        {
            get { return _deviceBlockSizeMax; }
        }

        public Dictionary<string, string> ModelLanguageMap
        {
            get { return _languageMap; }
        }

        /// <summary>
        /// Returns a new list of the map's keys in dictionary enumeration order, so changing the
        /// list leaves the map untouched.
        /// </summary>
        public List<string> ModelLanguageMapList
        {
            get
            {
                List<string> list = new List<string>();
                foreach (string key in _languageMap.Keys)
                {
                    list.Add(key);
                }
                return list;
            }
        }

        /// <summary>
        /// Substring test on the selected-language string, not a dictionary lookup. With a
        /// selection of "en;fr", the key "fr" gives true. The call throws if no selection was
        /// loaded, since _defaultLanguageSelected starts null.
        /// </summary>
        public bool ModelLanguageMapSelectedContainsKey(String key)
        {
            bool result = false;
            result = _defaultLanguageSelected.Contains(key)?true:false;
            return result;
        }

        public string TableNameParamP0435_v3
        {
            get { return _tableNameParamP0435_v3; }
        }

        public string TableNameParamP0435_v4
        {
            get { return _tableNameParamP0435_v4; }
        }

        /// <summary>
        /// Value in bytes, already multiplied by 1024 during configuration loading.
        /// </summary>
        public int HexSizeLimit
        {
            get { return _hexSizeLimit; }
        }

        public bool IgnoreRevInModbus
        {
            get { return _ignoreRevInModbus; }
        }

        public int GraphXAxisSeconds
        {
            get { return _graphXAxisSeconds; }
        }

        public string DatFileModels
        {
            get { return _datFileModels; }
        }

        public int ModbusStandardMaxRegistryRead
        {
            get { return _modbusStandardMaxRegistryRead; }
        }

        public int ModbusStandardMaxRegistryWrite
        {
            get { return _modbusStandardMaxRegistryWrite; }
        }

        #endregion Properties
    }
}
