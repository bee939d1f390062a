/*
 * Archives a virtual LAN adapter interface through its endpoint, exposed as a UDP settings proxy.
 * Reading builds a proxy from the current endpoint's address and port. Writing replaces the
 * wrapped interface with one built from the proxy's address bytes and port.
 */
#region Using Directives


using System;

using System.Net;

using Ixvoto.BusinessObjects.Settings;
using Ixvoto.BusinessObjects;
using Ixvoto.DataAcquisition.Engine.Binarization;

#endregion
namespace Ixvoto.DataAcquisition.Engine.Proxies
{
    [Serializable]
    [ArchiveType(40016)]
    public class VirtualLanAdapterProxy : InterfaceTypeProxy
    {
        #region Constants
        private const uint END_POINT_PID = 1;
        #endregion  //end of constants
        #region Ctors
        public VirtualLanAdapterProxy() : base(null) { }

        public VirtualLanAdapterProxy(VirtualLANAdapterInterface virtualLan) : base(virtualLan) { }
        #endregion //end of ctors

        #region Properties
        [ArchiveProperty(END_POINT_PID)]
        public UDPSettingsProxy EndPoint
        {
            get
            {
                VirtualLANAdapterInterface v = InterfaceType as VirtualLANAdapterInterface;
                IPAddress address = v.EndPoint.Address;
                int port = v.EndPoint.Port;

                UDPSettings u = new UDPSettings(address, (ushort)port, (ushort)0);

                return new UDPSettingsProxy(u);
            }
            set
            {
                IPAddress addr = new IPAddress(value.IpAddressBytes);
                ushort port = value.RenvoraPort;

                IPEndPoint endpoint = new IPEndPoint(addr, port);

                // A new interface object is assigned rather than the old one being changed, so
                // anything still holding the previous InterfaceType keeps the old endpoint.
                InterfaceType = new VirtualLANAdapterInterface(endpoint);
            }
        }
        #endregion //end of properties
    }
}
