using System;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Serial settings a transfer command asks the interface to use on the bus; they travel in
    /// the mode byte: the baud rate code in the low bits, the parity in bits 5 and 6.
    /// </summary>
    public class MicronetTransferCommandArgs
    {
        /// <summary>
        /// Baud rates in the order of their codes.
        /// </summary>
        private static readonly int[] BAUD_RATES = new int[] { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };

        protected int _baudRate;
        protected MicronetTransferCommandParity _parity;

        public MicronetTransferCommandArgs(int baudRate, MicronetTransferCommandParity parity)
        {
            _baudRate = baudRate;
            _parity = parity;
        }

        /// <summary>
        /// True when the baud rate has a code, so that a transfer command can carry it.
        /// </summary>
        public static bool CheckBaudRate(int baudRate)
        {
            return Array.IndexOf(BAUD_RATES, baudRate) >= 0;
        }

        public int BaudRate
        {
            get { return _baudRate; }
        }

        public MicronetTransferCommandParity Parity
        {
            get { return _parity; }
        }

        /// <summary>
        /// A baud rate without a code throws.
        /// </summary>
        public byte ModeByte()
        {
            int code = Array.IndexOf(BAUD_RATES, _baudRate);
            if (code < 0)
            {
                throw new ArgumentException("Unsupported baud rate " + _baudRate);
            }
            return (byte)(code | (int)_parity);
        }

        public override string ToString()
        {
            return _baudRate + "/" + _parity;
        }
    }
}
