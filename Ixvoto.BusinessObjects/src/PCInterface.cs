/*
 * Describes a PCI serial interface. It reports the PC interface hardware type and starts with
 * default full serial settings, so PortSettings is set until it is replaced.
 */
using System;
using System.Net;
using Ixvoto.BusinessObjects.Settings;
using Ixvoto.Constants;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A PCI serial interface with its port settings.
    /// </summary>
    [Serializable]
    public class PCInterface : InterfaceType
    {
        public PCInterface()
        {
            PortSettings = new FullSerialPortSettings();
        }

        public FullSerialPortSettings PortSettings { get; set; }

        public override NetworkInterfaceHardwareType HardwareType
        {
            get { return NetworkInterfaceHardwareType.PcInterface; }
        }
    }
}
