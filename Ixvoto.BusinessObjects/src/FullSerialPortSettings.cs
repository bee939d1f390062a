using System;
using System.IO.Ports;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Serial port settings with baud rate, parity, data bits and stop bits.
    /// </summary>
    [Serializable]
    public class FullSerialPortSettings : BasicSerialPortSettings
    {
        public FullSerialPortSettings()
        {
        }

        public FullSerialPortSettings(int baudRate, Parity parity, int dataBits, StopBits stopBits)
            : base(baudRate)
        {
            Parity = parity;
            DataBits = dataBits;
            StopBits = stopBits;
        }

        public Parity Parity { get; set; }

        public int DataBits { get; set; }

        public StopBits StopBits { get; set; }
    }
}
