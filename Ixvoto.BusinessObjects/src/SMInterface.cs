/*
 * Describes a smart adapter interface with a one-byte interface address and full serial port
 * settings. HardwareType is fixed to SmInterface, and the constructor creates the port settings so
 * they start non-null.
 */
using System;
using System.Net;
using Ixvoto.BusinessObjects.Settings;
using Ixvoto.Constants;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A smart adapter interface with its port settings.
    /// </summary>
    [Serializable]
    public class SMInterface : InterfaceType
    {
        public SMInterface()
        {
            PortSettings = new FullSerialPortSettings();
        }

        public FullSerialPortSettings PortSettings { get; set; }

        public byte InterfaceAddress { get; set; }

        public override NetworkInterfaceHardwareType HardwareType
        {
            get { return NetworkInterfaceHardwareType.SmInterface; }
        }
    }
}
