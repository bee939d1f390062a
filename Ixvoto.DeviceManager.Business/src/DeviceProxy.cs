/*
 * Wraps a network-layer device for the business layer, adding the model name and description
 * looked up through the persistence FLX manager. The static Create factory is the only way to get
 * an instance, and it builds one wrapper per detected network device. The memory read/write and
 * alarm methods forward to the wrapped device and rethrow its timeout, IO and access errors as
 * this class's nested exception types. Methods that take a Modbus type translate it from the
 * persistence enum to the network enum first. Bulk operations attach a handler to the network
 * device's progress event only while they run and re-raise each report as
 * MemoryMassiveOperationProgress. Static helpers turn the option strings offered here for
 * protocol, parity and stop bits into network enums.
 */
using System;
using System.Collections.Generic;

using Input = Ixvoto.DeviceManager.Network;
using Persistence = Ixvoto.DeviceManager.Persistence;


namespace Ixvoto.DeviceManager.Business
{
    #region DeviceProxy
    public class DeviceProxy
    {
        #region MemoryMassiveOperationProgressEventArgs

        /// <summary>
        /// Immutable payload for MemoryMassiveOperationProgress, holding the percentage and address
        /// copied from the network layer's progress report; the private parameterless constructor
        /// forces callers to supply both values.
        /// </summary>
        public class MemoryMassiveOperationProgressEventArgs
        {
            private short _percentage = 0;
            private ushort _address = 0;

            private MemoryMassiveOperationProgressEventArgs()
            { }

            public MemoryMassiveOperationProgressEventArgs(short percentage, ushort addressRead)
            {
                _percentage = percentage;
                _address = addressRead;
            }

            public short Percentage
            {
                get { return _percentage; }
            }

            public ushort Address
            {
                get { return _address; }
            }
        }
        #endregion

        #region MemoryMassiveOperationProgressEventHandler
        public delegate void MemoryMassiveOperationProgressEventHandler(MemoryMassiveOperationProgressEventArgs args);

        public event MemoryMassiveOperationProgressEventHandler MemoryMassiveOperationProgress;
        /// <summary>
        /// Raises the event only when a handler is attached, so progress reports are simply dropped
        /// when nobody listens; handlers run synchronously on whatever thread the network layer
        /// reported progress from.
        /// </summary>
        private void notifyMemoryMassiveOperationProgress(short percentage, ushort address)
        {
            if (this.MemoryMassiveOperationProgress != null)
                this.MemoryMassiveOperationProgress(new MemoryMassiveOperationProgressEventArgs(percentage, address));

        }

        #endregion

        #region Constants

        public const string PORT_NAME_DEFAULT = "COM2";
        public const string PORT_NAME_DEFAULT_DIRECT_SERIAL = "COM3";
        public const string PROTOCOL_TYPE_DEFAULT = "Micronet";
        public const string PROTOCOL_TYPE_MICRONET = "Micronet";
        public const string PROTOCOL_TYPE_MODBUS = "Modbus";
        
        public const int BAUDRATE_DEFAULT = 9600;

        /// <summary>
        /// Protocol strings accepted by GetNetworkProtocolTypeFromString; any string outside this
        /// list falls back to Micronet there.
        /// </summary>
        public static readonly string[] PROTOCOL_TYPE_COLLECTION
            = new string[] {PROTOCOL_TYPE_MICRONET,PROTOCOL_TYPE_MODBUS };

        /// <summary>
        /// The slave-model list is the general list with 1200, 2400 and 4800 added in front, so
        /// both end at 115200 and share the 9600 default.
        /// </summary>
        public static readonly int[] BAUDRATE_COLLECTION
                    = new int[] { BAUDRATE_DEFAULT, 19200, 38400, 57600, 115200 };

        public static readonly int[] BAUDRATE_COLLECTION_MODEL_SLAVE
            = new int[] { 1200, 2400, 4800, BAUDRATE_DEFAULT, 19200, 38400, 57600, 115200 };

        /// <summary>
        /// Each parity string encodes both parity and stop bits and is parsed twice, once by
        /// GetNetworkParityTypeFromString and once by GetNetworkStopBitsFromString; the
        /// Modbus-direct list adds "None, 2", the only option that yields two stop bits.
        /// </summary>
        public static readonly string[] PARITY_TYPE_COLLECTION
            = new string[] {PARITY_TYPE_NONE_STOP_BITS_1, PARITY_TYPE_EVEN, PARITY_TYPE_ODD };

        public static readonly string[] PARITY_TYPE_COLLECTION_MODBUS_DIRECT
            = new string[] { PARITY_TYPE_NONE_STOP_BITS_1, PARITY_TYPE_NONE_STOP_BITS_2, PARITY_TYPE_EVEN, PARITY_TYPE_ODD };


        /// <summary>
        /// Even parity, which GetNetworkStopBitsFromString pairs with one stop bit.
        /// </summary>
        public const string PARITY_TYPE_DEFAULT = PARITY_TYPE_EVEN;

        public const string PARITY_TYPE_NONE_STOP_BITS_1 = "None, 1";
        public const string PARITY_TYPE_NONE_STOP_BITS_2 = "None, 2";
        public const string PARITY_TYPE_EVEN = "Even";
        public const string PARITY_TYPE_ODD = "Odd";


        /// <summary>
        /// Family and device address bounds per protocol: family runs 0x00 to 0x0E for both
        /// protocols, Modbus device addresses start at 0x01 instead of 0x00, and the DEFAULT group
        /// pins every bound to 0x00.
        /// </summary>
        public const byte NETWORK_ADDRESS_FAMILY_MIN_MICRONET = 0x00;
        public const byte NETWORK_ADDRESS_FAMILY_MAX_MICRONET = 0x0E;
        public const byte NETWORK_ADDRESS_FAMILY_MIN_MODBUS = 0x00;
        public const byte NETWORK_ADDRESS_FAMILY_MAX_MODBUS = 0x0E;
        public const byte NETWORK_ADDRESS_DEVICE_MIN_MICRONET = 0x00;
        public const byte NETWORK_ADDRESS_DEVICE_MAX_MICRONET = 0x0E;
        public const byte NETWORK_ADDRESS_DEVICE_MIN_MODBUS = 0x01;
        public const byte NETWORK_ADDRESS_DEVICE_MAX_MODBUS = 0x0E;
        public const byte NETWORK_ADDRESS_FAMILY_MIN_DEFAULT = 0x00;
        public const byte NETWORK_ADDRESS_FAMILY_MAX_DEFAULT = 0x00;
        public const byte NETWORK_ADDRESS_DEVICE_MIN_DEFAULT = 0x00;
        public const byte NETWORK_ADDRESS_DEVICE_MAX_DEFAULT = 0x00;
        

        #endregion


        /// <summary>
        /// Every property and I/O method dereferences this device, so it must be set; only the
        /// private three-argument constructor used by Create sets it.
        /// </summary>
        private Input.DeviceProxy _networkDevice = null;
        private string _modelName = null;
        private string _modelDescription = null;

        #region Constructors

        /// <summary>
        /// Private so that instances come only from Create and always carry a network device.
        /// </summary>
        private DeviceProxy()
        { }

        private DeviceProxy(Ixvoto.DeviceManager.Network.DeviceProxy networkDevice, string modelName, string modelDescription)
        {
            _networkDevice = networkDevice;
            _modelName = modelName;
            _modelDescription = modelDescription;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Builds one business proxy per network device, in input order, and returns an empty list
        /// for empty input. A single FLX manager rooted at applicationRoot serves every lookup in
        /// the loop.
        /// </summary>
        public static List<DeviceProxy> Create(List<Input.DeviceProxy> networkDeviceCollection, string applicationRoot, NetworkInterfaceProxy.AuthorizationLevel authorizationLevel)
        {
            Ixvoto.DeviceManager.Persistence.FLX flxManager = new Ixvoto.DeviceManager.Persistence.FLX(applicationRoot);
            List<DeviceProxy> deviceCollection = new List<DeviceProxy>();

            foreach (Input.DeviceProxy networkDevice in networkDeviceCollection)
            {
                // At Complete authorization the MOD code stays 0x0000, so the lookup ignores the
                // device's own MOD code; every other level passes networkDevice.MOD. For example,
                // a device reporting MOD 0x0012 is looked up with 0x0012 at Service level but with
                // 0x0000 at Complete.
                ushort MODCode = 0x000;

                if (authorizationLevel != NetworkInterfaceProxy.AuthorizationLevel.Complete)
                    MODCode = networkDevice.MOD;
                
                string modelName = flxManager.GetModelName(networkDevice.Family, networkDevice.Release, MODCode);
                // The description is resolved from the name just obtained, so it always matches
                // whatever name GetModelName returned for this device.
                string modelDescription = flxManager.GetModelDescriptionFromName(modelName);

                deviceCollection.Add(new DeviceProxy(networkDevice, modelName, modelDescription));  
            }

            return deviceCollection;
        }

        #endregion


        #region Exception Classes

        /// <summary>
        /// Carries the underlying IO or access exception as InnerException with an empty message,
        /// so the cause is only visible there. NetworkInterfaceProxy declares a separate type with
        /// the same name, and a catch for one does not catch the other.
        /// </summary>
        public class UnableToOpenComPortException : System.ApplicationException
        {
            public UnableToOpenComPortException(System.SystemException innerException)
                : base(string.Empty, innerException)
            { }
        }

        public class UnableToCommunicateWithDeviceException : System.ApplicationException
        {
            public UnableToCommunicateWithDeviceException(System.SystemException innerException)
                : base(string.Empty, innerException)
            { }
        }

        #endregion

        #region Memory Read / Write Methods

        /// <summary>
        /// Writes one block through the network device's combined Micronet-physical/Modbus path.
        /// The straight-byte choice travels in isStraightByteSequenceModbusP, because
        /// getModbusReadWriteTypeForNetwork folds the StraightByteSequence type into plain
        /// ModbusMicronetPhysical.
        /// </summary>
        public void MemoryWriteBlockSingle(ushort address, byte[] memoryBlockToWrite, Persistence.PMX.ModbusReadWriteType modBusReadWriteType, bool keepPortOpen, bool isStraightByteSequenceModbusP)
        {
            try
            {
                this._networkDevice.MemoryWriteBlockSingle_MicronetPhysical_ModbusAll(address, memoryBlockToWrite, getModbusReadWriteTypeForNetwork(modBusReadWriteType), keepPortOpen, isStraightByteSequenceModbusP);
            }
            catch (System.TimeoutException TimeoutException)
            {
                // A timeout becomes UnableToCommunicateWithDeviceException, and IO or access
                // errors become UnableToOpenComPortException; any other exception type reaches the
                // caller unwrapped.
                throw new UnableToCommunicateWithDeviceException(TimeoutException);
            }
            catch (System.IO.IOException ioException)
            {
                throw new UnableToOpenComPortException(ioException);
            }
            catch (System.UnauthorizedAccessException unauthorizedAccessException)
            {
                throw new UnableToOpenComPortException(unauthorizedAccessException);
            }
        }

        /// <summary>
        /// Selects the extended or the logical Micronet write from micronetWriteType. Any other
        /// value throws NotImplementedException, which none of the catch clauses handle, so it
        /// reaches the caller as is.
        /// </summary>
        public void MemoryWrite_MicronetLogicalOrExtendedSingle(ushort address, int index, byte[] memoryBlockToWrite, Persistence.PMX.MicronetReadWriteType micronetWriteType, bool keepPortOpen)
        {
            try
            {

                switch (micronetWriteType)
                {
                    case Persistence.PMX.MicronetReadWriteType.Extended:
                        this._networkDevice.MemoryWrite_MicronetExtended(address, index, memoryBlockToWrite, keepPortOpen);
                        break;
                    case Persistence.PMX.MicronetReadWriteType.Logical:
                        this._networkDevice.MemoryWrite_MicronetLogical(address, index, memoryBlockToWrite, keepPortOpen);
                        break;
                    default:
                        throw new NotImplementedException();
                }
            }
            catch (System.TimeoutException TimeoutException)
            {
                throw new UnableToCommunicateWithDeviceException(TimeoutException);
            }
            catch (System.IO.IOException ioException)
            {
                throw new UnableToOpenComPortException(ioException);
            }
            catch (System.UnauthorizedAccessException unauthorizedAccessException)
            {
                throw new UnableToOpenComPortException(unauthorizedAccessException);
            }
            
        }



        /// <summary>
        /// The SortedList keys each block by its address in ascending order. Progress is forwarded
        /// only between the subscription and the finally block, so reports raised outside this call
        /// do not reach MemoryMassiveOperationProgress.
        /// </summary>
        public void MemoryWriteBlockMultiple(SortedList<ushort, byte[]> memoryBlockCollection, Persistence.PMX.ModbusReadWriteType modBusReadWriteType, bool isStraightByteSequenceModbusP)
        {
            try
            {
                // The handler is attached inside the try so that the finally block always pairs it
                // with a removal, even when the write throws.
                this._networkDevice.MassiveOperationProgress += new Ixvoto.DeviceManager.Network.DeviceProxy.MassiveOperationProgressEventHandler(_networkDevice_MassiveOperationProgress);
                this._networkDevice.MemoryWriteBlockMultiple(memoryBlockCollection, getModbusReadWriteTypeForNetwork(modBusReadWriteType), isStraightByteSequenceModbusP);
            }
            catch (System.TimeoutException TimeoutException)
            {
                throw new UnableToCommunicateWithDeviceException(TimeoutException);
            }
            catch (System.IO.IOException ioException)
            {
                throw new UnableToOpenComPortException(ioException);
            }
            catch (System.UnauthorizedAccessException unauthorizedAccessException)
            {
                throw new UnableToOpenComPortException(unauthorizedAccessException);
            }
            finally
            {
                // Removal works with a fresh delegate because delegates compare equal by target
                // and method. Without it, each bulk call would add one more handler, and later
                // progress reports would be raised once per earlier call.
                this._networkDevice.MassiveOperationProgress -= new Ixvoto.DeviceManager.Network.DeviceProxy.MassiveOperationProgressEventHandler(_networkDevice_MassiveOperationProgress);
            }
        }

        /// <summary>
        /// Reads nByte bytes starting at address and returns the network layer's array unchanged;
        /// the array stays null only if an exception is thrown.
        /// </summary>
        public byte[] MemoryReadBlockSingle(ushort address, int nByte, Persistence.PMX.ModbusReadWriteType modbusReadWriteType, bool keepOpenPort)
        {
            byte[] blockRead = null;

            try
            {
                blockRead = this._networkDevice.MemoryReadBlockSingle(address, nByte, getModbusReadWriteTypeForNetwork(modbusReadWriteType), keepOpenPort);
            }
            catch (System.TimeoutException TimeoutException)
            {
                throw new UnableToCommunicateWithDeviceException(TimeoutException);
            }
            catch (System.IO.IOException ioException)
            {
                throw new UnableToOpenComPortException(ioException);
            }
            catch (System.UnauthorizedAccessException unauthorizedAccessException)
            {
                throw new UnableToOpenComPortException(unauthorizedAccessException);
            }

            return blockRead;
        }


        /// <summary>
        /// Reads one Micronet registry selected by area and index, dispatching on the extended or
        /// logical type in the same way as the matching write; other type values escape as
        /// NotImplementedException.
        /// </summary>
        public byte[] MemoryReadMicronetExtendedOrLogicalSingle(ushort area, int index, Persistence.PMX.MicronetReadWriteType micronetReadType, bool keepOpenPort)
        {
            byte[] registryRead = null;

            try
            {

                switch (micronetReadType)
                {
                    case Persistence.PMX.MicronetReadWriteType.Extended:
                        registryRead = this._networkDevice.MemoryReadRegistryMicronetExtended(area, index, keepOpenPort);
                        break;
                    case Persistence.PMX.MicronetReadWriteType.Logical:
                        registryRead = this._networkDevice.MemoryReadRegistryMicronetLogical(area, index, keepOpenPort);
                        break;
                    default:
                        throw new NotImplementedException();
                }

            }
            catch (System.TimeoutException TimeoutException)
            {
                throw new UnableToCommunicateWithDeviceException(TimeoutException);
            }
            catch (System.IO.IOException ioException)
            {
                throw new UnableToOpenComPortException(ioException);
            }
            catch (System.UnauthorizedAccessException unauthorizedAccessException)
            {
                throw new UnableToOpenComPortException(unauthorizedAccessException);
            }
            return registryRead;
        }

        /// <summary>
        /// Reads one block of blockSize per address in the list and forwards progress while the
        /// read runs; the returned list comes directly from the network layer.
        /// </summary>
        public List<byte[]> MemoryReadBlockMultiple(List<ushort> memoryBlockAddressCollection, int blockSize, Persistence.PMX.ModbusReadWriteType modbusReadWriteType)
        {
            List<byte[]> blockCollectionRead = null;

            try
            {
                this._networkDevice.MassiveOperationProgress += new Ixvoto.DeviceManager.Network.DeviceProxy.MassiveOperationProgressEventHandler(_networkDevice_MassiveOperationProgress);
                blockCollectionRead = this._networkDevice.MemoryReadBlockMultiple(memoryBlockAddressCollection, blockSize, getModbusReadWriteTypeForNetwork(modbusReadWriteType));
            }
            catch (System.TimeoutException TimeoutException)
            {
                throw new UnableToCommunicateWithDeviceException(TimeoutException);
            }
            catch (System.IO.IOException ioException)
            {
                throw new UnableToOpenComPortException(ioException);
            }
            catch (System.UnauthorizedAccessException unauthorizedAccessException)
            {
                throw new UnableToOpenComPortException(unauthorizedAccessException);
            }
            finally
            {
                this._networkDevice.MassiveOperationProgress -= new Ixvoto.DeviceManager.Network.DeviceProxy.MassiveOperationProgressEventHandler(_networkDevice_MassiveOperationProgress);
            }

            return blockCollectionRead;
        }

        /// <summary>
        /// The dictionary maps each block's first register to its register count. The result is
        /// keyed by ushort as the network layer returns it, with progress forwarded as in the other
        /// bulk calls.
        /// </summary>
        public Dictionary<ushort, byte[]> MemoryReadRegistryModbusStandardMultiple(Dictionary<ushort, int> memoryBlockFirstRegisterAndRegisterCountDictionary, Persistence.PMX.ModbusReadWriteType modbusReadWriteType)
        {
            Dictionary<ushort, byte[]> blockCollectionRead = null;

            try
            {
                this._networkDevice.MassiveOperationProgress += new Ixvoto.DeviceManager.Network.DeviceProxy.MassiveOperationProgressEventHandler(_networkDevice_MassiveOperationProgress);
                blockCollectionRead = this._networkDevice.MemoryReadRegistryModbusStandardMultiple(memoryBlockFirstRegisterAndRegisterCountDictionary, getModbusReadWriteTypeForNetwork(modbusReadWriteType));
            }
            catch (System.TimeoutException TimeoutException)
            {
                throw new UnableToCommunicateWithDeviceException(TimeoutException);
            }
            catch (System.IO.IOException ioException)
            {
                throw new UnableToOpenComPortException(ioException);
            }
            catch (System.UnauthorizedAccessException unauthorizedAccessException)
            {
                throw new UnableToOpenComPortException(unauthorizedAccessException);
            }
            finally
            {
                this._networkDevice.MassiveOperationProgress -= new Ixvoto.DeviceManager.Network.DeviceProxy.MassiveOperationProgressEventHandler(_networkDevice_MassiveOperationProgress);
            }

            return blockCollectionRead;
        }

        /// <summary>
        /// Copies Percentage and Address from the network layer's progress arguments into the
        /// business event, so subscribers never handle network-layer types.
        /// </summary>
        void _networkDevice_MassiveOperationProgress(Ixvoto.DeviceManager.Network.DeviceProxy.MassiveOperationProgressEventArgs args)
        {
            this.notifyMemoryMassiveOperationProgress(args.Percentage, args.Address);
        }

        /// <summary>
        /// Asks the network device to abort; whether a bulk operation actually stopped can then be
        /// checked through IsMassiveOperationAborted.
        /// </summary>
        public void StopMassiveOperation()
        {
            this._networkDevice.Abort();
        }
        #endregion


        #region Alarm Methods
        /// <summary>
        /// Takes the alarm start and count addresses from the session's current model: the Micronet
        /// addresses for a Micronet device and the Modbus addresses for any other protocol. The
        /// session model is read before the try, so an exception from that read is not wrapped.
        /// </summary>
        public List<DeviceManagerModel.Alarm> ReadAlarms()
        {
            List<DeviceManagerModel.Alarm> alarmCollection = null;

            ushort alarmAddress = 0x0000;
            ushort alarmCountAddress = 0x0000;
            if (this._networkDevice.Protocol == Input.DeviceProxy.ProtocolType.Micronet)
            {
                alarmAddress = DeviceManagerSession.Instance.CurrentModel.AlarmStartAddressMicronet;
                alarmCountAddress = DeviceManagerSession.Instance.CurrentModel.AlarmCountAddressMicronet;
            }
            else
            {
                alarmAddress = DeviceManagerSession.Instance.CurrentModel.AlarmStartAddressModbus;
                alarmCountAddress = DeviceManagerSession.Instance.CurrentModel.AlarmCountAddressModbus;
            }

            int alarmMaxNumber = DeviceManagerSession.Instance.CurrentModel.AlarmMaxNumber;


            try
            {
                this._networkDevice.MassiveOperationProgress += new Ixvoto.DeviceManager.Network.DeviceProxy.MassiveOperationProgressEventHandler(_networkDevice_MassiveOperationProgress);
                // The count address, start address and maximum number are passed together, so the
                // network layer receives both addresses and the upper limit in a single call.
                List<byte[]> alarmByteCollection = this._networkDevice.ReadAlarms(alarmCountAddress, alarmAddress, alarmMaxNumber);
                // The conversion runs inside the try, so an exception from it is still followed by
                // the handler removal in finally.
                alarmCollection = this.createAlarmsCollectionFromByteCollection(alarmByteCollection);

            }
            catch (System.TimeoutException TimeoutException)
            {
                throw new UnableToCommunicateWithDeviceException(TimeoutException);
            }
            catch (System.IO.IOException ioException)
            {
                throw new UnableToOpenComPortException(ioException);
            }
            catch (System.UnauthorizedAccessException unauthorizedAccessException)
            {
                throw new UnableToOpenComPortException(unauthorizedAccessException);
            }
            finally
            {
                this._networkDevice.MassiveOperationProgress -= new Ixvoto.DeviceManager.Network.DeviceProxy.MassiveOperationProgressEventHandler(_networkDevice_MassiveOperationProgress);
            }

            return alarmCollection;
        }

        /// <summary>
        /// Each alarm receives its zero-based position in the network result as its index, so the
        /// third byte array becomes Alarm(2, bytes). An empty input list gives an empty alarm list.
        /// </summary>
        private List<DeviceManagerModel.Alarm> createAlarmsCollectionFromByteCollection(List<byte[]> alarmByteCollection)
        {
            List<DeviceManagerModel.Alarm> alarmCollection = new List<DeviceManagerModel.Alarm>();

            for (int i = 0; i < alarmByteCollection.Count; i++)
            {
                DeviceManagerModel.Alarm alarm = new DeviceManagerModel.Alarm(i, alarmByteCollection[i]);
                alarmCollection.Add(alarm);
            }

            return alarmCollection;
        }
        #endregion



        #region Network enums converters

        /// <summary>
        /// Strings that are unknown or null match no case and keep the Micronet default.
        /// </summary>
        public static Input.DeviceProxy.ProtocolType GetNetworkProtocolTypeFromString(string protocolTypeString)
        {
            Input.DeviceProxy.ProtocolType protocolType = Input.DeviceProxy.ProtocolType.Micronet;

            switch (protocolTypeString)
            {
                case PROTOCOL_TYPE_MICRONET:
                    protocolType = Input.DeviceProxy.ProtocolType.Micronet;
                    break;
                case PROTOCOL_TYPE_MODBUS:
                    protocolType = Input.DeviceProxy.ProtocolType.Modbus;
                    break;
            }

            return protocolType;
        }

        /// <summary>
        /// "None, 1" and "None, 2" both map to parity None, because the stop-bit count is taken
        /// separately by GetNetworkStopBitsFromString; unknown strings also give None.
        /// </summary>
        public static Input.DeviceProxy.ParityType GetNetworkParityTypeFromString(string parityTypeString)
        {
            Input.DeviceProxy.ParityType parityType = Input.DeviceProxy.ParityType.None;

            switch (parityTypeString)
            {
                case PARITY_TYPE_NONE_STOP_BITS_1:
                    parityType = Input.DeviceProxy.ParityType.None;
                    break;
                case PARITY_TYPE_NONE_STOP_BITS_2:
                    parityType = Input.DeviceProxy.ParityType.None;
                    break;
                case PARITY_TYPE_EVEN:
                    parityType = Input.DeviceProxy.ParityType.Even;
                    break;
                case PARITY_TYPE_ODD:
                    parityType = Input.DeviceProxy.ParityType.Odd;
                    break;
            }

            return parityType;
        }

        /// <summary>
        /// Parses the same option string for stop bits: "None, 2" gives two and the other three
        /// listed options give one. An unrecognised string keeps onePointFive. For example, "Odd"
        /// yields parity Odd from the parity parser and one stop bit here.
        /// </summary>
        public static Input.DeviceProxy.StopBits GetNetworkStopBitsFromString(string parityTypeString)
        {
            Input.DeviceProxy.StopBits stopBits = Input.DeviceProxy.StopBits.onePointFive;

            switch (parityTypeString)
            {
                case PARITY_TYPE_NONE_STOP_BITS_1:
                    stopBits = Input.DeviceProxy.StopBits.one;
                    break;
                case PARITY_TYPE_NONE_STOP_BITS_2:
                    stopBits = Input.DeviceProxy.StopBits.two;
                    break;
                case PARITY_TYPE_EVEN:
                    stopBits = Input.DeviceProxy.StopBits.one;
                    break;
                case PARITY_TYPE_ODD:
                    stopBits = Input.DeviceProxy.StopBits.one;
                    break;
            }

            return stopBits;
        }

        /// <summary>
        /// Only the two standard Modbus variants have their own network counterpart;
        /// StraightByteSequence and any other value fall through to ModbusMicronetPhysical.
        /// </summary>
        private static Input.DeviceProxy.ModbusReadWriteType getModbusReadWriteTypeForNetwork(Persistence.PMX.ModbusReadWriteType modbusPersistenceReadWriteType)
        {
            switch (modbusPersistenceReadWriteType)
            {
                case Persistence.PMX.ModbusReadWriteType.ModbusStandard_BothEndsFE:
                    return Input.DeviceProxy.ModbusReadWriteType.ModbusStandard_BothEndsFE;
                case Persistence.PMX.ModbusReadWriteType.ModbusStandard_BothEnds80:
                    return Input.DeviceProxy.ModbusReadWriteType.ModbusStandard_BothEnds80;
                case Persistence.PMX.ModbusReadWriteType.ModbusMicronetPhysical_StraightByteSequence:
                    break;
            }

            return Input.DeviceProxy.ModbusReadWriteType.ModbusMicronetPhysical;
        }

        #endregion

        #region Properties

        public string PortName
        {
            get { return this._networkDevice.PortName; }
        }

        public int BaudRate
        {
            get { return this._networkDevice.BaudRate; }
        }

        public Ixvoto.DeviceManager.Network.DeviceProxy.ProtocolType ProtocolType
        {
            get { return this._networkDevice.Protocol; }
        }

        public Ixvoto.DeviceManager.Network.DeviceProxy.ParityType Parity
        {
            get { return this._networkDevice.Parity; }
        }

        public string Address
        {
            get { return this._networkDevice.Address; }
        }

        public string ModelName
        {
            get { return this._modelName; }
        }

        public string ModelDescription
        {
            get { return this._modelDescription; }
        }

        public ushort Family
        {
            get { return this._networkDevice.Family; }
        }

        public ushort Release
        {
            get { return this._networkDevice.Release; }
        }

        /// <summary>
        /// DeviceCode, MOD and PCH come back as the ToString text of the network values, so callers
        /// cannot compare them as numbers.
        /// </summary>
        public string DeviceCode
        {
            get { return this._networkDevice.DeviceCode.ToString(); }
        }

        public string MOD
        { 
            get { return this._networkDevice.MOD.ToString(); } 
        }

        public string PCH
        {
            get { return this._networkDevice.PCH.ToString(); }
        }

        /// <summary>
        /// True only for the Modbus protocol; every other protocol value, Micronet included, gives
        /// false.
        /// </summary>
        public bool IsModbusProtocol
        {
            get { return (this._networkDevice.Protocol == Input.DeviceProxy.ProtocolType.Modbus); }
        }

        public bool IsMassiveOperationAborted
        {
            get { return this._networkDevice.IsMassiveOperationAborted; }
        }


        public bool IsModbusDirectConnection
        {
            get { return this._networkDevice.IsModbusDirectConnection; }
        }
        #endregion
    }

    #endregion
}
