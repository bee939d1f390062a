using System;
using System.Collections.Generic;

namespace Ixvoto.DeviceManager.Network
{
    public partial class Packet
    {
        /// <summary>
        /// Builds and reads the frames of the Renvora network interface.
        /// A frame is: start byte 0x82, destination address, source address, command, the
        /// command's fields, and a CRC16 (initial value 0xFFFF, reflected polynomial 0xA001,
        /// high byte first) over every byte after the start byte. Inside a frame sent to the
        /// interface a 0x82 byte is doubled (Check82ForSend), so that only the start byte stands
        /// alone.
        /// </summary>
        public static class RenvoraHelper
        {
            #region Frame constants

            public const byte START_BYTE = 0x82;
            /// <summary>
            /// Address of the device manager (the PC) on the interface.
            /// </summary>
            public const byte DEVICE_MANAGER_ADDRESS = 0x31;
            /// <summary>
            /// Address of the network interface itself.
            /// </summary>
            public const byte INTERFACE_ADDRESS = 0x01;

            public const byte COMMAND_ACK = 0x06;
            public const byte COMMAND_NACK = 0x15;
            public const byte COMMAND_RDF = 0x92;
            public const byte COMMAND_WRF = 0x93;
            public const byte COMMAND_LOGICAL_OPERATION = 0x9A;
            public const byte COMMAND_PASSTHROUGH = 0x9C;
            public const byte COMMAND_SET_SECOND_SERIAL_PORT = 0x9E;
            public const byte COMMAND_DEVICE_RESET = 0x9F;

            private const byte MICRONET_COMMAND_VER = 0xD6;
            private const byte MODBUS_COMMAND_CUSTOM_VER = 0x2B;

            private const int INDEX_DESTINATION = 1;
            private const int INDEX_SOURCE = 2;
            private const int INDEX_COMMAND = 3;
            private const int INDEX_WRF_ADDRESS_HIGH = 5;
            private const int INDEX_WRF_ADDRESS_LOW = 6;
            private const int INDEX_WRF_COUNT = 7;
            private const int INDEX_WRF_DATA = 8;
            private const int INDEX_LOGICAL_DATA_LENGTH = 5;
            private const int INDEX_LOGICAL_DATA = 6;
            private const int INDEX_PASSTHROUGH_LENGTH = 4;
            private const int CRC_LENGTH = 2;

            #endregion

            /// <summary>
            /// Logical operations carried by the COMMAND_LOGICAL_OPERATION frame.
            /// </summary>
            public enum LogicalOpCode : byte
            {
                ReadWriteMFK = 0x01
            }

            #region Request frames

            /// <summary>
            /// Header of a logical operation: start, interface, device manager, command,
            /// operation code and the length of the data the operation carries.
            /// </summary>
            public static byte[] CreateLogicalOpPacketHeader(byte logicalOpCode, byte dataLength)
            {
                return new byte[] { START_BYTE, INTERFACE_ADDRESS, DEVICE_MANAGER_ADDRESS, COMMAND_LOGICAL_OPERATION, logicalOpCode, dataLength };
            }

            /// <summary>
            /// MFK command: data qualifier (1 read, 0 write), the 32-bit key address high byte
            /// first, the byte count, then the data of a write.
            /// </summary>
            public static byte[] CreateMFKPacketCommand(bool isReadPacket, byte[] dataToWrite, byte byteCount, uint eepromAddress)
            {
                List<byte> command = new List<byte>();
                command.Add(isReadPacket ? (byte)1 : (byte)0);
                command.Add((byte)(eepromAddress >> 24));
                command.Add((byte)(eepromAddress >> 16));
                command.Add((byte)(eepromAddress >> 8));
                command.Add((byte)eepromAddress);
                command.Add(byteCount);
                if (!isReadPacket && dataToWrite != null)
                {
                    command.AddRange(dataToWrite);
                }
                return command.ToArray();
            }

            /// <summary>
            /// Read request of a block of the interface memory: start, interface, device
            /// manager, RDF, address high and low byte, byte count.
            /// </summary>
            public static byte[] CreatePacketRDF(byte addressHigh, byte addressLow, byte byteCount)
            {
                return new byte[] { START_BYTE, INTERFACE_ADDRESS, DEVICE_MANAGER_ADDRESS, COMMAND_RDF, addressHigh, addressLow, byteCount };
            }

            /// <summary>
            /// Header that makes the interface pass the rest of the frame on to its secondary
            /// port: start, destination, device manager, passthrough, length of what follows
            /// (interface header and message).
            /// </summary>
            public static byte[] CreatePacketHeaderPassthrough(byte destinationAddress, int length)
            {
                return new byte[] { START_BYTE, destinationAddress, DEVICE_MANAGER_ADDRESS, COMMAND_PASSTHROUGH, (byte)length };
            }

            /// <summary>
            /// Line settings the interface uses to pass the message on: protocol, message
            /// length, baud rate in hundreds (high byte first) and parity.
            /// </summary>
            public static byte[] CreatePacketHeaderInterface(DeviceProxy.ProtocolType protocolType, int messageLength, int baudrate, DeviceProxy.ParityType parityType)
            {
                int baudrateHundreds = baudrate / 100;
                return new byte[] { (byte)protocolType, (byte)messageLength, (byte)(baudrateHundreds >> 8), (byte)baudrateHundreds, (byte)parityType };
            }

            /// <summary>
            /// Sets the role, baud rate and parity of the interface secondary port.
            /// </summary>
            public static byte[] CreatePacketSetSecondSerialPort(DeviceProxy.DeviceManagerMode deviceManagerMode, int baudrate, DeviceProxy.ParityType parityType)
            {
                int baudrateHundreds = baudrate / 100;
                return new byte[] { START_BYTE, INTERFACE_ADDRESS, DEVICE_MANAGER_ADDRESS, COMMAND_SET_SECOND_SERIAL_PORT, (byte)deviceManagerMode, (byte)(baudrateHundreds >> 8), (byte)baudrateHundreds, (byte)parityType };
            }

            /// <summary>
            /// Switches the power of the port at the destination address on (1) or off (0).
            /// </summary>
            public static byte[] CreatePacketDeviceReset(byte destinationAddress, bool powerOn)
            {
                return new byte[] { START_BYTE, destinationAddress, DEVICE_MANAGER_ADDRESS, COMMAND_DEVICE_RESET, powerOn ? (byte)1 : (byte)0 };
            }

            /// <summary>
            /// Complete acknowledge frame, CRC included, to the given address.
            /// </summary>
            public static byte[] CreatePacketAck(byte destinationAddress)
            {
                return createShortFrame(destinationAddress, COMMAND_ACK);
            }

            /// <summary>
            /// Complete not-acknowledge frame, CRC included, to the given address.
            /// </summary>
            public static byte[] CreatePacketNoAck(byte destinationAddress)
            {
                return createShortFrame(destinationAddress, COMMAND_NACK);
            }

            private static byte[] createShortFrame(byte destinationAddress, byte command)
            {
                byte[] frame = new byte[] { START_BYTE, destinationAddress, DEVICE_MANAGER_ADDRESS, command };
                byte[] crc = CreatePacketCRC(frame, 1, frame.Length - 1);
                byte[] completeFrame = new byte[frame.Length + CRC_LENGTH];
                Array.Copy(frame, completeFrame, frame.Length);
                Array.Copy(crc, 0, completeFrame, frame.Length, CRC_LENGTH);
                return completeFrame;
            }

            /// <summary>
            /// The packet type a device command asks for: the version commands of Micronet and
            /// Modbus are Ver, any other command is passed through.
            /// </summary>
            public static PacketType GetPacketTypeFromCommand(byte commandId)
            {
                switch (commandId)
                {
                    case MICRONET_COMMAND_VER:
                    case MODBUS_COMMAND_CUSTOM_VER:
                        return PacketType.Ver;
                    default:
                        return PacketType.Passthrough;
                }
            }

            #endregion

            #region CRC and 0x82 coding

            /// <summary>
            /// CRC16 of length bytes from startIndex: initial value 0xFFFF, reflected polynomial
            /// 0xA001, returned high byte first.
            /// </summary>
            public static byte[] CreatePacketCRC(byte[] packet, int startIndex, int length)
            {
                uint crc16 = 0xFFFF;
                for (int i = startIndex; i < startIndex + length; i++)
                {
                    crc16 = crc16 ^ packet[i];
                    for (int j = 0; j < 8; j++)
                    {
                        if ((crc16 & 0x0001) == 0x0001)
                        {
                            crc16 = (crc16 >> 1) ^ 0xA001;
                        }
                        else
                        {
                            crc16 = crc16 >> 1;
                        }
                    }
                }
                return new byte[] { (byte)((crc16 >> 8) & 0xFF), (byte)(crc16 & 0xFF) };
            }

            /// <summary>
            /// Doubles every 0x82 byte, so that a lone 0x82 on the line always starts a frame.
            /// </summary>
            public static byte[] Check82ForSend(byte[] bytes)
            {
                List<byte> checkedBytes = new List<byte>();
                foreach (byte b in bytes)
                {
                    checkedBytes.Add(b);
                    if (b == START_BYTE)
                    {
                        checkedBytes.Add(START_BYTE);
                    }
                }
                return checkedBytes.ToArray();
            }

            /// <summary>
            /// Reverse of Check82ForSend on a received frame: after the start byte each doubled
            /// 0x82 becomes one.
            /// </summary>
            internal static byte[] Remove82FromReceived(byte[] frame)
            {
                List<byte> plainBytes = new List<byte>();
                for (int i = 0; i < frame.Length; i++)
                {
                    plainBytes.Add(frame[i]);
                    if (i > 0 && frame[i] == START_BYTE && i + 1 < frame.Length && frame[i + 1] == START_BYTE)
                    {
                        i++;
                    }
                }
                return plainBytes.ToArray();
            }

            #endregion

            #region Received frames

            /// <summary>
            /// True when the last two bytes are the CRC of the bytes between the start byte and
            /// them.
            /// </summary>
            public static bool ValidateCRC(byte[] frame)
            {
                if (frame == null || frame.Length < INDEX_COMMAND + 1 + CRC_LENGTH)
                {
                    return false;
                }
                byte[] crc = CreatePacketCRC(frame, 1, frame.Length - 1 - CRC_LENGTH);
                return crc[0] == frame[frame.Length - 2] && crc[1] == frame[frame.Length - 1];
            }

            public static bool ValidateDestinationAddress(byte[] frame, byte destinationAddress)
            {
                return frame[INDEX_DESTINATION] == destinationAddress;
            }

            public static bool ValidateCommand(byte[] frame, byte command)
            {
                return frame[INDEX_COMMAND] == command;
            }

            public static byte GetSourceAddress(byte[] frame)
            {
                return frame[INDEX_SOURCE];
            }

            /// <summary>
            /// Start address of the data of a WRF frame (high byte first).
            /// </summary>
            public static short GetPacketWRFStartAddress(byte[] frame)
            {
                return (short)((frame[INDEX_WRF_ADDRESS_HIGH] << 8) | frame[INDEX_WRF_ADDRESS_LOW]);
            }

            /// <summary>
            /// Data of a WRF frame: byte count at index 7, data from index 8.
            /// </summary>
            public static byte[] GetPacketWRFData(byte[] frame)
            {
                byte[] data = new byte[frame[INDEX_WRF_COUNT]];
                Array.Copy(frame, INDEX_WRF_DATA, data, 0, data.Length);
                return data;
            }

            /// <summary>
            /// Data of the answer to an MFK read: data length at index 5, data from index 6.
            /// </summary>
            public static byte[] GetDataReadFromMfkReadResponse(Packet responsePacket)
            {
                byte[] frame = responsePacket.ToByteArray();
                byte[] data = new byte[frame[INDEX_LOGICAL_DATA_LENGTH]];
                Array.Copy(frame, INDEX_LOGICAL_DATA, data, 0, data.Length);
                return data;
            }

            /// <summary>
            /// The protection block holds each byte followed by its complement. The plain bytes
            /// are the version (2 bytes, high first), the serial number (4 bytes, high first) and
            /// the authorization level. A byte whose complement does not match gives null.
            /// </summary>
            public static NetworkInterfaceInformation? DecryptProtectionInformation(byte[] protectionInformation)
            {
                byte[] plain = new byte[protectionInformation.Length / 2];
                for (int i = 0; i < plain.Length; i++)
                {
                    if ((byte)~protectionInformation[2 * i] != protectionInformation[2 * i + 1])
                    {
                        return null;
                    }
                    plain[i] = protectionInformation[2 * i];
                }

                NetworkInterfaceInformation information;
                information.Version = (ushort)((plain[0] << 8) | plain[1]);
                information.SerialNumber = (uint)((plain[2] << 24) | (plain[3] << 16) | (plain[4] << 8) | plain[5]);
                information.Authorization = (AuthorizationLevel)plain[6];
                return information;
            }

            /// <summary>
            /// True when the bytes received hold a whole Renvora frame whose length its header
            /// gives: ACK and NACK, a logical operation answer (data length at index 5), a WRF
            /// (byte count at index 7) or a passthrough answer (length at index 4). For any other
            /// frame the end is not known from the header.
            /// </summary>
            internal static bool IsFrameComplete(byte[] received)
            {
                if (received.Length == 0 || received[0] != START_BYTE)
                {
                    return false;
                }
                int trailing82 = 0;
                for (int i = received.Length - 1; i > 0 && received[i] == START_BYTE; i--)
                {
                    trailing82++;
                }
                if (trailing82 % 2 == 1)
                {
                    // the last 0x82 waits for its double
                    return false;
                }
                byte[] frame = Remove82FromReceived(received);
                if (frame.Length <= INDEX_COMMAND)
                {
                    return false;
                }
                int length;
                switch (frame[INDEX_COMMAND])
                {
                    case COMMAND_ACK:
                    case COMMAND_NACK:
                        length = INDEX_COMMAND + 1 + CRC_LENGTH;
                        break;
                    case COMMAND_LOGICAL_OPERATION:
                        if (frame.Length <= INDEX_LOGICAL_DATA_LENGTH) return false;
                        length = INDEX_LOGICAL_DATA + frame[INDEX_LOGICAL_DATA_LENGTH] + CRC_LENGTH;
                        break;
                    case COMMAND_WRF:
                        if (frame.Length <= INDEX_WRF_COUNT) return false;
                        length = INDEX_WRF_DATA + frame[INDEX_WRF_COUNT] + CRC_LENGTH;
                        break;
                    case COMMAND_PASSTHROUGH:
                        if (frame.Length <= INDEX_PASSTHROUGH_LENGTH) return false;
                        length = INDEX_PASSTHROUGH_LENGTH + 1 + frame[INDEX_PASSTHROUGH_LENGTH] + CRC_LENGTH;
                        break;
                    default:
                        return false;
                }
                return frame.Length >= length;
            }

            /// <summary>
            /// Kind of a received Renvora frame, from its command byte.
            /// </summary>
            internal static PacketType GetPacketTypeFromAnswer(byte[] frame)
            {
                switch (frame[INDEX_COMMAND])
                {
                    case COMMAND_ACK:
                        return PacketType.Ack;
                    case COMMAND_WRF:
                        return PacketType.PhysicalWrite;
                    case COMMAND_RDF:
                        return PacketType.PhysicalRead;
                    case COMMAND_LOGICAL_OPERATION:
                        return PacketType.LogicalRW;
                    case COMMAND_PASSTHROUGH:
                        return PacketType.Passthrough;
                    default:
                        return PacketType.Nack;
                }
            }

            #endregion
        }
    }
}
