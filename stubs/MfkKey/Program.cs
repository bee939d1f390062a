// Multi function key (MFK) stand-in for the device manager (parts 006/019/010/001).
// A plain device, not the product: it opens one end of a pseudo-terminal pair and answers the
// Renvora frames that Ixvoto.DeviceManager.Network builds, as its Packet.RenvoraHelper reads them:
//   frame   = 0x82, destination, source, command, fields..., CRC16 (init 0xFFFF, poly 0xA001,
//             high byte first) over every byte after 0x82; a 0x82 inside a frame is sent twice.
//   0x9A logical operation 0x01 (MFK): data length, qualifier (1 read / 0 write),
//             32-bit address high first, byte count, data of a write.
//             A write is answered with ACK (0x06), a read with the same command carrying the data.
//   0x9F port power and 0x9E secondary port settings are answered with ACK; anything else, or a
//             bad CRC, with NACK (0x15).
// The key memory (erased bytes read 0xFF) is kept in a file of 256-byte pages (page address, then
// its bytes); each page a write changes is rewritten in place at once, so data written can be read
// back by a later run.
// Usage: mono MfkKey.exe <tty device> <memory file>
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace MfkKey
{
    public static class Program
    {
        private const byte START = 0x82;
        private const byte ACK = 0x06;
        private const byte NACK = 0x15;
        private const byte LOGICAL = 0x9A;
        private const byte SECOND_PORT = 0x9E;
        private const byte POWER = 0x9F;
        private const byte OP_MFK = 0x01;
        private const int PAGE = 256;

        private static Dictionary<uint, byte[]> _pages = new Dictionary<uint, byte[]>();
        private static Dictionary<uint, long> _slots = new Dictionary<uint, long>();
        private static HashSet<uint> _dirty = new HashSet<uint>();
        private static FileStream _memory;

        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: MfkKey.exe <tty device> <memory file>");
                return 1;
            }
            LoadMemory(args[1]);

            int fd = open(args[0], 2 /* O_RDWR */ | 0x100 /* O_NOCTTY */);
            if (fd < 0) throw new IOException("cannot open " + args[0]);
            Console.WriteLine("MFK stand-in on " + args[0] + ", memory " + args[1]);

            byte[] buffer = new byte[4096];
            List<byte> frame = new List<byte>();
            while (true)
            {
                // A frame ends when it has the length its fields give, or when the line stays quiet for 30 ms.
                PollFd[] fds = { new PollFd { fd = fd, events = 1 /* POLLIN */ } };
                bool complete = false;
                int ready;
                // A signal (Mono stops the threads for a collection with one) ends poll early with EINTR (4): poll again.
                while ((ready = poll(fds, 1, frame.Count == 0 ? 500 : 30)) < 0 && Marshal.GetLastWin32Error() == 4) { }
                if (ready > 0)
                {
                    int count = (int)read(fd, buffer, (IntPtr)buffer.Length);
                    if (count <= 0) throw new IOException("read failed");
                    for (int i = 0; i < count; i++) frame.Add(buffer[i]);
                    complete = IsComplete(frame);
                }
                else
                {
                    complete = frame.Count > 0;
                }
                if (complete)
                {
                    byte[] answer = Answer(Unstuff(frame.ToArray()));
                    SaveChangedPages();
                    write(fd, answer, (IntPtr)answer.Length);
                    frame.Clear();
                }
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd { public int fd; public short events; public short revents; }

        // Mono's SerialPort cannot open a pseudo-terminal (it sets DTR), so the terminal is used through libc.
        [DllImport("libc", SetLastError = true)] private static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern int poll([In, Out] PollFd[] fds, uint count, int timeout);

        private static bool IsComplete(List<byte> received)
        {
            int trailing = 0;
            for (int i = received.Count - 1; i > 0 && received[i] == START; i--) trailing++;
            if (trailing % 2 == 1) return false; // the last 0x82 waits for its double
            byte[] plain = Unstuff(received.ToArray());
            if (plain.Length < 4 || plain[0] != START) return false;
            switch (plain[3])
            {
                case POWER: return plain.Length >= 7;
                case SECOND_PORT: return plain.Length >= 10;
                case LOGICAL: return plain.Length >= 12 && plain.Length >= 14 + (plain[6] == 0 ? plain[11] : 0);
                default: return false;
            }
        }

        private static byte[] Answer(byte[] request)
        {
            if (request.Length < 6 || request[0] != START || !CrcOk(request))
            {
                return Frame(request.Length > 2 ? request[2] : (byte)0, request.Length > 1 ? request[1] : (byte)0, NACK);
            }
            byte destination = request[2], source = request[1];
            switch (request[3])
            {
                case POWER:
                case SECOND_PORT:
                    return Frame(destination, source, ACK);
                case LOGICAL:
                    if (request[4] != OP_MFK || request.Length < 14) break;
                    bool isRead = request[6] == 1;
                    uint address = (uint)((request[7] << 24) | (request[8] << 16) | (request[9] << 8) | request[10]);
                    int count = request[11];
                    if (isRead)
                    {
                        byte[] data = new byte[count];
                        for (int i = 0; i < count; i++) data[i] = Read((uint)(address + i));
                        List<byte> fields = new List<byte> { OP_MFK, (byte)count };
                        fields.AddRange(data);
                        return Frame(destination, source, LOGICAL, fields.ToArray());
                    }
                    if (request.Length != 12 + count + 2) break;
                    for (int i = 0; i < count; i++) Write((uint)(address + i), request[12 + i]);
                    return Frame(destination, source, ACK);
            }
            return Frame(destination, source, NACK);
        }

        private static byte[] Frame(byte destination, byte source, byte command, params byte[] fields)
        {
            List<byte> plain = new List<byte> { START, destination, source, command };
            plain.AddRange(fields);
            plain.AddRange(Crc(plain.ToArray(), 1, plain.Count - 1));
            List<byte> sent = new List<byte> { START };
            for (int i = 1; i < plain.Count; i++)
            {
                sent.Add(plain[i]);
                if (plain[i] == START) sent.Add(START);
            }
            return sent.ToArray();
        }

        private static byte[] Unstuff(byte[] frame)
        {
            List<byte> plain = new List<byte>();
            for (int i = 0; i < frame.Length; i++)
            {
                plain.Add(frame[i]);
                if (i > 0 && frame[i] == START && i + 1 < frame.Length && frame[i + 1] == START) i++;
            }
            return plain.ToArray();
        }

        private static bool CrcOk(byte[] frame)
        {
            byte[] crc = Crc(frame, 1, frame.Length - 3);
            return crc[0] == frame[frame.Length - 2] && crc[1] == frame[frame.Length - 1];
        }

        private static byte[] Crc(byte[] bytes, int start, int length)
        {
            uint crc = 0xFFFF;
            for (int i = start; i < start + length; i++)
            {
                crc ^= bytes[i];
                for (int j = 0; j < 8; j++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
            }
            return new byte[] { (byte)(crc >> 8), (byte)crc };
        }

        private static byte Read(uint address)
        {
            byte[] page;
            return _pages.TryGetValue(address - address % PAGE, out page) ? page[address % PAGE] : (byte)0xFF;
        }

        private static void Write(uint address, byte value)
        {
            uint pageBase = address - address % PAGE;
            byte[] page;
            if (!_pages.TryGetValue(pageBase, out page))
            {
                page = new byte[PAGE];
                for (int i = 0; i < PAGE; i++) page[i] = 0xFF;
                _pages[pageBase] = page;
            }
            page[address % PAGE] = value;
            _dirty.Add(pageBase);
        }

        private static void LoadMemory(string memoryFile)
        {
            _memory = new FileStream(memoryFile, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            BinaryReader reader = new BinaryReader(_memory);
            while (_memory.Position + 4 + PAGE <= _memory.Length)
            {
                long slot = _memory.Position;
                uint pageBase = reader.ReadUInt32();
                _pages[pageBase] = reader.ReadBytes(PAGE);
                _slots[pageBase] = slot;
            }
        }

        private static void SaveChangedPages()
        {
            foreach (uint pageBase in _dirty)
            {
                long slot;
                if (!_slots.TryGetValue(pageBase, out slot))
                {
                    slot = _memory.Length;
                    _slots[pageBase] = slot;
                }
                _memory.Position = slot;
                _memory.Write(BitConverter.GetBytes(pageBase), 0, 4);
                _memory.Write(_pages[pageBase], 0, PAGE);
            }
            _memory.Flush();
            _dirty.Clear();
        }
    }
}
