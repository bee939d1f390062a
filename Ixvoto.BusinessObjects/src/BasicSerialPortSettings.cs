using System;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Serial port settings giving only the baud rate.
    /// </summary>
    [Serializable]
    public class BasicSerialPortSettings : SerialPortSettings
    {
        public BasicSerialPortSettings()
        {
        }

        public BasicSerialPortSettings(int baudRate)
        {
            BaudRate = baudRate;
        }

        public int BaudRate { get; set; }
    }
}
