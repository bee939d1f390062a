/*
 * Archives a Modbus TCP/IP interface by reading and writing the end point of the wrapped interface
 * through a UDPSettingsProxy. The proxy keeps no end point of its own, so the getter and setter
 * convert on every access.
 */
using System;
using System.Net;
using Ixvoto.BusinessObjects;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Proxies
{
    /// <summary>
    /// Proxy of a Modbus TCP/IP interface; its end point is archived as UDP settings, like the
    /// virtual LAN adapter's.
    /// </summary>
    [Serializable]
    [ArchiveType(40019)]
    public class ModbusTcpIpInterfaceProxy : InterfaceTypeProxy
    {
        private const uint END_POINT_PID = 1;

        public ModbusTcpIpInterfaceProxy()
            : base(new ModbusTcpIpInterface())
        {
        }

        public ModbusTcpIpInterfaceProxy(ModbusTcpIpInterface modbusInterface)
            : base(modbusInterface)
        {
        }

        [ArchiveProperty(END_POINT_PID)]
        public UDPSettingsProxy EndPoint
        {
            get
            {
                IPEndPoint endPoint = ((ModbusTcpIpInterface)InterfaceType).EndPoint;
                // An interface with no end point archives as a null settings proxy.
                if (endPoint == null)
                {
                    return null;
                }
                // Only the address and the port are carried. IPEndPoint ports stay within 65535,
                // so the ushort cast keeps them whole.
                return new UDPSettingsProxy(new UDPSettings(endPoint.Address, (ushort)endPoint.Port, (ushort)0));
            }
            // A null value clears the end point. Otherwise the address bytes and RenvoraPort make
            // a new IPEndPoint.
            set
            {
                ((ModbusTcpIpInterface)InterfaceType).EndPoint = value == null ? null : new IPEndPoint(new IPAddress(value.IpAddressBytes), value.RenvoraPort);
            }
        }
    }
}
