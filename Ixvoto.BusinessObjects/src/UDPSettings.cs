/*
 * Holds a LAN adapter's address as raw bytes plus two UDP ports. IpAddress builds a new IPAddress
 * from those bytes on each read.
 */
using System;
using System.Net;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Address and ports of a LAN adapter reached over UDP.
    /// </summary>
    [Serializable]
    public class UDPSettings
    {
        public UDPSettings()
        {
            IpAddressBytes = IPAddress.Loopback.GetAddressBytes();
        }

        public UDPSettings(IPAddress address, ushort renvoraPort, ushort transparentPort)
        {
            IpAddressBytes = address.GetAddressBytes();
            RenvoraPort = renvoraPort;
            TransparentPort = transparentPort;
        }

        public byte[] IpAddressBytes { get; set; }

        public ushort RenvoraPort { get; set; }

        public ushort TransparentPort { get; set; }

        public IPAddress IpAddress
        {
            // The IPAddress constructor throws when IpAddressBytes is not 4 or 16 bytes long.
            get { return new IPAddress(IpAddressBytes); }
        }
    }
}
