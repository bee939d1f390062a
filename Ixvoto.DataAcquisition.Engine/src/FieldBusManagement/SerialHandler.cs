using System;
using System.IO.Ports;
using Ixvoto.BusinessObjects;

namespace Ixvoto.DataAcquisition.Engine.FieldBusManagement
{
    /// <summary>
    /// What a serial port needs to know about the protocol spoken on it: when the bytes received
    /// make a whole frame, what precedes a reply, and the port settings.
    /// </summary>
    public abstract class SerialHandler
    {
        protected SerialHandler()
        {
        }

        /// <summary>
        /// True when the first <paramref name="length"/> bytes are a whole, valid frame.
        /// </summary>
        public abstract bool StreamValidator(byte[] inputStream, ref int length);

        /// <summary>
        /// Bytes a reply starts with before the frame itself; null for none.
        /// </summary>
        public abstract byte[] ReceivePreload { get; }

        /// <summary>
        /// Applies the settings to the port; settings that aren't given keep the port's own.
        /// </summary>
        public virtual void ConfigureSerial(SerialPort port, SerialPortSettings settings)
        {
            BasicSerialPortSettings basic = settings as BasicSerialPortSettings;
            if (basic != null && basic.BaudRate > 0)
            {
                port.BaudRate = basic.BaudRate;
            }
            FullSerialPortSettings full = settings as FullSerialPortSettings;
            if (full != null)
            {
                port.Parity = full.Parity;
                if (full.DataBits > 0)
                {
                    port.DataBits = full.DataBits;
                }
                if (full.StopBits != StopBits.None)
                {
                    port.StopBits = full.StopBits;
                }
            }
        }
    }
}
