using System;
using System.Collections.Generic;

namespace Ixvoto.DeviceManager.Network
{
    public partial class Packet
    {
        /// <summary>
        /// Builds and reads Modbus RTU frames: device address, function, fields, CRC16 (low
        /// byte first). Through the interface the answer comes back inside a passthrough frame,
        /// 6 bytes after its start; on a direct connection it comes back bare.
        /// Registers of TypeP hold one byte each, in their low byte; registers of TypeW hold
        /// two bytes, low byte first in the device memory.
        /// </summary>
        public static class ModbusHelper
        {
            public const byte FUNCTION_READ_HOLDING_REGISTERS = 0x03;
            public const byte FUNCTION_WRITE_MULTIPLE_REGISTERS = 0x10;
            public const byte FUNCTION_CUSTOM_VER = 0x2B;
            public const byte FUNCTION_EXCEPTION_FLAG = 0x80;

            private const int PASSTHROUGH_FRAME_OFFSET = 6;
            private const int INDEX_BYTE_COUNT = 2;
            private const int INDEX_DATA = 3;

            /// <summary>
            /// Function with a subcommand as its only field (e.g. CUSTOM_VER).
            /// </summary>
            public static byte[] CreatePacket(byte deviceAddress, byte commandId, byte subcommandId)
            {
                return addCrc(new List<byte> { deviceAddress, commandId, subcommandId });
            }

            /// <summary>
            /// Read holding registers covering byteCount bytes; the two address bytes travel in
            /// the order the callers pass them.
            /// </summary>
            public static byte[] CreatePacketRDF_TypeP_TypeW(string deviceAddress, byte memoryAddressLsb, byte memoryAddressMsb, byte byteCount, DeviceProxy.ModbusReadWriteType modbusReadType)
            {
                int registerCount = (byteCount + 1) / 2;
                return addCrc(new List<byte> { Convert.ToByte(deviceAddress), FUNCTION_READ_HOLDING_REGISTERS, memoryAddressLsb, memoryAddressMsb, (byte)(registerCount >> 8), (byte)registerCount });
            }

            /// <summary>
            /// Write multiple registers. TypeW swaps the bytes of each word; TypeP puts each byte
            /// in the low byte of its own register, unless the bytes are a straight sequence.
            /// </summary>
            public static byte[] CreatePacketWDF_TypeP_TypeW(string deviceAddress, byte memoryAddressLsb, byte memoryAddressMsb, byte[] data, DeviceProxy.ModbusReadWriteType modbusWriteType, bool isStraightByteSequenceModbusP)
            {
                byte[] registerBytes;
                if (modbusWriteType == DeviceProxy.ModbusReadWriteType.TypeP && !isStraightByteSequenceModbusP)
                {
                    registerBytes = new byte[data.Length * 2];
                    for (int i = 0; i < data.Length; i++)
                    {
                        registerBytes[2 * i + 1] = data[i];
                    }
                }
                else
                {
                    registerBytes = new byte[data.Length + (data.Length % 2)];
                    Array.Copy(data, registerBytes, data.Length);
                    if (modbusWriteType == DeviceProxy.ModbusReadWriteType.TypeW)
                    {
                        registerBytes = swapWordBytes(registerBytes);
                    }
                }

                int registerCount = registerBytes.Length / 2;
                List<byte> frame = new List<byte> { Convert.ToByte(deviceAddress), FUNCTION_WRITE_MULTIPLE_REGISTERS, memoryAddressLsb, memoryAddressMsb, (byte)(registerCount >> 8), (byte)registerCount, (byte)registerBytes.Length };
                frame.AddRange(registerBytes);
                return addCrc(frame);
            }

            /// <summary>
            /// Data of a read answer passed through the interface, cut to byteCount bytes; TypeW
            /// words are swapped back.
            /// </summary>
            public static byte[] GetDataReadFromResponse(Packet responsePacket, int byteCount, DeviceProxy.ModbusReadWriteType modbusReadType)
            {
                byte[] frame = responsePacket.ToByteArray();
                byte[] registerBytes = new byte[frame[PASSTHROUGH_FRAME_OFFSET + INDEX_BYTE_COUNT]];
                Array.Copy(frame, PASSTHROUGH_FRAME_OFFSET + INDEX_DATA, registerBytes, 0, registerBytes.Length);
                if (modbusReadType == DeviceProxy.ModbusReadWriteType.TypeW)
                {
                    registerBytes = swapWordBytes(registerBytes);
                }
                byte[] data = new byte[Math.Min(byteCount, registerBytes.Length)];
                Array.Copy(registerBytes, data, data.Length);
                return data;
            }

            /// <summary>
            /// Data of a read answer on a direct connection, as the device sent it.
            /// </summary>
            public static byte[] GetDataReadFromResponseIfModbusDirect(Packet responsePacket)
            {
                byte[] frame = responsePacket.ToByteArray();
                byte[] data = new byte[frame[INDEX_BYTE_COUNT]];
                Array.Copy(frame, INDEX_DATA, data, 0, data.Length);
                return data;
            }

            /// <summary>
            /// Modbus CRC16: initial value 0xFFFF, reflected polynomial 0xA001, low byte first.
            /// </summary>
            internal static byte[] CalculateCRC(byte[] frame, int length)
            {
                uint crc16 = 0xFFFF;
                for (int i = 0; i < length; i++)
                {
                    crc16 ^= frame[i];
                    for (int j = 0; j < 8; j++)
                    {
                        crc16 = ((crc16 & 0x0001) != 0) ? (crc16 >> 1) ^ 0xA001 : crc16 >> 1;
                    }
                }
                return new byte[] { (byte)(crc16 & 0xFF), (byte)((crc16 >> 8) & 0xFF) };
            }

            /// <summary>
            /// Kind of a bare Modbus answer, from its function byte.
            /// </summary>
            internal static PacketType GetPacketTypeFromAnswer(byte[] frame)
            {
                byte function = frame[1];
                if ((function & FUNCTION_EXCEPTION_FLAG) != 0)
                {
                    return PacketType.Nack;
                }
                switch (function)
                {
                    case FUNCTION_CUSTOM_VER:
                        return PacketType.Ver;
                    case FUNCTION_READ_HOLDING_REGISTERS:
                        return PacketType.LogicalRW;
                    default:
                        return PacketType.PhysicalWrite;
                }
            }

            private static byte[] addCrc(List<byte> frame)
            {
                byte[] frameBytes = frame.ToArray();
                frame.AddRange(CalculateCRC(frameBytes, frameBytes.Length));
                return frame.ToArray();
            }

            private static byte[] swapWordBytes(byte[] bytes)
            {
                byte[] swapped = new byte[bytes.Length];
                for (int i = 0; i + 1 < bytes.Length; i += 2)
                {
                    swapped[i] = bytes[i + 1];
                    swapped[i + 1] = bytes[i];
                }
                return swapped;
            }
        }
    }
}
