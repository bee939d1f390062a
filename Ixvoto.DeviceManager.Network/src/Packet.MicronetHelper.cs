using System;
using System.Collections.Generic;

namespace Ixvoto.DeviceManager.Network
{
    public partial class Packet
    {
        /// <summary>
        /// Builds and reads Micronet frames, which the interface passes on to the device.
        /// A frame is: STX, device address, command, body length, two parameter bytes (memory
        /// address, or area and index), the body, and a checksum (sum of every byte after STX,
        /// modulo 256). A device answers with its command less bit 7 (0xD6 gives 0x56) and the
        /// same layout, or with a single ACK or NAK byte.
        /// </summary>
        public static class MicronetHelper
        {
            public const byte STX = 0x02;
            public const byte ACK = 0x06;
            public const byte NAK = 0x15;

            public const byte COMMAND_READ_PHYSICAL = 0xD1;
            public const byte COMMAND_WRITE_PHYSICAL = 0xD2;
            public const byte COMMAND_READ_EXTENDED = 0xD3;
            public const byte COMMAND_WRITE_EXTENDED = 0xD4;
            public const byte COMMAND_READ_LOGICAL = 0xD5;
            public const byte COMMAND_VER = 0xD6;
            public const byte COMMAND_WRITE_LOGICAL = 0xD7;
            public const byte ANSWER_COMMAND_MASK = 0x7F;

            private const int INDEX_COMMAND = 2;
            private const int INDEX_BODY_LENGTH = 3;
            private const int INDEX_BODY = 6;

            /// <summary>
            /// Command with a subcommand as its only body byte (e.g. the version requests).
            /// </summary>
            public static byte[] CreatePacket(byte deviceAddress, byte commandId, byte subcommandId)
            {
                return createFrame(deviceAddress, commandId, 0, 0, new byte[] { subcommandId });
            }

            /// <summary>
            /// Read of byteCount bytes of the device memory; the two address bytes travel in the
            /// order the callers pass them.
            /// </summary>
            public static byte[] CreatePacketRDF(string deviceAddress, byte memoryAddressLsb, byte memoryAddressMsb, byte byteCount)
            {
                return createFrame(Convert.ToByte(deviceAddress), COMMAND_READ_PHYSICAL, memoryAddressLsb, memoryAddressMsb, new byte[] { byteCount });
            }

            public static byte[] CreatePacketWDF(string deviceAddress, byte memoryAddressLsb, byte memoryAddressMsb, byte[] data)
            {
                return createFrame(Convert.ToByte(deviceAddress), COMMAND_WRITE_PHYSICAL, memoryAddressLsb, memoryAddressMsb, data);
            }

            public static byte[] CreatePacketReadExtended(string deviceAddress, byte area, byte index)
            {
                return createFrame(Convert.ToByte(deviceAddress), COMMAND_READ_EXTENDED, area, index, new byte[0]);
            }

            public static byte[] CreatePacketWriteExtended(string deviceAddress, byte area, byte index, byte[] data)
            {
                return createFrame(Convert.ToByte(deviceAddress), COMMAND_WRITE_EXTENDED, area, index, data);
            }

            public static byte[] CreatePacketReadLogical(string deviceAddress, byte area, byte index)
            {
                return createFrame(Convert.ToByte(deviceAddress), COMMAND_READ_LOGICAL, area, index, new byte[0]);
            }

            public static byte[] CreatePacketWriteLogical(string deviceAddress, byte area, byte index, byte[] data)
            {
                return createFrame(Convert.ToByte(deviceAddress), COMMAND_WRITE_LOGICAL, area, index, data);
            }

            public static byte[] GetDataReadFromResponse(Packet responsePacket)
            {
                return getBody(responsePacket.ToByteArray());
            }

            public static byte[] GetDataReadFromExtendedResponse(Packet responsePacket)
            {
                return getBody(responsePacket.ToByteArray());
            }

            public static byte[] GetDataReadFromLogicalResponse(Packet responsePacket)
            {
                return getBody(responsePacket.ToByteArray());
            }

            /// <summary>
            /// Sum of the bytes after STX, modulo 256.
            /// </summary>
            internal static byte CalculateChecksum(byte[] frame, int startIndex, int length)
            {
                int sum = 0;
                for (int i = startIndex; i < startIndex + length; i++)
                {
                    sum += frame[i];
                }
                return (byte)sum;
            }

            /// <summary>
            /// Kind of a received Micronet frame: a version answer or an answer carrying data.
            /// </summary>
            internal static PacketType GetPacketTypeFromAnswer(byte[] frame)
            {
                if (frame[INDEX_COMMAND] == (COMMAND_VER & ANSWER_COMMAND_MASK))
                {
                    return PacketType.Ver;
                }
                return PacketType.LogicalRW;
            }

            private static byte[] createFrame(byte deviceAddress, byte command, byte parameter1, byte parameter2, byte[] body)
            {
                List<byte> frame = new List<byte>();
                frame.Add(STX);
                frame.Add(deviceAddress);
                frame.Add(command);
                frame.Add((byte)body.Length);
                frame.Add(parameter1);
                frame.Add(parameter2);
                frame.AddRange(body);
                byte[] frameBytes = frame.ToArray();
                frame.Add(CalculateChecksum(frameBytes, 1, frameBytes.Length - 1));
                return frame.ToArray();
            }

            private static byte[] getBody(byte[] frame)
            {
                byte[] body = new byte[frame[INDEX_BODY_LENGTH]];
                Array.Copy(frame, INDEX_BODY, body, 0, body.Length);
                return body;
            }
        }
    }
}
