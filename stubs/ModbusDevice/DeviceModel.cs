// Modbus device stand-in (stubs/ModbusDevice), not part of the program: the device itself. It holds
// coils and 16-bit registers and answers the Modbus functions the data-acquisition engine sends:
// read coils/discrete inputs/holding/input registers (0x01-0x04), write multiple coils (0x0F),
// write multiple registers (0x10), mask write register (0x16), and the Dalvato identification
// request (object id 0x00 family and release, 0x01 CIM and polycarbonate, object code 0x10).
// Requests for another unit are ignored; unknown functions and bad addresses get exception replies.
// The device is described by a text file, one setting a line:
//   unit <id>            the Modbus address (default 1)
//   register <a> <v>     holding/input register a holds v (decimal or 0x hex)
//   coil <a> <0|1>       coil/discrete input a
//   family <text>  release <text>  cim <text>  poly <text>   identification strings (4 ASCII characters each)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace ModbusDevice
{
    /// <summary>
    /// Holds the device's coils and 16-bit registers, which Load fills from the settings file, and
    /// turns each request PDU given to Answer into a reply PDU. Answer picks a handler by function
    /// code. Read and write functions work on the same two maps, and each reply starts with the
    /// unit and function. Answer and GetRegister take the same lock, so a register can be read from
    /// outside while requests are being served.
    /// </summary>
    public class DeviceModel
    {
        private readonly Dictionary<int, ushort> _registers = new Dictionary<int, ushort>();
        private readonly Dictionary<int, bool> _coils = new Dictionary<int, bool>();
        private readonly object _lock = new object();

        public byte Unit { get; private set; } = 1;
        public string Family { get; private set; } = "0000";
        public string Release { get; private set; } = "0000";
        public string Cim { get; private set; } = "0000";
        public string Poly { get; private set; } = "0000";

        public static DeviceModel Load(string path)
        {
            DeviceModel model = new DeviceModel();
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                string[] parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                switch (parts[0].ToLowerInvariant())
                {
                    case "unit": model.Unit = (byte)Number(parts[1]); break;
                    case "register": model._registers[Number(parts[1])] = (ushort)Number(parts[2]); break;
                    case "coil": model._coils[Number(parts[1])] = Number(parts[2]) != 0; break;
                    case "family": model.Family = parts[1]; break;
                    case "release": model.Release = parts[1]; break;
                    case "cim": model.Cim = parts[1]; break;
                    case "poly": model.Poly = parts[1]; break;
                    default: throw new InvalidDataException("Unknown setting: " + line);
                }
            }
            return model;
        }

        private static int Number(string text)
        {
            return text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? int.Parse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture)
                : int.Parse(text, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The reply PDU (unit, function, data) to a request PDU; null when the request is not for
        /// this unit or too short to answer.
        /// </summary>
        public byte[] Answer(byte[] request)
        {
            if (request == null || request.Length < 2 || request[0] != Unit)
            {
                return null;
            }
            byte function = request[1];
            lock (_lock)
            {
                switch (function)
                {
                    case 0x00:
                    case 0x01 when request.Length == 6 && request[2] == 0x10 && request[3] == 0 && request[4] == 0 && request[5] == 0:
                        return Identification(function);
                    case 0x01:
                    case 0x02:
                        return ReadBits(request);
                    case 0x03:
                    case 0x04:
                        return ReadRegisters(request);
                    case 0x0F:
                        return WriteCoils(request);
                    case 0x10:
                        return WriteRegisters(request);
                    case 0x16:
                        return MaskWrite(request);
                    default:
                        return Exception(function, 0x01);
                }
            }
        }

        public ushort GetRegister(int address)
        {
            lock (_lock)
            {
                ushort value;
                return _registers.TryGetValue(address, out value) ? value : (ushort)0;
            }
        }

        private byte[] Identification(byte objectId)
        {
            string text = objectId == 0x00 ? Family + "." + Release : Cim + "." + Poly;
            byte[] ascii = Encoding.ASCII.GetBytes(text);
            byte[] reply = new byte[3 + ascii.Length];
            reply[0] = Unit;
            reply[1] = objectId;
            reply[2] = 0x10;
            Array.Copy(ascii, 0, reply, 3, ascii.Length);
            return reply;
        }

        private byte[] ReadBits(byte[] request)
        {
            if (request.Length < 6)
            {
                return Exception(request[1], 0x03);
            }
            int start = Word(request, 2);
            int count = Word(request, 4);
            if (count < 1 || count > 2000)
            {
                return Exception(request[1], 0x03);
            }
            byte[] reply = new byte[3 + (count + 7) / 8];
            reply[0] = Unit;
            reply[1] = request[1];
            reply[2] = (byte)((count + 7) / 8);
            for (int index = 0; index < count; index++)
            {
                bool on;
                if (_coils.TryGetValue(start + index, out on) && on)
                {
                    reply[3 + index / 8] |= (byte)(1 << (index % 8));
                }
            }
            return reply;
        }

        private byte[] ReadRegisters(byte[] request)
        {
            if (request.Length < 6)
            {
                return Exception(request[1], 0x03);
            }
            int start = Word(request, 2);
            int count = Word(request, 4);
            if (count < 1 || count > 125)
            {
                return Exception(request[1], 0x03);
            }
            byte[] reply = new byte[3 + count * 2];
            reply[0] = Unit;
            reply[1] = request[1];
            reply[2] = (byte)(count * 2);
            for (int index = 0; index < count; index++)
            {
                ushort value;
                _registers.TryGetValue(start + index, out value);
                reply[3 + index * 2] = (byte)(value >> 8);
                reply[4 + index * 2] = (byte)value;
            }
            return reply;
        }

        private byte[] WriteCoils(byte[] request)
        {
            // Only the request length is checked here, and any quantity is written. The Modbus
            // specification instead answers exception 03 when the coil quantity is outside 1 to
            // 1968 or when the byte count is not the quantity divided by eight, rounded up.
            if (request.Length < 7 || request.Length < 7 + request[6])
            {
                return Exception(request[1], 0x03);
            }
            int start = Word(request, 2);
            int count = Word(request, 4);
            for (int index = 0; index < count; index++)
            {
                _coils[start + index] = (request[7 + index / 8] & (1 << (index % 8))) != 0;
            }
            return Echo(request, 6);
        }

        private byte[] WriteRegisters(byte[] request)
        {
            // As with coils, only the request length is checked. The Modbus specification answers
            // exception 03 when the register quantity is outside 1 to 123 or when the byte count
            // is not twice the quantity.
            if (request.Length < 7 || request.Length < 7 + request[6])
            {
                return Exception(request[1], 0x03);
            }
            int start = Word(request, 2);
            int count = Word(request, 4);
            for (int index = 0; index < count; index++)
            {
                _registers[start + index] = (ushort)Word(request, 7 + index * 2);
            }
            return Echo(request, 6);
        }

        private byte[] MaskWrite(byte[] request)
        {
            if (request.Length < 8)
            {
                return Exception(request[1], 0x03);
            }
            int address = Word(request, 2);
            int andMask = Word(request, 4);
            int orMask = Word(request, 6);
            ushort current;
            _registers.TryGetValue(address, out current);
            _registers[address] = (ushort)((current & andMask) | (orMask & ~andMask));
            return Echo(request, 8);
        }

        private static byte[] Echo(byte[] request, int length)
        {
            byte[] reply = new byte[length];
            Array.Copy(request, reply, length);
            return reply;
        }

        private byte[] Exception(byte function, byte code)
        {
            return new byte[] { Unit, (byte)(function | 0x80), code };
        }

        private static int Word(byte[] buffer, int index)
        {
            return (buffer[index] << 8) | buffer[index + 1];
        }

        /// <summary>
        /// The Modbus RTU CRC of the bytes, low byte first.
        /// </summary>
        public static byte[] Crc(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int index = 0; index < length; index++)
            {
                crc ^= data[index];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return new byte[] { (byte)crc, (byte)(crc >> 8) };
        }
    }
}
