/*
 * Describes a Modbus TCP/IP interface. It reports the Modbus TCP hardware type and holds the end
 * point to reach. The parameterless constructor leaves EndPoint null until it is set.
 */
using System;
using System.Net;
using Ixvoto.BusinessObjects.Settings;
using Ixvoto.Constants;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A Modbus TCP/IP network reached at an end point.
    /// </summary>
    [Serializable]
    public class ModbusTcpIpInterface : InterfaceType
    {
        public ModbusTcpIpInterface()
        {
        }

        public ModbusTcpIpInterface(IPEndPoint endPoint)
        {
            EndPoint = endPoint;
        }

        public IPEndPoint EndPoint { get; set; }

        public override NetworkInterfaceHardwareType HardwareType
        {
            get { return NetworkInterfaceHardwareType.ModbusTcp; }
        }
    }
}
