/*
 * Discovers and talks to devices behind a serial network interface through the shared
 * Port.Instance, building Renvora packets for requests and for wrapped Micronet or Modbus
 * requests. Detect puts the secondary serial port into master mode, reopens the port and reads an
 * encrypted protection block. Retrieve probes every address in a range at each given baudrate,
 * raising NetworkScanProgress before each probe, and turns each device that answers into a
 * DeviceProxy. StartReceiveData switches the secondary port to slave mode and hooks
 * Port.DataReceived, so incoming write frames are checked, acknowledged and passed on through
 * DataReceived until StopReceivingData restores master mode. _portName is assigned only by Detect,
 * so Detect must run before StartReceiveData or StopReceivingData.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.IO.Ports;

namespace Ixvoto.DeviceManager.Network
{
    public class NetworkInterfaceProxy
    {
        #region Class member variables

        /// <summary>
        /// Memory address of the protection block. BitConverter.GetBytes gives the host byte order,
        /// so on a little-endian host index 0 is the low byte (0x00) and index 1 the high byte
        /// (0x11).
        /// </summary>
        const UInt16 PROTECTION_INFORMATION_ADDRESS = 0x1100;
        /// <summary>
        /// Number of protection bytes requested from the device and copied out of its answer.
        /// </summary>
        const Byte PROTECTION_INFORMATION_BLOCK_LENGTH = 32;
        /// <summary>
        /// Offset in the answer bytes where the protection block starts. An answer shorter than 8 +
        /// 32 = 40 bytes makes Array.Copy throw, and that exception is not caught here.
        /// </summary>
        const Byte PROTECTION_INFORMATION_DATA_START_INDEX = 8;
        /// <summary>
        /// Split the same way as the protection address: high byte 0x01, low byte 0x4F.
        /// </summary>
        const UInt16 I2CBUS_ADDRESS = 0x14F;

        /// <summary>
        /// Master-mode settings, used by Detect and by StopReceivingData when the secondary port is
        /// put back into master mode.
        /// </summary>
        const int MASTER_DEVICE_BAUDRATE = 9600;
        const DeviceProxy.ParityType MASTER_DEVICE_PARITY_TYPE = DeviceProxy.ParityType.STXOddAndEven;
        /// <summary>
        /// Parity used when StartReceiveData puts the secondary port into slave mode.
        /// </summary>
        const DeviceProxy.ParityType SLAVE_DEVICE_PARITY_TYPE = DeviceProxy.ParityType.STXOddAndEven;

        /// <summary>
        /// Attempt limit and the pause in milliseconds between attempts, shared by the protection
        /// read, the family and release read and the secondary-port setup.
        /// </summary>
        const short ANSWER_RETRY_MAX = 3;
        const int ANSWER_RETRY_PERIOD = 300;

        #endregion

        #region Network scan notification

        /// <summary>
        /// Static, so every subscriber hears about every scan run through the singleton.
        /// </summary>
        public static event MassiveOperationProgressEventHandler NetworkScanProgress;
        /// <summary>
        /// Immutable progress snapshot. The only public constructor sets all three values.
        /// </summary>
        public class MassiveOperationProgressEventArgs : EventArgs
        {
            private int _baudrate = 0;
            private short _percentage = 0;
            private UInt16 _address = 0;

            private MassiveOperationProgressEventArgs() { }

            public MassiveOperationProgressEventArgs(Int32 baudrate, short percentage, UInt16 address)
            {
                _baudrate = baudrate;
                _percentage = percentage;
                _address = address;
            }

            public Int32 Baudrate { get { return _baudrate; } }
            public short Percentage { get { return _percentage; } }
            public UInt16 Address { get { return _address; } }
        }
        public delegate void MassiveOperationProgressEventHandler(MassiveOperationProgressEventArgs args);

        /// <summary>
        /// Checks for subscribers first, so a scan with no listeners raises nothing.
        /// </summary>
        private static void notifyNetworkScanProgress(int baudrate, short percentage, ushort address)
        {
            if (NetworkScanProgress != null)
                NetworkScanProgress(new MassiveOperationProgressEventArgs(baudrate, percentage, address));
        }
		#endregion

		#region Device response manage

        /// <summary>
        /// Thrown when a device answers with a Nack packet. Retrieve catches it and treats the
        /// address as empty.
        /// </summary>
        public class DeviceResponseNackException : ApplicationException
        {
            public DeviceResponseNackException() { }
        }
        /// <summary>
        /// Thrown when an answer has the expected type but does not echo the command or subcommand
        /// that was sent.
        /// </summary>
        public class DeviceResponseFormatException : ApplicationException
        {
            public DeviceResponseFormatException() { }
        }
        /// <summary>
        /// Wraps an IOException with an empty message. Retrieve throws it to stop the whole scan,
        /// because a port failure is not the same as a missing device.
        /// </summary>
        public class UnableToCommunicateWithDeviceException : ApplicationException
        {
            public UnableToCommunicateWithDeviceException(Exception innerException) : base(string.Empty, innerException) { }
        }

        #endregion

		#region Device data receive

        /// <summary>
        /// Raised only for frames that pass the CRC, destination and command checks, and only after
        /// the ACK has been sent.
        /// </summary>
        public event DataReceiveHandler DataReceived;
        public delegate void DataReceiveHandler(short startAddress, byte[] dataReceived);

        public void notifyDataReceived(short startAddress, byte[] dataReceived)
        {
            if (DataReceived != null)
                DataReceived(startAddress, dataReceived);
        }

        #endregion

		/// <summary>
		/// Created eagerly and reached only through Instance, since the constructor is private.
		/// </summary>
		private static NetworkInterfaceProxy _instance = new NetworkInterfaceProxy();

        /// <summary>
        /// Port remembered by Detect for the later receive-mode calls.
        /// </summary>
        String _portName = null;

        private NetworkInterfaceProxy()
        {
        }
               

        /// <summary>
        /// Returns null when no valid protection block is read. The finally block closes the port
        /// on both success and exception, so the port is closed when this method returns.
        /// </summary>
        public NetworkInterfaceInformation? Detect(string portName)
        {
            NetworkInterfaceInformation? networkInterfaceInformation = null;

            try
            {
                _portName = portName;
                // The result of the secondary-port setup is not checked. If no Ack comes after
                // three attempts, Detect still goes on to the protection read.
                Port.Instance.Open(portName);
				//Force secondary serial port settings
				setSecondSerialPort(DeviceProxy.DeviceManagerMode.Master, MASTER_DEVICE_BAUDRATE, MASTER_DEVICE_PARITY_TYPE);

                //Required to change port settings.
                Port.Instance.Close();
                Port.Instance.Open(portName);
                
                // Runs on the reopened port so the request is sent with the new settings.
                NetworkInterfaceInformation? information = readProtectionInformation();
                if (information.HasValue)
                    networkInterfaceInformation = information;
                
            }
            finally
            {
				Port.Instance.Close();
            }
			return networkInterfaceInformation;
        }

        /// <summary>
        /// This method is called as soon as the port is connecting to a modbus direct connection device. It propagates some settings to the
        /// port object.
        /// </summary>
        /// <param name="parityType">Parity type of the device connected</param>
        /// <param name="stopBits">Stop bits number of the device link</param>
        public void ApplyPortSettingsForModbusDirectConnection(DeviceProxy.ParityType parityType, DeviceProxy.StopBits stopBits)
        {
            Port.Instance.ApplyPortSettingsForModbusDirectConnection(parityType, stopBits);
        }

        /// <summary>
        /// Set back the Renvora/Network port settings
        /// </summary>
        public void ApplyDefaultRenvoraPortSettings()
        {
            Port.Instance.ApplyDefaultRenvoraSerialPortSettings();
        }

		/// <summary>
		/// Sends one RDF read of the protection block and decrypts the answer. A timeout or
		/// IOException ends the loop at once with null. Only a non-PhysicalWrite answer or a block
		/// that fails to decrypt waits ANSWER_RETRY_PERIOD and tries again, for up to three sends
		/// in all.
		/// </summary>
		private NetworkInterfaceInformation? readProtectionInformation()
		{
            NetworkInterfaceInformation? networkInterfaceInformation = null;
			
            byte[] bytesTmp;

            byte[] addressSlices = BitConverter.GetBytes(PROTECTION_INFORMATION_ADDRESS);
            Byte high = addressSlices[1];
            Byte low = addressSlices[0];
            byte[] packetRDF = Packet.RenvoraHelper.CreatePacketRDF(high, low, PROTECTION_INFORMATION_BLOCK_LENGTH);

            Packet packet = new Packet(Packet.ProtocolType.Renvora, Packet.PacketType.LogicalRW);
			packet.Add(packetRDF);

			// The CRC covers the bytes from index 1 onward, packetRDF.Length - 1 of them, so the
			// first byte of the packet is left out.
			byte[] packetCRC = Packet.RenvoraHelper.CreatePacketCRC(packet.ToByteArray(), 1, packetRDF.Length - 1);
			packet.Add(packetCRC);

			for (int answerRetries = 0; answerRetries < ANSWER_RETRY_MAX; answerRetries++)
			{
				bool isAnswered = false;
                try
                {
                    Packet packetANSWER = Port.Instance.SendPacket(packet, false);

                    if (packetANSWER.Type == Packet.PacketType.PhysicalWrite)
                    {
                        bytesTmp = packetANSWER.ToByteArray();
                        byte[] protectionInformationBytesReceived = new byte[PROTECTION_INFORMATION_BLOCK_LENGTH];
                        // The decrypted block is taken from the fixed offset 8 to 8 + 31 of the
                        // answer bytes.
                        Array.Copy(bytesTmp, PROTECTION_INFORMATION_DATA_START_INDEX, protectionInformationBytesReceived, 0, PROTECTION_INFORMATION_BLOCK_LENGTH);
                        NetworkInterfaceInformation? information = Packet.RenvoraHelper.DecryptProtectionInformation(protectionInformationBytesReceived);
                        if (information.HasValue)
                        {
                            networkInterfaceInformation = information;
                            isAnswered = true;
                        }
                        else
                        {
                            networkInterfaceInformation = null;
                            isAnswered = false;
                        }
                    }
                    else
                    {
                        networkInterfaceInformation = null;
                        isAnswered = false;
                    }
                }
                catch (TimeoutException)
                {
                    networkInterfaceInformation = null;
                    isAnswered = true;
                }
                catch (System.IO.IOException)
                {
                    networkInterfaceInformation = null;
                    isAnswered = true;
                }
                if (isAnswered)
                    break;
                // Reached only after a non-answer, since every path that sets isAnswered has
                // already broken out.
                Thread.Sleep(ANSWER_RETRY_PERIOD);
            }

			return networkInterfaceInformation;
		}

        /// <summary>
        /// On DR, Digital Inputs and Outputs are read by sending the device Renvora virtual I2C Bus instruction.
        /// Digital Inputs and Outputs are the first Byte received.
        /// </summary>
        /// <returns></returns>
        public Byte[] ReadI2CBus()
        {
            // Unlike Detect and Retrieve, this method neither opens nor closes Port.Instance. It
            // returns null on a non-PhysicalWrite answer, a timeout or an IOException. A Nack is
            // thrown as DeviceResponseNackException and is not caught.
            Byte[] I2C_Bus_memory = null;
            byte[] addressSlices = BitConverter.GetBytes(I2CBUS_ADDRESS);
            Byte high = addressSlices[1];
            Byte low = addressSlices[0];
            // Requests a single byte at 0x014F.
            byte[] packetRDF = Packet.RenvoraHelper.CreatePacketRDF(high, low, (Byte)1);

            Packet packet = new Packet(Packet.ProtocolType.Renvora, Packet.PacketType.LogicalRW);
            packet.Add(packetRDF);

            byte[] packetCRC = Packet.RenvoraHelper.CreatePacketCRC(packet.ToByteArray(), 1, packetRDF.Length - 1);
            packet.Add(packetCRC);

                try
                {
                    Packet packetANSWER = Port.Instance.SendPacket(packet, false);

                    if (packetANSWER.Type == Packet.PacketType.Nack)
                        throw new DeviceResponseNackException();

                    if (packetANSWER.Type == Packet.PacketType.PhysicalWrite)
                    {
                        byte[] bytesTmp = packetANSWER.ToByteArray();
                        I2C_Bus_memory = new byte[1];
                        // Same data offset as the protection block: the first data byte of the
                        // answer sits at index 8.
                        I2C_Bus_memory[0] = bytesTmp[8];
                    }
                    else
                    {
                        I2C_Bus_memory = null;
                    }
                }
                catch (TimeoutException)
                {
                    I2C_Bus_memory = null;
                }
                catch (System.IO.IOException)
                {
                    I2C_Bus_memory = null;
                }

            return I2C_Bus_memory;        
        }

		/// <summary>
		/// Closes the port in finally however the scan ends. Per-address failures such as Nack, bad
		/// format, timeout or a checksum error are swallowed and the scan moves on. An IOException
		/// aborts the scan as UnableToCommunicateWithDeviceException, and any other exception
		/// passes through.
		/// </summary>
		public List<DeviceProxy> Retrieve(String portName, int[] baudrateCollection, DeviceProxy.ParityType parityType,
            DeviceProxy.ProtocolType protocolType, DeviceProxy.StopBits stopBits,
			byte networkAddressFamilyMin, byte networkAddressFamilyMax, byte networkAddressDeviceMin, byte networkAddressDeviceMax, bool isModbusDirectConnection)
		{
            List<DeviceProxy> deviceCollection = new List<DeviceProxy>();

			
			try
			{
				Port.Instance.Open(portName);

                //Use the baudrate from the list in which the device is configured
				for (int baudrateIndex = 0; baudrateIndex < baudrateCollection.Length; baudrateIndex++)
				{
					
					Int32 baudrate = baudrateCollection[baudrateIndex];

					// Family goes in the high nibble and device in the low one. For example,
					// family 2 and device 3 give 0x23 = 35.
					Byte networkAddressMin = (byte)((networkAddressFamilyMin << 4) | networkAddressDeviceMin);
					// The loop below walks every byte between min and max. With families 1..2 and
					// devices 0..3 it probes 0x10 through 0x23, including 0x14..0x1F, which lie
					// outside the device range of family 1.
					Byte networkAddressMax = (byte)((networkAddressFamilyMax << 4) | networkAddressDeviceMax);

                    //Scan all addresses possible on the current family
					for (int token = networkAddressMin; token <= networkAddressMax; token++)
					{
						
						//Signal the network scan progress (notification handled on NetworkDiscovery class).
						Byte actualAddress = (Byte)token;
						// Passed on as a decimal string and turned back into a byte with
						// Convert.ToByte by each read method.
						String address = actualAddress.ToString();
						// All operands are ints, so the division truncates before the result
						// becomes a double. With 2 baudrates, addresses 0x10..0x13 (4 of them),
						// baudrateIndex 1 and address 0x11: 100 * (1*4 + 2) / (2*4) = 600 / 8 =
						// 75. The last address at the last baudrate gives 100.
						double percentage = (100 * ((baudrateIndex * (1 + networkAddressMax - networkAddressMin)) 
							+ (1 + actualAddress - networkAddressMin))) / (baudrateCollection.Length * (1 + networkAddressMax - networkAddressMin));
						notifyNetworkScanProgress(baudrate, (short)percentage, actualAddress);
						
						// A device is added only if all three reads succeed. Each read is a
						// separate request and answer at the same address.
						try
						{
                            //Read family and release information using the device address
                            UInt16[] deviceFamilyAndRelease = ReadDeviceFamilyAndRelease(protocolType, address, baudrate, parityType, isModbusDirectConnection);
                            UInt16 deviceFamily = deviceFamilyAndRelease[0];
                            UInt16 deviceRelease = deviceFamilyAndRelease[1];
                            //If a device answer this command, then exists at the actual address, read the device code
                            UInt16 deviceCode = readDeviceCode(protocolType, address, baudrate, parityType, isModbusDirectConnection);
                            // For Modbus this repeats the same subcommand as readDeviceCode and
                            // reads a different field of the answer.
                            UInt16 devicePCH = readPCH(protocolType, address, baudrate, parityType, isModbusDirectConnection);
                            DeviceProxy device = new DeviceProxy(portName, baudrate, parityType, protocolType, stopBits, address, deviceFamily, deviceRelease, deviceCode, devicePCH, isModbusDirectConnection);
                            // A FormatException from parsing ASCII hex in a Modbus answer is not
                            // among the caught types, so it ends the whole scan.
                            deviceCollection.Add(device);
						}
						catch (DeviceResponseNackException) { }
						catch (DeviceResponseFormatException) { }
						catch (TimeoutException) { }
                        catch (Port.RenvoraResponseChecksumException) 
                        { 
                            //if the checksum of the response message is not correct, then do NOT accept the device as being
                            //discovered.
                        }
                        catch (Port.ModbusResponseChecksumException)
                        {
                            //if the checksum of the response message is not correct, then do NOT accept the device as being
                            //discovered.
                        }
						catch (System.IO.IOException iOException) { throw new UnableToCommunicateWithDeviceException(iOException); }
                    }
                }
			}
			finally
			{
				Port.Instance.Close();
			}

            // Devices appear in scan order: grouped by baudrate in the order given, then by rising
            // address.
            return deviceCollection;

		}

        //Switch the power of all devices from the secondary port
        public void SecondaryPortPowerSwitch(String portName, bool powerOn)
        {
            // The port is opened here and this method does not close it.
            Port.Instance.Open(portName);

            byte[] simulationPowerPacket = Packet.RenvoraHelper.CreatePacketDeviceReset(16, powerOn);

            Packet packet = new Packet(Packet.ProtocolType.Renvora, Packet.PacketType.LogicalRW);
            packet.Add(simulationPowerPacket);

            // The CRC is computed on the bytes before Check82ForSend. Only the CRC is then
            // transformed, and the packet is rebuilt from the untouched reset bytes plus that CRC.
            byte[] packetCRC = Packet.RenvoraHelper.CreatePacketCRC(packet.ToByteArray(), 1, packet.Length - 1);
            //en escritura, hay que aplicar el 82 al CRC
            packetCRC = Packet.RenvoraHelper.Check82ForSend(packetCRC);
            Packet packetForSending = new Packet(Packet.ProtocolType.Renvora, Packet.PacketType.LogicalRW);
            packetForSending.Add(simulationPowerPacket);
            packetForSending.Add(packetCRC);

            try
            {
                Packet packetANSWER = Port.Instance.SendPacket(packetForSending, false);

                if(packetANSWER.Type == Packet.PacketType.Nack)
                    throw new DeviceResponseNackException();
            }
            catch (TimeoutException) { throw new TimeoutException(); }
        }

        /// <summary>
        /// Returns {family, release}. A matching answer breaks the loop. A typed answer with the
        /// wrong echo throws DeviceResponseFormatException at once, without retrying. A timeout is
        /// rethrown. Any other answer type, such as a Nack, sleeps and retries, and after three
        /// such answers the array is returned as {0, 0}.
        /// </summary>
        public ushort[] ReadDeviceFamilyAndRelease(DeviceProxy.ProtocolType protocolType, string address, int baudRate, DeviceProxy.ParityType parityType, bool isModbusDirectConnection)
        {
            ushort[] deviceFamilyAndRelease = new ushort[2];
            Byte commandByte = 0;
            Byte subcommandByte = 0;

            // Any protocol other than Micronet or Modbus leaves both bytes 0 and no protocol
            // message is built in createPacket.
            switch (protocolType)
            {
                case DeviceProxy.ProtocolType.Micronet:
                    commandByte = 0xD6; //ver command byte
                    subcommandByte = 0; //ver subcommand byte
                    break;
                case DeviceProxy.ProtocolType.Modbus:
                    commandByte = 0x2B; //CUSTOM_VER
                    subcommandByte = 2; //READ FAMILY AND RELEASE
                    break;
                default: break;
            }
            Packet packetANSWER = null;
            Packet packet = createPacket(protocolType, commandByte, subcommandByte, Convert.ToByte(address), baudRate, parityType, isModbusDirectConnection);
            for (int answerRetries = 0; answerRetries < ANSWER_RETRY_MAX; answerRetries++)
            {
                try
                {

                    packetANSWER = Port.Instance.SendPacket(packet, isModbusDirectConnection);
                    if (protocolType == DeviceProxy.ProtocolType.Micronet)
                    {
                        if (packetANSWER.Type == Packet.PacketType.Ver)
                        {
                            // The checked id 0x56 equals the sent 0xD6 with its top bit cleared.
                            if (packetANSWER.ToByteArray()[2] == 0x56 && packetANSWER.ToByteArray()[6] == 0x00) //el numero 56 corresponde al comandoId, el 00 al subcomandoId subcomandoVer2
                            {
                                // Each ToByteArray call is made again on the same answer, once per
                                // check and once per field.
                                deviceFamilyAndRelease[0] = (UInt16)getFamilyFromMicronetVer(packetANSWER.ToByteArray());
                                deviceFamilyAndRelease[1] = (UInt16)getReleaseFromMicronetVer(packetANSWER.ToByteArray());
                                break;
                            }
                            else
                                throw new DeviceResponseFormatException();
                        }
                    }
                    if (protocolType == DeviceProxy.ProtocolType.Modbus)
                    {
                        // Modbus answers are accepted as either Passthrough or Ver packets.
                        if (packetANSWER.Type == Packet.PacketType.Passthrough || packetANSWER.Type == Packet.PacketType.Ver)
                        {
                            // The command echo lies at byte 1 on a direct Modbus link and at byte
                            // 7 when wrapped in the Renvora passthrough header.
                            if (VerifyCommandOnModbusResponse(packetANSWER, 0x2B, isModbusDirectConnection))
                            {
                                // Family and release are four ASCII hex characters each. For
                                // example, "01A3" parses to 0x01A3 = 419.
                                deviceFamilyAndRelease[0] = (UInt16)getFamilyFromModbusVer(packetANSWER.ToByteArray(), isModbusDirectConnection);
                                deviceFamilyAndRelease[1] = (UInt16)getReleaseFromModbusVer(packetANSWER.ToByteArray(), isModbusDirectConnection);
                                break;
                            }
                            else
                                throw new DeviceResponseFormatException();

                        }
                    }
                }
                catch (TimeoutException)
                {

                    throw new TimeoutException();
                }
                Thread.Sleep(ANSWER_RETRY_PERIOD);
            }
            return deviceFamilyAndRelease;
        }

        //this function validates if the command that the response packet refers to, is the command sent.
        private bool VerifyCommandOnModbusResponse(Packet responsePacket, Byte command, bool isDirectSerialConnection)
        {
            var commandByte = isDirectSerialConnection ? 1 : 7;

            if (responsePacket.ToByteArray()[commandByte] == command)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Makes a single attempt with no retry loop. It throws DeviceResponseNackException on a
        /// Nack and DeviceResponseFormatException when the echo does not match. Unlike the family
        /// read, it checks no packet type other than Nack before looking at the bytes.
        /// </summary>
        private UInt16 readDeviceCode(DeviceProxy.ProtocolType protocolType, string address, Int32 baudrate, DeviceProxy.ParityType parityType, bool isModbusDirectConnection)
        {
            UInt16 deviceCode = 0;
            Byte commandByte = 0;
            Byte subcommandByte = 0;

            switch (protocolType)
            {
                case DeviceProxy.ProtocolType.Micronet:
                    commandByte = 0xD6; //ver command byte
                    subcommandByte = 2; //gerer13 code device subcommandByte
                    break;
                case DeviceProxy.ProtocolType.Modbus:
                    commandByte = 0x2B; //CUSTOM_VER
                    subcommandByte = 1; //READ CODE 
                    break;
                default: break;
            }
            
            Packet packet = createPacket(protocolType, commandByte, subcommandByte, Convert.ToByte(address), baudrate, parityType, isModbusDirectConnection);

            try
            {
                Packet packetCommandCodeReadANSWER = Port.Instance.SendPacket(packet, isModbusDirectConnection);

                if (packetCommandCodeReadANSWER.Type == Packet.PacketType.Nack)
                    throw new DeviceResponseNackException();

                switch (protocolType)
                {
                    case DeviceProxy.ProtocolType.Micronet:
                        // Besides the id 0x56, byte 6 must echo subcommand 2.
                        if (packetCommandCodeReadANSWER.ToByteArray()[2] == 0x56 && (packetCommandCodeReadANSWER.ToByteArray()[6] == 2))
                        {
                            deviceCode = (UInt16)getDeviceCodeFromMicronetVer(packetCommandCodeReadANSWER.ToByteArray());
                        }
                        else
                            throw new DeviceResponseFormatException();

                        break;
                    case DeviceProxy.ProtocolType.Modbus:
                        if (VerifyCommandOnModbusResponse(packetCommandCodeReadANSWER, 0x2B, isModbusDirectConnection))
                        {
                            deviceCode = (UInt16)getDeviceCodeFromModbusVer(packetCommandCodeReadANSWER.ToByteArray(), isModbusDirectConnection);
                        }
                        else
                            throw new DeviceResponseFormatException();
                        break;
                }

            }
            catch (TimeoutException)
            {
                throw new TimeoutException();
            }
            return deviceCode;
        }

        /// <summary>
        /// Same shape as readDeviceCode. For Micronet, byte 6 must echo subcommand 10. For Modbus
        /// the PCH is read from the same character offsets that getFamilyFromModbusVer uses.
        /// </summary>
        private UInt16 readPCH(DeviceProxy.ProtocolType protocolType, string address, Int32 baudrate, DeviceProxy.ParityType parityType, bool isModbusDirectConnection)
        {
            UInt16 deviceCode = 0;
            Byte commandByte = 0;
            Byte subcommandByte = 0;

            switch (protocolType)
            {
                case DeviceProxy.ProtocolType.Micronet:
                    commandByte = 0xD6; //ver command byte
                    subcommandByte = 10; //PCH subcommandByte
                    break;
                case DeviceProxy.ProtocolType.Modbus:
                    commandByte = 0x2B; //CUSTOM_VER
                    subcommandByte = 1; //READ CODE (answer also holds PCH)
                    break;
                default: break;
            }

            // The answer value is returned in a variable named deviceCode, but it holds the PCH.
            Packet packet = createPacket(protocolType, commandByte, subcommandByte, Convert.ToByte(address), baudrate, parityType, isModbusDirectConnection);

            try
            {
                Packet packetCommandCodeReadANSWER = Port.Instance.SendPacket(packet, isModbusDirectConnection);

                if (packetCommandCodeReadANSWER.Type == Packet.PacketType.Nack)
                    throw new DeviceResponseNackException();

                switch (protocolType)
                {
                    case DeviceProxy.ProtocolType.Micronet:
                        if (packetCommandCodeReadANSWER.ToByteArray()[2] == 0x56 && (packetCommandCodeReadANSWER.ToByteArray()[6] == 10))
                        {
                            deviceCode = (UInt16)getPCHFromMicronetVer(packetCommandCodeReadANSWER.ToByteArray());
                        }
                        else
                            throw new DeviceResponseFormatException();

                        break;
                    case DeviceProxy.ProtocolType.Modbus:
                        if (VerifyCommandOnModbusResponse(packetCommandCodeReadANSWER, 0x2B, isModbusDirectConnection))
                        {
                            deviceCode = (UInt16)getPCHFromModbusVer(packetCommandCodeReadANSWER.ToByteArray(), isModbusDirectConnection);
                        }
                        else
                            throw new DeviceResponseFormatException();
                        break;
                }

            }
            catch (TimeoutException)
            {
                throw new TimeoutException();
            }
            return deviceCode;
        }

        /// <summary>
        /// Builds the wire packet. The Renvora packet type comes from the command byte. A direct
        /// Modbus link gets the bare protocol frame. Otherwise the frame is wrapped in passthrough
        /// and interface headers with a trailing CRC.
        /// </summary>
        private Packet createPacket(DeviceProxy.ProtocolType protocolType, Byte commandId, Byte subcommandId, Byte addressDevice, int baudrate, DeviceProxy.ParityType parityType, bool isModbusDirectConnection)
        {
            byte[] message = null;
            switch (protocolType)
            {
                case DeviceProxy.ProtocolType.Micronet:
                    message = Packet.MicronetHelper.CreatePacket(addressDevice, commandId, subcommandId);
                    break;
                case DeviceProxy.ProtocolType.Modbus:
                    message = Packet.ModbusHelper.CreatePacket(addressDevice, commandId, subcommandId);
                    break;
                default: break;
            }

            Packet completePacket = new Packet(Packet.ProtocolType.Renvora, Packet.RenvoraHelper.GetPacketTypeFromCommand(commandId));

            // On a direct Modbus link the bare Modbus frame is sent with no Renvora headers or
            // CRC.
            if (isModbusDirectConnection)
            {
                completePacket.Add(message);
            }
            else
            {
                //The new ally module already knows the device address, so there is no need to pass it to
                //the ally module in the header interface.
                byte[] headerInterface = Packet.RenvoraHelper.CreatePacketHeaderInterface(protocolType, message.Length, baudrate, parityType);

                // The passthrough length counts the interface header and message as they are
                // before Check82ForSend changes them.
                byte[] headerPasstrough = Packet.RenvoraHelper.CreatePacketHeaderPassthrough(16, headerInterface.Length + message.Length);

                Packet packetRaw = new Packet(Packet.ProtocolType.Renvora, Packet.PacketType.PhysicalRead);

                packetRaw.Add(headerPasstrough);
                packetRaw.Add(headerInterface);
                packetRaw.Add(message);

                // The CRC must be computed on the untransformed bytes, so it comes before the
                // transformations below. It skips byte 0, as the other CRCs here do.
                byte[] packetCRC = Packet.RenvoraHelper.CreatePacketCRC(packetRaw.ToByteArray(), 1, packetRaw.Length - 1);

                //Se aplica el 82 tan solo al convertir el PhysicalRead para envio
                headerInterface = Packet.RenvoraHelper.Check82ForSend(headerInterface);
                message = Packet.RenvoraHelper.Check82ForSend(message);
                packetCRC = Packet.RenvoraHelper.Check82ForSend(packetCRC);

                // The passthrough header is added as built and is never passed through
                // Check82ForSend, unlike the three parts after it.
                completePacket.Add(headerPasstrough);
                completePacket.Add(headerInterface);
                completePacket.Add(message);
                completePacket.Add(packetCRC);
            }

            return completePacket;
        }

        /// <summary>
        /// Bytes 7 and 8 are swapped into the array because BitConverter reads host order. On a
        /// little-endian host, byte 7 becomes the high byte: 0x01 and 0x2C give 0x012C = 300. The
        /// later cast to UInt16 keeps the bits, so -1 becomes 65535.
        /// </summary>
        private Int16 getFamilyFromMicronetVer(Byte[] answerMessage)
        {
            Byte[] highLow = new Byte[2];
            highLow[0] = answerMessage[8];
            highLow[1] = answerMessage[7];
            return BitConverter.ToInt16(highLow, 0);
        }

        /// <summary>
        /// Same big-endian read as the family, taken from bytes 9 and 10.
        /// </summary>
        private Int16 getReleaseFromMicronetVer(Byte[] answerMessage)
        {
            Byte[] highLow = new Byte[2];
            highLow[0] = answerMessage[10];
            highLow[1] = answerMessage[9];
            return BitConverter.ToInt16(highLow, 0);
        }

        /// <summary>
        /// Reads four ASCII characters at index 10 on a direct link or 16 when wrapped, and parses
        /// them as hex. Non-hex characters make Convert.ToInt32 throw FormatException.
        /// </summary>
        private int getFamilyFromModbusVer(Byte[] answerMessage, bool isDirectConnection)
        {
            var commandByte = isDirectConnection ? 10 : 16;
            Encoding enc = System.Text.Encoding.ASCII;
            string familyString = enc.GetString(answerMessage, commandByte, 4);

            return Convert.ToInt32(familyString, 16);
        }

        /// <summary>
        /// Uses the same offsets, 15 and 21, as getDeviceCodeFromModbusVer, which reads its own
        /// answer.
        /// </summary>
        private int getReleaseFromModbusVer(Byte[] answerMessage, bool isDirectConnection)
        {
            var commandByte = isDirectConnection ? 15 : 21;
            Encoding enc = System.Text.Encoding.ASCII;
            string releaseString = enc.GetString(answerMessage, commandByte, 4);

            return Convert.ToInt32(releaseString, 16); ;
        }

        /// <summary>
        /// Same bytes 7 and 8 as the family, but taken from the answer to subcommand 2.
        /// </summary>
        private Int16 getDeviceCodeFromMicronetVer(Byte[] answerMessage)
        {
            Byte[] highLow = new Byte[2];
            highLow[0] = answerMessage[8];
            highLow[1] = answerMessage[7];
            return BitConverter.ToInt16(highLow, 0);
        }

        /// <summary>
        /// Taken from the answer to subcommand 10, at the same bytes 7 and 8.
        /// </summary>
        private Int16 getPCHFromMicronetVer(Byte[] answerMessage)
        {
            Byte[] highLow = new Byte[2];
            highLow[0] = answerMessage[8];
            highLow[1] = answerMessage[7];
            return BitConverter.ToInt16(highLow, 0);
        }

        /// <summary>
        /// Four ASCII hex characters at 15 on a direct link or 21 when wrapped.
        /// </summary>
        private int getDeviceCodeFromModbusVer(Byte[] answerMessage, bool isDirectConnection)
        {
            var commandByte = isDirectConnection ? 15 : 21;
            Encoding enc = System.Text.Encoding.ASCII;
            string codeString = enc.GetString(answerMessage, commandByte, 4);

            return Convert.ToInt32(codeString, 16);
        }

        /// <summary>
        /// Same offsets as getFamilyFromModbusVer, applied to the READ CODE answer.
        /// </summary>
        private int getPCHFromModbusVer(Byte[] answerMessage, bool isDirectConnection)
        {
            var commandByte = isDirectConnection ? 10 : 16;
            Encoding enc = System.Text.Encoding.ASCII;
            string PCHString = enc.GetString(answerMessage, commandByte, 4);

            return Convert.ToInt32(PCHString, 16);
        }

        /// <summary>
        /// Relies on _portName from Detect. The handler is attached before the final Open, so it is
        /// in place as soon as the port opens in its true-flag mode. Calling this twice attaches
        /// the handler twice, and each frame is then handled and acknowledged twice.
        /// </summary>
        public void StartReceiveData(int baudRate)
        {
            //Open Port
            Port.Instance.Open(_portName);
            //Force secondary serial port settings
            setSecondSerialPort(DeviceProxy.DeviceManagerMode.Slave, baudRate, SLAVE_DEVICE_PARITY_TYPE);
            //Required to change port settings.
            Port.Instance.Close();
            //Hook receive command notification
            Port.Instance.DataReceived += new Port.DataReceiveHandler(Instance_DataReceived);
            //Reopen port
            Port.Instance.Open(_portName, true);
        }

        /// <summary>
        /// Sends the mode, baudrate and parity request up to three times and returns on the first
        /// Ack. A non-Ack answer sleeps before retrying, while a timeout retries at once. If no Ack
        /// comes, it returns silently. An IOException is not caught.
        /// </summary>
        private void setSecondSerialPort(DeviceProxy.DeviceManagerMode deviceManagerMode, int baudRate, DeviceProxy.ParityType parityType)
        {
            Packet packetSetSecondSerialPort = new Packet(Packet.ProtocolType.Renvora, Packet.PacketType.PhysicalRead);

            byte[] bytesSetSecondSerialPort = Packet.RenvoraHelper.CreatePacketSetSecondSerialPort(deviceManagerMode, baudRate, parityType);
            packetSetSecondSerialPort.Add(bytesSetSecondSerialPort);

            byte[] packetCRC = Packet.RenvoraHelper.CreatePacketCRC(packetSetSecondSerialPort.ToByteArray(), 1, bytesSetSecondSerialPort.Length - 1);

            packetSetSecondSerialPort.Add(packetCRC);

            for (int answerRetries = 0; answerRetries < ANSWER_RETRY_MAX; answerRetries++)
            {
                try
                {
                    Packet packetANSWER = Port.Instance.SendPacket(packetSetSecondSerialPort, false);

                    if (packetANSWER.Type == Packet.PacketType.Ack)
                        return;

                    Thread.Sleep(ANSWER_RETRY_PERIOD);
                }
                catch (TimeoutException)
                {
                    //continue with retry loop.
                }
            }
        }

        /// <summary>
        /// Checks in order: CRC, then destination 0x31, then command 0x93. A bad CRC or another
        /// destination is dropped with no reply. A wrong command gets a NoAck. A good frame is
        /// acknowledged before DataReceived is raised, so a subscriber that throws cannot stop the
        /// ACK.
        /// </summary>
        void Instance_DataReceived(byte[] receivedBuffer)
        {
            //CRC
            bool isPacketCorrect = Packet.RenvoraHelper.ValidateCRC(receivedBuffer);

            if (!isPacketCorrect) { return; }
            //Destination address
            isPacketCorrect = Packet.RenvoraHelper.ValidateDestinationAddress(receivedBuffer, (Byte)0x31);

            if (!isPacketCorrect) { return; } //not commanded to gateway address: don't care about command and address
            bool isCommandCorrect = Packet.RenvoraHelper.ValidateCommand(receivedBuffer, (Byte)0x93);

            //Command
            if (isCommandCorrect)
            {
                Byte sourceAddress = Packet.RenvoraHelper.GetSourceAddress(receivedBuffer);
                sendPacketAck(sourceAddress);
                //Obtain data from packet
                Int16 startAddress = Packet.RenvoraHelper.GetPacketWRFStartAddress(receivedBuffer);
                Byte[] dataReceived = Packet.RenvoraHelper.GetPacketWRFData(receivedBuffer);
                notifyDataReceived(startAddress, dataReceived);
            }
            else
            {
                Byte sourceAddress = Packet.RenvoraHelper.GetSourceAddress(receivedBuffer);
                sendPacketNoAck(sourceAddress);
            }
        }

        /// <summary>
        /// Sent without waiting for an answer. Timeouts are swallowed so the receive handler keeps
        /// running.
        /// </summary>
        private void sendPacketAck(Byte deviceAddress)
        {
            Byte[] packetAck = Packet.RenvoraHelper.CreatePacketAck(deviceAddress);

            try
            {
                Port.Instance.SendPacketWithNoAnswer(packetAck);
            }
            catch (TimeoutException) { }
        }

        /// <summary>
        /// Same as sendPacketAck, but with a NoAck packet.
        /// </summary>
        private void sendPacketNoAck(Byte deviceAddress)
        {
            Byte[] packetNack = Packet.RenvoraHelper.CreatePacketNoAck(deviceAddress);

            try
            {
                Port.Instance.SendPacketWithNoAnswer(packetNack);
            }
            catch (TimeoutException) { }
        }

        /// <summary>
        /// Removal works with a new delegate because delegates compare equal by target and method.
        /// The port is then reopened with plain Open, switched back to master mode and left closed.
        /// </summary>
        public void StopReceivingData()
        {
            //Unhook receive command notification
            Port.Instance.DataReceived -= new Port.DataReceiveHandler(Instance_DataReceived);


            //Close port
            Port.Instance.Close();
            //Open Port
            Port.Instance.Open(_portName);


            //Force secondary serial port to be in Network Installation Mode
            setSecondSerialPort(DeviceProxy.DeviceManagerMode.Master, MASTER_DEVICE_BAUDRATE, MASTER_DEVICE_PARITY_TYPE);
            //Required to change port settings.
            Port.Instance.Close();
        }

        /// <summary>
        /// Entry point to the single shared proxy.
        /// </summary>
        public static NetworkInterfaceProxy Instance
        {
            get { return NetworkInterfaceProxy._instance; }
        }
    }
}
