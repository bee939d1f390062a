// EWCM 8000/9000 board stand-in (not part of the program): a plain device that answers, on its end of a
// pseudo-terminal pair, the frames the BIOS updater (011 Ewcm9000) sends.
//  - Application mode, Micronet frames  82 cmd from to len data[len] crcHigh crcLow  (crc = ~sum, 16 bits):
//    PING (D0) -> ACK (05), VER (56) -> family/release, FF (boot mode) -> no reply, switches to the boot loader.
//    Frames with a bad checksum or for another address get no reply.
//  - Boot loader: SYNC (90) -> ACK (06); ESC cmd len data[len] EOT crcLow crcHigh  (crc = sum | 8000h):
//    73 password, 75 erase block, 77 blank check block, 74 write (3 address bytes low first, then words with
//    their bytes swapped), 7E reset (back to application mode). ACK (06) or NACK (15).
//    Flash F80000h-FFFFFFh in the same 14 blocks as the updater; it starts programmed (00) and a write
//    needs an erased (FF) target. Nothing but the password is accepted before the password.
// Usage: EwcmBoard --port <pty> [--family n] [--address n] [--version family.release] [--password hex]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EwcmBoard
{
    static class Program
    {
        const byte MICRONET_STX = 0x82, MICRONET_PING = 0xD0, MICRONET_VER = 0x56, MICRONET_BOOT = 0xFF;
        const byte MICRONET_ACK = 0x05, MICRONET_NACK = 0x06;
        const byte ACK = 0x06, NACK = 0x15, SYNC = 0x90, ESC = 0x1B, EOT = 0x04;
        const byte PASSWORD = 0x73, ERASE = 0x75, BLANK_CHECK = 0x77, WRITE = 0x74, RESET = 0x7E;
        const int FLASH_START = 0xF80000;

        static readonly int[] BlockStarts = { 0xF80000, 0xF90000, 0xFA0000, 0xFB0000, 0xFB8000, 0xFBA000, 0xFBC000,
                                              0xFC0000, 0xFD0000, 0xFE0000, 0xFF0000, 0xFF8000, 0xFFA000, 0xFFC000, 0x1000000 };

        static Stream _port;
        static byte _address;
        static int _family, _release;
        static byte[] _password;
        static readonly byte[] _flash = Enumerable.Repeat((byte)0x00, 0x1000000 - FLASH_START).ToArray();
        static bool _bootMode, _unlocked;

        static int Main(string[] args)
        {
            var options = new Dictionary<string, string>();
            for (int i = 0; i + 1 < args.Length; i += 2) options[args[i]] = args[i + 1];
            if (!options.ContainsKey("--port")) { Console.Error.WriteLine("usage: EwcmBoard --port <pty> [--family n] [--address n] [--version f.r] [--password hex]"); return 2; }
            _address = (byte)((int.Parse(Get(options, "--family", "0")) << 4) | int.Parse(Get(options, "--address", "0")));
            string[] version = Get(options, "--version", "2.10").Split('.');
            _family = int.Parse(version[0]);
            _release = int.Parse(version[1]);
            _password = Convert.FromHexString(Get(options, "--password", "000000000000"));
            _port = new FileStream(options["--port"], FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            Console.WriteLine("EWCM board {0:X2} version {1}.{2} on {3}", _address, _family, _release, options["--port"]);
            while (true)
            {
                byte first = Read();
                if (_bootMode) BootLoader(first);
                else if (first == MICRONET_STX) Micronet();
            }
        }

        static string Get(Dictionary<string, string> options, string key, string fallback)
        {
            return options.TryGetValue(key, out string value) ? value : fallback;
        }

        static byte Read()
        {
            int b = _port.ReadByte();
            if (b < 0) throw new EndOfStreamException();
            return (byte)b;
        }

        static List<byte> Read(List<byte> frame, int count)
        {
            for (int i = 0; i < count; i++) frame.Add(Read());
            return frame;
        }

        static void Send(params byte[] data)
        {
            _port.Write(data, 0, data.Length);
            _port.Flush();
        }

        #region Micronet (application mode)

        static void Micronet()
        {
            List<byte> frame = Read(new List<byte> { MICRONET_STX }, 4);
            Read(frame, frame[4] + 2);
            int sum = frame.Take(frame.Count - 2).Sum(b => b);
            int crc = ~sum & 0xFFFF;
            if (frame[frame.Count - 2] != (crc >> 8) || frame[frame.Count - 1] != (crc & 0xFF) || frame[3] != _address)
            {
                Console.WriteLine("micronet frame ignored: {0}", Convert.ToHexString(frame.ToArray()));
                return;
            }
            byte from = frame[2];
            switch (frame[1])
            {
                case MICRONET_PING:
                    MicronetReply(MICRONET_ACK, from);
                    break;
                case MICRONET_VER:
                    MicronetReply(MICRONET_VER, from, 0, (byte)(_family >> 8), (byte)_family, (byte)(_release >> 8), (byte)_release);
                    break;
                case MICRONET_BOOT:
                    Console.WriteLine("boot mode");
                    _bootMode = true;
                    _unlocked = false;
                    break;
                default:
                    MicronetReply(MICRONET_NACK, from);
                    break;
            }
        }

        static void MicronetReply(byte command, byte to, params byte[] data)
        {
            var reply = new List<byte> { MICRONET_STX, command, _address, to, (byte)data.Length };
            reply.AddRange(data);
            int crc = ~reply.Sum(b => b) & 0xFFFF;
            reply.Add((byte)(crc >> 8));
            reply.Add((byte)(crc & 0xFF));
            Send(reply.ToArray());
        }

        #endregion

        #region Boot loader

        static void BootLoader(byte first)
        {
            if (first == SYNC) { Send(ACK); return; }
            if (first != ESC) return;
            List<byte> frame = Read(new List<byte> { ESC }, 2);
            Read(frame, frame[2] + 3);
            int sum = frame.Take(frame.Count - 2).Sum(b => b) & 0xFFFF;
            bool valid = frame[frame.Count - 3] == EOT && frame[frame.Count - 2] == (sum & 0xFF) && frame[frame.Count - 1] == ((sum >> 8) | 0x80);
            byte[] data = frame.Skip(3).Take(frame[2]).ToArray();
            bool ok = valid && Execute(frame[1], data);
            Console.WriteLine("boot command {0:X2} {1}", frame[1], ok ? "ACK" : "NACK");
            Send(ok ? ACK : NACK);
        }

        static bool Execute(byte command, byte[] data)
        {
            if (command == PASSWORD)
            {
                _unlocked = data.SequenceEqual(_password);
                return _unlocked;
            }
            if (!_unlocked) return false;
            switch (command)
            {
                case ERASE:
                    if (data.Length != 1 || data[0] >= BlockStarts.Length - 1) return false;
                    Array.Fill(_flash, (byte)0xFF, BlockStarts[data[0]] - FLASH_START, BlockStarts[data[0] + 1] - BlockStarts[data[0]]);
                    return true;
                case BLANK_CHECK:
                    if (data.Length != 1 || data[0] >= BlockStarts.Length - 1) return false;
                    return _flash.Skip(BlockStarts[data[0]] - FLASH_START).Take(BlockStarts[data[0] + 1] - BlockStarts[data[0]]).All(b => b == 0xFF);
                case WRITE:
                    if (data.Length < 3) return false;
                    int offset = (data[0] | (data[1] << 8) | (data[2] << 16)) - FLASH_START;
                    if (offset < 0 || offset + data.Length - 3 > _flash.Length) return false;
                    for (int i = 3; i < data.Length; i++) if (_flash[offset + i - 3] != 0xFF) return false;
                    for (int i = 3; i + 1 < data.Length; i += 2)
                    {
                        _flash[offset + i - 3] = data[i + 1];
                        _flash[offset + i - 2] = data[i];
                    }
                    return true;
                case RESET:
                    _bootMode = false;
                    _unlocked = false;
                    return true;
            }
            return false;
        }

        #endregion
    }
}
