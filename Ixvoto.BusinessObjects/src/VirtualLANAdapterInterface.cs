/*
 * Describes a remote engine interface by the IP end point it is reached at. HardwareType is fixed
 * to VirtualLANAdapter, and the public setter lets the end point be replaced after construction.
 */
using System;
using System.Net;
using Ixvoto.BusinessObjects.Settings;
using Ixvoto.Constants;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A remote engine reached at an end point.
    /// </summary>
    [Serializable]
    public class VirtualLANAdapterInterface : InterfaceType
    {
        public VirtualLANAdapterInterface(IPEndPoint endPoint)
        {
            EndPoint = endPoint;
        }

        public IPEndPoint EndPoint { get; set; }

        public override NetworkInterfaceHardwareType HardwareType
        {
            get { return NetworkInterfaceHardwareType.VirtualLANAdapter; }
        }
    }
}
