/*
 * Holds the serial settings and identity of one device and turns memory read and write requests
 * into packets sent through the static Port.Instance. Each public single operation clears the
 * abort flag, opens the port by name, calls a private read or write routine and then closes the
 * port, passing keepPortOpen through. The private routines build a protocol payload with
 * MicronetHelper or ModbusHelper. Unless the connection is Modbus direct, they wrap that payload
 * in passthrough and interface headers with a CRC, send it and check the response type. The
 * multi-block methods and ReadAlarms call the single-block operations in a loop with the port kept
 * open, raise MassiveOperationProgress before each block, and stop once Abort has set the shared
 * flag.
 */
using System.IO.Ports;
namespace Ixvoto.DeviceManager.Network
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Text;


    /// <summary>
    /// Class that rappresents a Device
    /// one instance per device (eg. no PF Link)
    /// </summary>
    public class DeviceProxy
    {
        /// <summary>
        /// Used only by MOD: 1023 keeps the low ten bits of the device code, so a code of 3077 (3 ×
        /// 1024 + 5) gives a MOD of 5.
        /// </summary>
        private const int DEVICE_CODE_MOD_MASK = 1023;
        /// <summary>
        /// Size of the block read at the alarm-count address. For Modbus, bytes 0–1 hold the first
        /// alarm index and bytes 2–3 hold the count. For ProtocolType.Micronet, only byte 0 (index)
        /// and byte 1 (count) are used.
        /// </summary>
        private const int ALARM_COUNT_BYTE_LENGTH = 4;
        /// <summary>
        /// Bytes in one alarm record, and also the address step ReadAlarms moves back by between
        /// records. A Modbus alarm read fetches twice this many bytes and keeps one byte of each
        /// pair.
        /// </summary>
        public const int ALARM_RECORD_BYTE_LENGTH = 7;
        public const int BLOCK_SIZE_MAX = 8;

        /// <summary>
        /// Eventdelegate for Massive operation progress
        /// </summary>
        /// <param name="args">
        /// Argument of Event Args represent:
        /// <br> - Baudrate of the serial line;
        /// <br> - Percentage of progress;
        /// <br> - Memory address being processed;
        /// </param>
        public delegate void MassiveOperationProgressEventHandler(MassiveOperationProgressEventArgs args);

        /// <summary>
        /// Used for distinguish 
        /// </summary>
        public enum DeviceManagerMode
        {
            Master,
            Slave
        }
        /// <summary>
        /// Event for Massive time comsuming operations
        /// </summary>
        public event MassiveOperationProgressEventHandler MassiveOperationProgress;
        /// <summary>
        /// Immutable progress payload: the three values are fixed by the public constructor and
        /// exposed only through getters.
        /// </summary>
        public class MassiveOperationProgressEventArgs : EventArgs
        {
            private int _baudrate = 0;
            private short _percentage = 0;
            private ushort _address = 0;

            /// <summary>
            /// Hidden so that every instance is built with a baudrate, a percentage and an address.
            /// </summary>
            private MassiveOperationProgressEventArgs() { }

            public MassiveOperationProgressEventArgs(int baudrate, short percentage, ushort address)
            {
                _baudrate = baudrate;
                _percentage = percentage;
                _address = address;
            }

            #region Properties
            public int Baudrate
            {
                get { return _baudrate; }
            }

            public short Percentage
            {
                get { return _percentage; }
            }

            public ushort Address
            {
                get { return _address; }
            }

            #endregion
        }

        private string _address = null;
        private string _portName = null;
        private int _baudrate = 0;
        private ParityType _parity = ParityType.Even;
        private StopBits _stopBits = StopBits.Unknow;
        private ushort _family = 0;
        private ushort _release = 0;
        private ushort _deviceCode = 0;
        private ushort _pch = 0;
        private ProtocolType _protocolType = ProtocolType.Micronet;
        private bool _isModbusDirectConnection = false;
        private bool _massiveOperationAborted = false;

        /// <summary>
        /// ParityType
        /// </summary>
        public enum ParityType
        {
            /// <summary>
            /// None
            /// </summary>
            None,
            /// <summary>
            /// Even
            /// </summary>
            Even,
            /// <summary>
            /// Odd
            /// </summary>
            Odd,
            /// <summary>
            /// _STX_Odd_And_Even
            /// </summary>
            STXOddAndEven
        }

        /// <summary>
        /// Inside DeviceProxy this nested enum hides the System.IO.Ports.StopBits imported above,
        /// so StopBits in the constructor and in the field means this type. The lowercase members
        /// are aliases with the same values: one equals One, two equals Two, and onePointFive
        /// equals Unknow.
        /// </summary>
        public enum StopBits
        {
            One,
            Two,
            Unknow,
            one = One,
            two = Two,
            onePointFive = Unknow
        }

        /// <summary>
        /// ModbusReadWriteType
        /// </summary>
        public enum ModbusReadWriteType
        {
            /// <summary>
            /// TypeP
            /// </summary>
            TypeP,
            /// <summary>
            /// TypeW
            /// </summary>
            TypeW,
            /// <summary>
            /// TypeUndefined
            /// </summary>
            TypeUndefined,
            /// <summary>
            /// These are aliases, not new values: ModbusStandard_BothEndsFE and
            /// ModbusMicronetPhysical both equal TypeP, and ModbusStandard_BothEnds80 equals TypeW.
            /// A receiver of the value cannot tell an alias from its base member.
            /// </summary>
            ModbusStandard_BothEndsFE = TypeP,
            ModbusStandard_BothEnds80 = TypeW,
            ModbusMicronetPhysical = TypeP
        }

        /// <summary>
        /// ProtocolType
        /// </summary>
        public enum ProtocolType
        {
            /// <summary>
            /// Micronet
            /// </summary>
            Micronet,
            /// <summary>
            /// _Modbus_
            /// </summary>
            Modbus,
        }

        /// <summary>
        /// Hidden so that a proxy always carries the full port, protocol and identity settings.
        /// </summary>
        private DeviceProxy() { }
        /// <summary>
        /// Construct the object, you must use the constructor available
        /// when Device is detected, before live Device object has been
        /// created using the corresponding licence
        /// </summary>
        public DeviceProxy(string portName, int baudrate, ParityType parityType, ProtocolType protocolType, StopBits stopBits, string address, ushort family,
                        ushort release, ushort deviceCode, ushort pch, bool isModbusDirectConnection)
        {
            // Only stores the values. Nothing is opened or validated here; the port is opened by
            // name at the start of each public operation.
            _portName = portName;
            _baudrate = baudrate;
            _parity = parityType;
            _stopBits = stopBits;
            _address = address;
            _protocolType = protocolType;
            _family = family;
            _release = release;
            _deviceCode = deviceCode;
            _pch = pch;
            _isModbusDirectConnection = isModbusDirectConnection;
        }

        /// <summary>
        /// Read the content of a determinated memory Device area
        /// Used in ONLINE
        /// </summary>
        /// <param name="address"> address of first memory position</param>
        /// <param name="blockLength">number of byte to read</param>
        /// <param name="modbusReadType">modbus TypeP or TypeW</param>
        /// <returns>byte array rapresents the memory content of the device</returns>
        public byte[] MemoryReadBlockSingle(ushort address, int blockLength, ModbusReadWriteType modbusReadType, bool keepPortOpen)
        {
            // Clears the flag at the start so an Abort from an earlier operation doesn't carry
            // into this one or leave IsMassiveOperationAborted true.
            _massiveOperationAborted = false;
            // Every proxy goes through the same static Port.Instance, selecting the port by
            // _portName.
            Port.Instance.Open(_portName);

            // Gives the data bytes of the response. A Nack answer makes the private routine throw
            // ApplicationException instead.
            byte[] readByteCollection = readDevice_MicronetPhisycal_ModbusAll(address, blockLength, modbusReadType);
            // keepPortOpen is forwarded to Close. The multi-block loops pass true for every block
            // and end with the parameterless Close in their finally block.
            Port.Instance.Close(keepPortOpen);
            return readByteCollection;
        }

        /// <summary>
        /// Read the content of a determinated memory Device area
        /// </summary>
        /// <param name="area">Identifier of areas in device rapresenting by actual standard MPII</param>
        /// <param name="index">record index in the corresponding area list (use enum MicronetHelper)</param>
        /// <returns>byte array rapresents the memory content of the device</returns>
        public byte[] MemoryReadRegistryMicronetExtended(ushort area, int index, bool keepPortOpen)
        {
            _massiveOperationAborted = false;
            Port.Instance.Open(_portName);

            // Can be null: readDevice_MicronetExtended returns null on a Nack instead of throwing.
            byte[] readByteCollection = readDevice_MicronetExtended(area, index);

            Port.Instance.Close(keepPortOpen);

            return readByteCollection;
        }

        /// <summary>
        /// Read the content of a determinated memory Device area
        /// </summary>
        /// <param name="area">Identifier of areas in device rapresenting by DeviceManager standard (use enum MicronetHelper)</param>
        /// <param name="index">record index in the corresponding area list (use enum MicronetHelper)</param>
        /// <returns>byte array rapresents the memory content of the device</returns>
        public byte[] MemoryReadRegistryMicronetLogical(ushort area, int index, bool keepPortOpen)
        {
            _massiveOperationAborted = false;
            Port.Instance.Open(_portName);

            // Can be null: readDevice_MicronetLogical returns null on a Nack instead of throwing.
            byte[] readByteCollection = readDevice_MicronetLogical(area, index);

            Port.Instance.Close(keepPortOpen);

            return readByteCollection;
        }

        /// <summary>
        /// Read a more then one memory blocks in device
        /// </summary>
        public List<byte[]> MemoryReadBlockMultiple(List<ushort> memoryBlockAddressCollection, int blockSize, ModbusReadWriteType modbusReadType)
        {
            _massiveOperationAborted = false;
            // Blocks are added in the order of the address list, so result index i matches address
            // i until an abort stops the loop early.
            List<byte[]> resultCollection = new List<byte[]>();
            try
            {
                Port.Instance.Open(_portName);
                foreach (ushort address in memoryBlockAddressCollection)
                {
                    // notifico l'avanzamento
                    short percentage = (short)((double)resultCollection.Count * 100 / (double)memoryBlockAddressCollection.Count);
                    // The percentage counts only blocks already read, so four addresses report 0,
                    // 25, 50 and 75. A value of 100 is never reported from inside the loop.
                    notifyMassiveOperationProgress(_baudrate, percentage, address);
                    //
                    if (_massiveOperationAborted) break;
                    // Passes true so each block leaves the port open for the next. The abort flag
                    // is checked right after the progress event, so a handler can call Abort
                    // before this read. It is checked again after the block, and the blocks read
                    // so far are returned.
                    byte[] block = MemoryReadBlockSingle(address, blockSize, modbusReadType, true);
                    resultCollection.Add(block);
                    // Se è stato richiesto l'abort interrompo l'operazione
                    if (_massiveOperationAborted) break;
                }
            }
            finally
            {
                // Runs even when a block throws, so the port is closed. The exception still
                // reaches the caller and the partial list is not returned.
                Port.Instance.Close();
            }
            // An empty address list opens and closes the port, sends nothing and returns an empty
            // list.
            return resultCollection;
        }

        /// <summary>
        /// Read a more then one memory blocks in device
        /// </summary>
        public Dictionary<ushort, byte[]> MemoryReadRegistryModbusStandardMultiple(Dictionary<ushort, int> memoryBlockFirstRegisterAndRegisterCountDictionary, ModbusReadWriteType modbusReadType)
        {
            _massiveOperationAborted = false;
            Dictionary<ushort, byte[]> resultDictionary = new Dictionary<ushort, byte[]>();
            try
            {
                Port.Instance.Open(_portName);
                foreach (KeyValuePair<ushort, int> memoryBlockFirstRegisterAndRegisterCount in memoryBlockFirstRegisterAndRegisterCountDictionary)
                {
                    // notifico l'avanzamento
                    short percentage = (short)((double)resultDictionary.Count * 100 / (double)memoryBlockFirstRegisterAndRegisterCountDictionary.Count);
                    // Progress counts entries already read. Blocks are read in the dictionary's
                    // enumeration order and reported by their first register.
                    notifyMassiveOperationProgress(_baudrate, percentage, memoryBlockFirstRegisterAndRegisterCount.Key);
                    //
                    ushort firstRegister = memoryBlockFirstRegisterAndRegisterCount.Key;
                    // Each register is 2 bytes, so 5 registers become 10 bytes. The byte count
                    // later goes into the request as a single byte, so it must stay within 0–255
                    // (at most 127 registers).
                    int nByteToRead = memoryBlockFirstRegisterAndRegisterCount.Value * 2;   // 1 register = 2 bytes 
                    if (_massiveOperationAborted) break;
                    byte[] block = MemoryReadBlockSingle(firstRegister, nByteToRead, modbusReadType, true);
                    // Keyed by first register; keys cannot collide because they come from the
                    // source dictionary.
                    resultDictionary.Add(memoryBlockFirstRegisterAndRegisterCount.Key, block);
                    // Se è stato richiesto l'abort interrompo l'operazione
                    if (_massiveOperationAborted) break;
                }
            }
            finally
            {
                // Closes the port on normal exit, on abort and on exception alike.
                Port.Instance.Close();
            }
            return resultDictionary;
        }

        /// <summary>
        /// Read the content of a determinated memory Device area
        /// Used in ONLINE
        /// </summary>
        private byte[] readDevice_MicronetPhisycal_ModbusAll(ushort memoryAddress, int nByteToRead, ModbusReadWriteType modbusReadType)
        {
            // BitConverter.GetBytes follows host byte order. On a little-endian host, 0x1234 gives
            // {0x34, 0x12}, so memoryAddressLsb receives 0x12 and memoryAddressMsb receives 0x34.
            byte[] addressByteArray = BitConverter.GetBytes(memoryAddress);
            byte memoryAddressLsb = addressByteArray[1];
            byte memoryAddressMsb = addressByteArray[0];
            byte[] payloadByteArray = null;
            switch (_protocolType)
            {
                case ProtocolType.Micronet:
                    // The length is cast to byte, so callers keep nByteToRead within 0–255.
                    payloadByteArray = Packet.MicronetHelper.CreatePacketRDF(_address, memoryAddressLsb, memoryAddressMsb, (byte)nByteToRead);
                    break;
                case ProtocolType.Modbus:
                    // 30/09/2016
                    // Aggiunta la distinzione dell'intepretazione LSB <-> MSB in base al modbusReadType
                    payloadByteArray = Packet.ModbusHelper.CreatePacketRDF_TypeP_TypeW(_address, memoryAddressLsb, memoryAddressMsb, (byte)nByteToRead, modbusReadType);
                    break;
            }

            Packet packet = new Packet(Packet.ProtocolType.Renvora, Packet.PacketType.PhysicalRead);
            // A Modbus direct connection sends the bare protocol payload. Every other case wraps
            // it in a passthrough frame built below.
            if (_isModbusDirectConnection)
            {
                packet.Add(payloadByteArray);
            }
            else
            {
                // header per interface
                byte[] interfaceHeader = Packet.RenvoraHelper.CreatePacketHeaderInterface(_protocolType, payloadByteArray.Length, _baudrate, _parity);
                // header per passThrough
                byte[] psthroughHeader = Packet.RenvoraHelper.CreatePacketHeaderPassthrough(16, interfaceHeader.Length + payloadByteArray.Length);
                // calcolo crc
                Packet notCodedPacket = new Packet(Packet.ProtocolType.Renvora, Packet.PacketType.PhysicalRead);
                // The CRC is computed over an unencoded copy of passthrough header, interface
                // header and payload, starting at offset 1 and covering Length − 1 bytes, so the
                // first byte is excluded. Header lengths also use the unencoded sizes.
                notCodedPacket.Add(psthroughHeader);
                notCodedPacket.Add(interfaceHeader);
                notCodedPacket.Add(payloadByteArray);
                byte[] crc = Packet.RenvoraHelper.CreatePacketCRC(notCodedPacket.ToByteArray(), 1, notCodedPacket.Length - 1);
                // Codifica in 82 dei campi
                interfaceHeader = Packet.RenvoraHelper.Check82ForSend(interfaceHeader);
                // Check82ForSend runs only after the CRC is computed, so the CRC covers the raw
                // bytes. The passthrough header is appended without this step.
                payloadByteArray = Packet.RenvoraHelper.Check82ForSend(payloadByteArray);
                crc = Packet.RenvoraHelper.Check82ForSend(crc);
                // componi il pacchetto
                packet.Add(psthroughHeader);
                // The packet sent is: passthrough header, interface header, encoded payload,
                // encoded CRC.
                packet.Add(interfaceHeader);
                packet.Add(payloadByteArray);
                packet.Add(crc);
            }
            byte[] resultByteArray = null;

            try
            {
                // The direct-connection flag is also passed to SendPacket, which returns the
                // response as a Packet.
                Packet responsePacket = Port.Instance.SendPacket(packet, _isModbusDirectConnection);
                // Any response type except Nack is parsed. A Nack raises
                // ApplicationException("Read error!").
                if (responsePacket.Type != Packet.PacketType.Nack)
                {
                    switch (_protocolType)
                    {
                        case ProtocolType.Micronet:
                            // Parsing follows the protocol. Modbus direct uses its own extractor
                            // without length or type. Wrapped Modbus passes nByteToRead and
                            // modbusReadType so the helper can order the LSB/MSB bytes.
                            resultByteArray = Packet.MicronetHelper.GetDataReadFromResponse(responsePacket);
                            break;
                        case ProtocolType.Modbus:
                            if (_isModbusDirectConnection)
                            {
                                resultByteArray = Packet.ModbusHelper.GetDataReadFromResponseIfModbusDirect(responsePacket);
                            }
                            else
                            {
                                // 30/09/2016
                                // Aggiunta la distinzione dell'intepretazione LSB <-> MSB in base al modbusReadType
                                resultByteArray = Packet.ModbusHelper.GetDataReadFromResponse(responsePacket, nByteToRead, modbusReadType);
                            }
                            break;
                    }
                }
                else
                {
                    throw new System.ApplicationException("Read error!");
                }
            }
            catch (TimeoutException e) { throw e; }

            return resultByteArray;
        }

        /// <summary>
        /// Extended-area read. It always uses the wrapped frame and passes false to SendPacket,
        /// even when _isModbusDirectConnection is set. Area and index are cast to byte, so both
        /// must stay within 0–255.
        /// </summary>
        private byte[] readDevice_MicronetExtended(ushort area, int index)
        {
            byte[] payloadByteArray = null;
            // The payload always comes from MicronetHelper, while the interface header still uses
            // the configured _protocolType.
            payloadByteArray = Packet.MicronetHelper.CreatePacketReadExtended(_address, (byte)area, (byte)index);
            // header per interface
            byte[] interfaceHeader = Packet.RenvoraHelper.CreatePacketHeaderInterface(_protocolType, payloadByteArray.Length, _baudrate, _parity);
            // header per passThrough
            byte[] psthroughHeader = Packet.RenvoraHelper.CreatePacketHeaderPassthrough(16, interfaceHeader.Length + payloadByteArray.Length);
            // calcolo crc
            Packet notCodedPacket = new Packet(Packet.ProtocolType.Renvora, Packet.PacketType.PhysicalRead);
            notCodedPacket.Add(psthroughHeader);
            notCodedPacket.Add(interfaceHeader);
            notCodedPacket.Add(payloadByteArray);
            byte[] crc = Packet.RenvoraHelper.CreatePacketCRC(notCodedPacket.ToByteArray(), 1, notCodedPacket.Length - 1);
            // Codifica in 82 dei campi
            interfaceHeader = Packet.RenvoraHelper.Check82ForSend(interfaceHeader);
            payloadByteArray = Packet.RenvoraHelper.Check82ForSend(payloadByteArray);
            crc = Packet.RenvoraHelper.Check82ForSend(crc);
            // componi il pacchetto
            Packet packet = new Packet(Packet.ProtocolType.Renvora, Packet.PacketType.PhysicalRead);
            packet.Add(psthroughHeader);
            packet.Add(interfaceHeader);
            packet.Add(payloadByteArray);
            packet.Add(crc);
            byte[] resultByteArray = null;

            try
            {
                Packet responsePacket = Port.Instance.SendPacket(packet, false);
                // Unlike the physical read, a Nack is not an error here: the method returns null
                // and callers must check for it.
                if (responsePacket.Type != Packet.PacketType.Nack)
                {
                    resultByteArray = Packet.MicronetHelper.GetDataReadFromExtendedResponse(responsePacket);
                }
            }
            catch (TimeoutException e) { throw e; }

            return resultByteArray;
        }

        /// <summary>
        /// Same framing and Nack handling as readDevice_MicronetExtended. Only the payload builder
        /// and the response parser differ.
        /// </summary>
        private byte[] readDevice_MicronetLogical(ushort area, int index)
        {
            byte[] payloadByteArray = Packet.MicronetHelper.CreatePacketReadLogical(_address, (byte)area, (byte)index);
            // header per interface
            byte[] interfaceHeader = Packet.RenvoraHelper.CreatePacketHeaderInterface(_protocolType, payloadByteArray.Length, _baudrate, _parity);
            // header per passThrough
            byte[] psthroughHeader = Packet.RenvoraHelper.CreatePacketHeaderPassthrough(16, interfaceHeader.Length + payloadByteArray.Length);
            // calcolo crc
            Packet notCodedPacket = new Packet(Packet.ProtocolType.Renvora, Packet.PacketType.PhysicalRead);
            notCodedPacket.Add(psthroughHeader);
            notCodedPacket.Add(interfaceHeader);
            notCodedPacket.Add(payloadByteArray);
            byte[] crc = Packet.RenvoraHelper.CreatePacketCRC(notCodedPacket.ToByteArray(), 1, notCodedPacket.Length - 1);
            // Codifica in 82 dei campi
            interfaceHeader = Packet.RenvoraHelper.Check82ForSend(interfaceHeader);
            payloadByteArray = Packet.RenvoraHelper.Check82ForSend(payloadByteArray);
            crc = Packet.RenvoraHelper.Check82ForSend(crc);
            // componi il pacchetto
            Packet packet = new Packet(Packet.ProtocolType.Renvora, Packet.PacketType.PhysicalRead);
            packet.Add(psthroughHeader);
            packet.Add(interfaceHeader);
            packet.Add(payloadByteArray);
            packet.Add(crc);
            byte[] resultByteArray = null;

            try
            {
                Packet responsePacket = Port.Instance.SendPacket(packet, false);
                if (responsePacket.Type != Packet.PacketType.Nack)
                {
                    // A non-Nack response goes to the logical-response parser; a Nack leaves the
                    // result null.
                    resultByteArray = Packet.MicronetHelper.GetDataReadFromLogicalResponse(responsePacket);
                }
            }
            catch (TimeoutException e) { throw e; }

            return resultByteArray;
        }

        /// <summary>
        /// Writes one block using the same open, delegate and close pattern as the single read.
        /// isStraightByteSequenceModbusP is only used by the Modbus payload builder.
        /// </summary>
        public void MemoryWriteBlockSingle_MicronetPhysical_ModbusAll(ushort address, byte[] memoryBlock, ModbusReadWriteType modBusWriteType, bool keepPortOpen, bool isStraightByteSequenceModbusP)
        {
            _massiveOperationAborted = false;
            Port.Instance.Open(_portName);

            // Throws ApplicationException when the device reply is not the accepted type for the
            // protocol. A TimeoutException from SendPacket also reaches the caller.
            writeDevice_MicronetPhysical_ModbusAll(address, memoryBlock, modBusWriteType, isStraightByteSequenceModbusP);
            Port.Instance.Close(keepPortOpen);
        }

        /// <summary>
        /// Write into the device of a determinata memeory Area
        /// Used in OFFLINE
        /// </summary>
        /// <param name="area">Identifier of areas in device rapresenting by actual standard MPII</param>
        /// <param name="index">record index in the corresponding area list (use enum MicronetHelper)</param>
        public void MemoryWrite_MicronetExtended(ushort area, int index, byte[] memoryBlock, bool keepPortOpen)
        {
            _massiveOperationAborted = false;
            Port.Instance.Open(_portName);
            // Writes one record chosen by area and index; the reply is checked inside
            // writeDevice_MicronetExtended.
            writeDevice_MicronetExtended(area, index, memoryBlock);
            Port.Instance.Close(keepPortOpen);
        }

        /// <summary>
        /// Write into the device of a determinata memeory Area
        /// Used in OFFLINE
        /// </summary>
        /// <param name="area">Identifier of areas in device rapresenting by DeviceManager standard (use enum MicronetHelper)</param>
        /// <param name="index">record index in the corresponding area list (use enum MicronetHelper)</param>
        public void MemoryWrite_MicronetLogical(ushort area, int index, byte[] memoryBlock, bool keepPortOpen)
        {
            _massiveOperationAborted = false;
            Port.Instance.Open(_portName);
            // Writes one record chosen by area and index; the reply is checked inside
            // writeDevice_MicronetLogical.
            writeDevice_MicronetLogical(area, index, memoryBlock);
            Port.Instance.Close(keepPortOpen);
        }

        /// <summary>
        /// Scrive pià blocchi
        /// </summary>
        public void MemoryWriteBlockMultiple(SortedList<ushort, byte[]> memoryBlockCollection, ModbusReadWriteType modBusReadWriteType, bool isStraightByteSequenceModbusP)
        {
            _massiveOperationAborted = false;
            try
            {
                Port.Instance.Open(_portName);
                // SortedList keeps its keys ascending, so blocks are written in increasing address
                // order. Each block is looked up by its own key.
                IList<ushort> addressCollection = memoryBlockCollection.Keys;
                for (int i = 0; i < addressCollection.Count; i++)
                {
                    // notifico l'avanzamento
                    short percentage = (short)((double)i * 100 / (double)addressCollection.Count);
                    ushort address = addressCollection[i];
                    // The percentage uses the loop index, so three blocks report 0, 33 and 66.
                    // Each report fires before its block is written.
                    notifyMassiveOperationProgress(_baudrate, percentage, address);
                    //
                    if (_massiveOperationAborted) break;
                    // Passes true so each block leaves the port open for the next. The finally
                    // block closes it once, after the last block or an abort.
                    MemoryWriteBlockSingle_MicronetPhysical_ModbusAll(address, memoryBlockCollection[address], modBusReadWriteType, true, isStraightByteSequenceModbusP);
                    // Se è stato richiesto l'abort interrompo l'operazione
                    if (_massiveOperationAborted) break;
                }
            }
            finally
            {
                // Closes the port even when a write throws. Blocks written before the failure are
                // not rolled back.
                Port.Instance.Close();
            }
        }
        /// <summary>
        /// Write the content of a determinated memory Device area
        /// </summary>
        private void writeDevice_MicronetPhysical_ModbusAll(ushort memoryAddress, byte[] byteArrayToWrite, ModbusReadWriteType modBusWriteType, bool isStraightByteSequenceModbusP)
        {
            byte[] payloadByteArray = null;
            // Address bytes are split exactly as in the physical read: element 1 goes to the Lsb
            // argument and element 0 to the Msb argument.
            byte[] addressByteArray = BitConverter.GetBytes(memoryAddress);
            byte memoryAddressLsb = addressByteArray[1];
            byte memoryAddressMsb = addressByteArray[0];
            switch (_protocolType)
            {
                case ProtocolType.Micronet:
                    // The WDF payload carries the data bytes themselves, so the frame built below
                    // grows with the block size.
                    payloadByteArray = Packet.MicronetHelper.CreatePacketWDF(_address, memoryAddressLsb, memoryAddressMsb, byteArrayToWrite);
                    break;
                case ProtocolType.Modbus:
                    payloadByteArray = Packet.ModbusHelper.CreatePacketWDF_TypeP_TypeW(_address, memoryAddressLsb, memoryAddressMsb, byteArrayToWrite, modBusWriteType, isStraightByteSequenceModbusP);
                    break;
            }

            // Framing is identical to the physical read: bare payload for Modbus direct, otherwise
            // headers plus CRC with Check82ForSend applied after the CRC.
            Packet packet = new Packet(Packet.ProtocolType.Renvora, Packet.PacketType.PhysicalRead);
            if (_isModbusDirectConnection)
            {
                packet.Add(payloadByteArray);
            }
            else
            {
                // header per interface
                byte[] interfaceHeader = Packet.RenvoraHelper.CreatePacketHeaderInterface(_protocolType, payloadByteArray.Length, _baudrate, _parity);
                // header per passThrough
                byte[] psthroughHeader = Packet.RenvoraHelper.CreatePacketHeaderPassthrough(16, interfaceHeader.Length + payloadByteArray.Length);
                // calcolo crc
                Packet notCodedPacket = new Packet(Packet.ProtocolType.Renvora, Packet.PacketType.PhysicalRead);
                notCodedPacket.Add(psthroughHeader);
                notCodedPacket.Add(interfaceHeader);
                notCodedPacket.Add(payloadByteArray);
                byte[] crc = Packet.RenvoraHelper.CreatePacketCRC(notCodedPacket.ToByteArray(), 1, notCodedPacket.Length - 1);
                // Codifica in 82 dei campi
                interfaceHeader = Packet.RenvoraHelper.Check82ForSend(interfaceHeader);
                payloadByteArray = Packet.RenvoraHelper.Check82ForSend(payloadByteArray);
                crc = Packet.RenvoraHelper.Check82ForSend(crc);
                // componi il pacchetto
                packet.Add(psthroughHeader);
                packet.Add(interfaceHeader);
                packet.Add(payloadByteArray);
                packet.Add(crc);
            }

            try
            {
                // invio i dati
                Packet responsePacket = Port.Instance.SendPacket(packet, _isModbusDirectConnection);

                // Accepted replies: Ack for ProtocolType.Micronet; PhysicalWrite or LogicalRW for
                // Modbus direct; Passthrough for wrapped Modbus. Anything else throws
                // ApplicationException.
                switch (_protocolType)
                {
                    case ProtocolType.Micronet:
                        if (responsePacket.Type != Packet.PacketType.Ack)
                        {
                            throw new System.ApplicationException();
                        }
                        break;
                    case ProtocolType.Modbus:
                        if (_isModbusDirectConnection)
                        {
                            if (responsePacket.Type != Packet.PacketType.PhysicalWrite && responsePacket.Type != Packet.PacketType.LogicalRW)
                            {
                                throw new System.ApplicationException("Writing error!");
                            }
                        }
                        else
                        {
                            if (responsePacket.Type != Packet.PacketType.Passthrough)
                            {
                                throw new System.ApplicationException("Writing error!");
                            }
                        }
                        break;
                }
            }
            catch (TimeoutException e) { throw e; }
        }

        /// <summary>
        /// Write the content of a determinated memory Device area
        /// </summary>
        private void writeDevice_MicronetExtended(ushort area, int index, byte[] byteArrayToWrite)
        {
            // Extended write payload built by MicronetHelper with area and index as single bytes.
            // It is always sent in the wrapped frame with false to SendPacket.
            byte[] payloadByteArray = Packet.MicronetHelper.CreatePacketWriteExtended(_address, (byte)area, (byte)index, byteArrayToWrite);
            // header per interface
            byte[] interfaceHeader = Packet.RenvoraHelper.CreatePacketHeaderInterface(_protocolType, payloadByteArray.Length, _baudrate, _parity);
            // header per passThrough
            byte[] psthroughHeader = Packet.RenvoraHelper.CreatePacketHeaderPassthrough(16, interfaceHeader.Length + payloadByteArray.Length);
            // calcolo crc
            Packet notCodedPacket = new Packet(Packet.ProtocolType.Renvora, Packet.PacketType.PhysicalRead);
            notCodedPacket.Add(psthroughHeader);
            notCodedPacket.Add(interfaceHeader);
            notCodedPacket.Add(payloadByteArray);
            byte[] crc = Packet.RenvoraHelper.CreatePacketCRC(notCodedPacket.ToByteArray(), 1, notCodedPacket.Length - 1);
            // Codifica in 82 dei campi
            interfaceHeader = Packet.RenvoraHelper.Check82ForSend(interfaceHeader);
            payloadByteArray = Packet.RenvoraHelper.Check82ForSend(payloadByteArray);
            crc = Packet.RenvoraHelper.Check82ForSend(crc);
            // componi il pacchetto
            Packet packet = new Packet(Packet.ProtocolType.Renvora, Packet.PacketType.PhysicalRead);
            packet.Add(psthroughHeader);
            packet.Add(interfaceHeader);
            packet.Add(payloadByteArray);
            packet.Add(crc);

            try
            {
                // invio i dati
                Packet responsePacket = Port.Instance.SendPacket(packet, false);
                // The reply must be Ack for ProtocolType.Micronet or Passthrough for Modbus;
                // otherwise ApplicationException is thrown without a message.
                switch (_protocolType)
                {
                    case ProtocolType.Micronet:
                        if (responsePacket.Type != Packet.PacketType.Ack)
                        { throw new System.ApplicationException(); }
                        break;
                    case ProtocolType.Modbus:
                        if (responsePacket.Type != Packet.PacketType.Passthrough)
                        { throw new System.ApplicationException(); }
                        break;
                }
            }
            catch (TimeoutException e) { throw e; }
        }

        /// <summary>
        /// Write the content of a determinated memory Device area
        /// </summary>
        private void writeDevice_MicronetLogical(ushort area, int index, byte[] byteArrayToWrite)
        {
            // Logical write; it differs from the extended write only in the payload builder.
            byte[] payloadByteArray = Packet.MicronetHelper.CreatePacketWriteLogical(_address, (byte)area, (byte)index, byteArrayToWrite);

            // header per interface
            byte[] interfaceHeader = Packet.RenvoraHelper.CreatePacketHeaderInterface(_protocolType, payloadByteArray.Length, _baudrate, _parity);
            // header per passThrough
            byte[] psthroughHeader = Packet.RenvoraHelper.CreatePacketHeaderPassthrough(16, interfaceHeader.Length + payloadByteArray.Length);
            // calcolo crc
            Packet notCodedPacket = new Packet(Packet.ProtocolType.Renvora, Packet.PacketType.PhysicalRead);
            notCodedPacket.Add(psthroughHeader);
            notCodedPacket.Add(interfaceHeader);
            notCodedPacket.Add(payloadByteArray);
            byte[] crc = Packet.RenvoraHelper.CreatePacketCRC(notCodedPacket.ToByteArray(), 1, notCodedPacket.Length - 1);
            // Codifica in 82 dei campi
            interfaceHeader = Packet.RenvoraHelper.Check82ForSend(interfaceHeader);
            payloadByteArray = Packet.RenvoraHelper.Check82ForSend(payloadByteArray);
            crc = Packet.RenvoraHelper.Check82ForSend(crc);
            // componi il pacchetto
            Packet packet = new Packet(Packet.ProtocolType.Renvora, Packet.PacketType.PhysicalRead);
            packet.Add(psthroughHeader);
            packet.Add(interfaceHeader);
            packet.Add(payloadByteArray);
            packet.Add(crc);

            try
            {
                // invio i dati
                Packet responsePacket = Port.Instance.SendPacket(packet, false);
                // Same reply rule as the extended write: Ack for ProtocolType.Micronet,
                // Passthrough for Modbus.
                switch (_protocolType)
                {
                    case ProtocolType.Micronet:
                        if (responsePacket.Type != Packet.PacketType.Ack)
                        { throw new System.ApplicationException(); }
                        break;
                    case ProtocolType.Modbus:
                        if (responsePacket.Type != Packet.PacketType.Passthrough)
                        { throw new System.ApplicationException(); }
                        break;
                }
            }
            catch (TimeoutException e) { throw e; }
        }

        /// <summary>
        /// Cancel all Device Operation
        /// </summary>
        public void Abort()
        {
            // Only sets the flag; nothing is interrupted mid-transfer. The loops read the flag
            // between blocks, and the next public operation clears it again.
            _massiveOperationAborted = true;
        }

        /// <summary>
        /// Notify the progress of Device Operation using the event MassiveOperationProgress
        /// that PI can handle to renderize progress bar or other
        /// </summary>
        private void notifyMassiveOperationProgress(int baudrate, short percentage, ushort address)
        {
            // Handlers run synchronously on the calling thread before each block. An exception
            // thrown by a handler leaves the loop, and the loop's finally block still closes the
            // port.
            if (MassiveOperationProgress != null)
            {
                MassiveOperationProgress.Invoke(new MassiveOperationProgressEventArgs(baudrate, percentage, address));
            }
        }

        /// <summary>
        /// Extracts the alarm count. ProtocolType.Micronet uses byte 1 alone; Modbus reads bytes
        /// 2–3 as big-endian on a little-endian host, so {0x00, 0x03, 0x00, 0x0A} gives 10. ToInt16
        /// is signed, so a count of 0x8000 or above comes back negative and ReadAlarms reads
        /// nothing.
        /// </summary>
        private int getNumberAlarmsFromByteCollection(byte[] byteArray)
        {
            int nAlarms = 0;
            byte[] byteLen = new byte[2];
            switch (_protocolType)
            {
                case ProtocolType.Micronet:
                    byteLen[0] = byteArray[1];
                    byteLen[1] = 0;
                    break;
                case ProtocolType.Modbus:
                    byteLen[0] = byteArray[3];
                    byteLen[1] = byteArray[2];
                    break;
            }
            nAlarms = BitConverter.ToInt16(byteLen, 0);
            return nAlarms;
        }
        /// <summary>
        /// Extracts the first alarm index. ProtocolType.Micronet uses byte 0; Modbus reads bytes
        /// 0–1 as big-endian, so {0x00, 0x03, ...} gives 3. The array must hold at least 2 bytes
        /// (Micronet) or 4 bytes (Modbus, for the count).
        /// </summary>
        private ushort getIndexFirstAlarmFromByteCollection(byte[] byteArray)
        {
            ushort firstAlarmIndex = 0;
            byte[] byteLen = new byte[2];
            switch (_protocolType)
            {
                case ProtocolType.Micronet:
                    byteLen[0] = byteArray[0];
                    byteLen[1] = 0;
                    break;
                case ProtocolType.Modbus:
                    byteLen[0] = byteArray[1];
                    byteLen[1] = byteArray[0];
                    break;
            }
            firstAlarmIndex = BitConverter.ToUInt16(byteLen, 0);
            return firstAlarmIndex;
        }

        /// <summary>
        /// For ProtocolType.Micronet it reads the 7-byte record directly. For Modbus it reads 14
        /// bytes with TypeP and keeps bytes 1, 3, …, 13, the second byte of each 2-byte register,
        /// to form the same 7-byte record.
        /// </summary>
        private byte[] readSingleAlarm(ushort addressAlarm, bool keepOpenPort)
        {
            byte[] alarmDataByteArray = null;
            switch (_protocolType)
            {
                case ProtocolType.Micronet:
                    alarmDataByteArray = MemoryReadBlockSingle(addressAlarm, ALARM_RECORD_BYTE_LENGTH, ModbusReadWriteType.TypeUndefined, keepOpenPort);
                    break;
                case ProtocolType.Modbus:
                    byte[] alarmDataByteArrayLong = MemoryReadBlockSingle(addressAlarm, 14, ModbusReadWriteType.TypeP, keepOpenPort);
                    alarmDataByteArray = new byte[ALARM_RECORD_BYTE_LENGTH];
                    alarmDataByteArray[0] = alarmDataByteArrayLong[1];
                    alarmDataByteArray[1] = alarmDataByteArrayLong[3];
                    alarmDataByteArray[2] = alarmDataByteArrayLong[5];
                    alarmDataByteArray[3] = alarmDataByteArrayLong[7];
                    alarmDataByteArray[4] = alarmDataByteArrayLong[9];
                    alarmDataByteArray[5] = alarmDataByteArrayLong[11];
                    alarmDataByteArray[6] = alarmDataByteArrayLong[13];
                    break;
            }
            return alarmDataByteArray;
        }

        /// <summary>
        /// Reads the alarm index and count block, then reads at most maxAlarmsNumber alarm records
        /// newest first, stepping back one record at a time. Each record is returned as a 7-byte
        /// array.
        /// </summary>
        public List<byte[]> ReadAlarms(ushort addressAlarmsCount, ushort addressStartAlarms, int maxAlarmsNumber)
        {
            _massiveOperationAborted = false;
            List<byte[]> resultCollection = new List<byte[]>();

            // The count block is read with its own open and close before the loop starts.
            byte[] alarmCountByteArray = MemoryReadBlockSingle(addressAlarmsCount, ALARM_COUNT_BYTE_LENGTH, ModbusReadWriteType.TypeP, false);
            // A null count block raises ApplicationException("Read Alarms error!") and no records
            // are read.
            if (alarmCountByteArray != null)
            {
                ushort firstAlarmIndex = getIndexFirstAlarmFromByteCollection(alarmCountByteArray);

                int numberAlarmReaded = getNumberAlarmsFromByteCollection(alarmCountByteArray);
                // A count of zero or less returns an empty list.
                if (numberAlarmReaded > 0)
                {
                    // Never reads more records than maxAlarmsNumber, even if the device reports
                    // more.
                    if (numberAlarmReaded > maxAlarmsNumber) numberAlarmReaded = maxAlarmsNumber;
                    // 
                    ushort addressAlarm = (ushort)(addressStartAlarms + (firstAlarmIndex - 1) * ALARM_RECORD_BYTE_LENGTH);
                    // The first address is record firstAlarmIndex, counted from 1. With
                    // addressStartAlarms = 1000 and firstAlarmIndex = 3, it is 1000 + 2 × 7 =
                    // 1014, then 1007, then 1000.
                    for (int i = 0; i < numberAlarmReaded; i++)
                    {
                        // notifico l'avanzamento
                        short percentage = (short)((double)i * 100 / (double)numberAlarmReaded);
                        // When stepping back drops below addressStartAlarms, the following check
                        // moves to the last slot, addressStartAlarms + (maxAlarmsNumber − 1) × 7.
                        // With a start of 1000 and a max of 50 that is 1343, so the records form a
                        // ring of maxAlarmsNumber entries.
                        notifyMassiveOperationProgress(_baudrate, percentage, addressAlarm);
                        //
                        if (addressAlarm < addressStartAlarms) addressAlarm = (ushort)(addressStartAlarms + (maxAlarmsNumber - 1) * ALARM_RECORD_BYTE_LENGTH);
                        // solo per il primo indirizzo devo riaprire la porta, poi devo lasciarla aperta,
                        // quindi nell'ultimo ciclo la riporto a zero
                        bool keepOpenPort = false;
                        // The flag is true on the last iteration or after an abort.
                        // readSingleAlarm receives its negation, so earlier reads keep the port
                        // open and this final read closes it, and the loop then breaks. Because
                        // abort is tested before reading, one more record is read after Abort.
                        if (_massiveOperationAborted || i == numberAlarmReaded - 1) keepOpenPort = true;
                        byte[] alarmData = readSingleAlarm(addressAlarm, !keepOpenPort);
                        // Records are appended in read order, newest first.
                        resultCollection.Add(alarmData);
                        // posiziono l'indirizzo sull'allarme precedente
                        addressAlarm -= ALARM_RECORD_BYTE_LENGTH;
                        // Se è stato richiesto l'abort interrompo l'operazione
                        if (keepOpenPort) break;
                    }
                }
            }
            else
            {
                throw new System.ApplicationException("Read Alarms error!");
            }
            // On an abort the list holds only the records read before the loop stopped.
            // IsMassiveOperationAborted tells this case apart from a shorter alarm history.
            return resultCollection;
        }

        /// <summary>
        /// Serial Port Name
        /// </summary>
        public string PortName
        {
            // The port name is passed to Port.Instance.Open by every public operation.
            get { return _portName; }
        }

        /// <summary>
        /// Serial Port Baudrate
        /// </summary>
        public int BaudRate
        {
            // Goes into each interface header and into every progress event.
            get { return _baudrate; }
        }

        /// <summary>
        /// Serial Port Parity
        /// </summary>
        public ParityType Parity
        {
            // Goes into each interface header built for a wrapped frame.
            get { return _parity; }
        }

        /// <summary>
        /// Device Actual Pin
        /// </summary>
        public string Address
        {
            // Goes into every payload builder as the device address.
            get { return _address; }
        }

        /// <summary>
        /// Device Family
        /// </summary>
        public ushort Family
        {
            get { return _family; }
        }

        /// <summary>
        /// Device Release
        /// </summary>
        public ushort Release
        {
            get { return _release; }
        }

        /// <summary>
        /// Collection of all serial port available
        /// </summary>
        public static string[] SerialPortCollection
        {
            // Static: it reads the port list from Port.Instance without needing a proxy.
            get { return Port.Instance.SerialPortCollection; }
        }

        /// <summary>
        /// Device Code
        /// </summary>
        public ushort DeviceCode
        {
            get { return _deviceCode; }
        }

        /// <summary>
        /// Device MOD
        /// </summary>
        public ushort MOD
        {
            // Masks the stored device code with DEVICE_CODE_MOD_MASK; see the example there.
            get { return (ushort)(_deviceCode & DEVICE_CODE_MOD_MASK); }
        }

        /// <summary>
        /// Device PCH
        /// </summary>
        public ushort PCH
        {
            get { return _pch; }
        }

        /// <summary>
        /// Device protocol type
        /// </summary>
        public ProtocolType Protocol
        {
            // Selects the payload builder, the response parser and the alarm byte layout in every
            // operation.
            get { return _protocolType; }
        }

        /// <summary>
        /// True if operation was cancelled, use it to cancell the progress bar in USER Interface
        /// </summary>
        public bool IsMassiveOperationAborted
        {
            // Stays true after an operation stops until the next public operation clears it.
            get { return _massiveOperationAborted; }
        }

        /// <summary>
        /// True if actual device is Modbus Direct Connection, use true in order to send modbus packet
        /// without encapsulate it in device packet format
        /// </summary>
        public bool IsModbusDirectConnection
        {
            // When true, the physical reads and writes send bare Modbus payloads. The extended and
            // logical operations still send the wrapped frame.
            get { return _isModbusDirectConnection; }
        }
    }
}
