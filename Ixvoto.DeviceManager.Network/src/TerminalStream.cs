using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Ixvoto.DeviceManager.Network
{
    /// <summary>
    /// A terminal device opened by path (e.g. a pseudo-terminal standing for a serial port),
    /// read with a timeout. Used where SerialPort cannot open the device: Mono's SerialPort sets
    /// the DTR line on open, and a pseudo-terminal has no modem lines.
    /// </summary>
    internal class TerminalStream
    {
        private const int O_RDWR = 0x0002;
        private const int O_NOCTTY = 0x0100;
        private const short POLLIN = 0x0001;
        private const int EINTR = 4;

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int open(string path, int flags);

        [DllImport("libc", SetLastError = true)]
        private static extern int close(int fd);

        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr read(int fd, byte[] buffer, IntPtr count);

        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);

        [DllImport("libc", SetLastError = true)]
        private static extern int poll([In, Out] PollFd[] fds, uint count, int timeout);

        private int _fd = -1;

        public TerminalStream(string path)
        {
            _fd = open(path, O_RDWR | O_NOCTTY);
            if (_fd < 0)
            {
                throw new IOException("Unable to open " + path + " (errno " + Marshal.GetLastWin32Error() + ")");
            }
        }

        /// <summary>
        /// Reads what has arrived, waiting up to timeout ms for the first byte; nothing within
        /// the timeout throws TimeoutException.
        /// </summary>
        public int Read(byte[] buffer, int timeout)
        {
            PollFd[] fds = new PollFd[] { new PollFd { fd = _fd, events = POLLIN } };
            int ready;
            // A signal (Mono stops the threads for a collection with one) ends poll early with EINTR: poll again.
            while ((ready = poll(fds, 1, timeout)) < 0 && Marshal.GetLastWin32Error() == EINTR) { }
            if (ready <= 0)
            {
                throw new TimeoutException();
            }
            int count = (int)read(_fd, buffer, (IntPtr)buffer.Length);
            if (count <= 0)
            {
                throw new IOException("Read failed (errno " + Marshal.GetLastWin32Error() + ")");
            }
            return count;
        }

        public void Write(byte[] buffer)
        {
            if ((int)write(_fd, buffer, (IntPtr)buffer.Length) != buffer.Length)
            {
                throw new IOException("Write failed (errno " + Marshal.GetLastWin32Error() + ")");
            }
        }

        public void Close()
        {
            if (_fd >= 0)
            {
                close(_fd);
                _fd = -1;
            }
        }
    }
}
