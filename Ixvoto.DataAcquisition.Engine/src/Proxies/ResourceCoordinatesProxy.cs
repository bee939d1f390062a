/*
 * Archives resource coordinates as three parts: the network interface id as an int, and the device
 * and resource ids through their own proxies. The constructor splits a ResourceCoordinates into
 * these parts, and ResourceCoordinates builds a new one from them on each read.
 */
using System;
using Ixvoto.BusinessObjects;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Proxies
{
    /// <summary>
    /// Proxy of resource coordinates.
    /// </summary>
    [Serializable]
    [ArchiveType(40010)]
    public sealed class ResourceCoordinatesProxy
    {
        private const uint NETWORK_INTERFACE_ID_PID = 1;
        private const uint DEVICE_ID_PROXY_PID = 2;
        private const uint RESOURCE_ID_PROXY_PID = 3;

        public ResourceCoordinatesProxy()
        {
        }

        public ResourceCoordinatesProxy(ResourceCoordinates coordinates)
        {
            NetworkInterfaceId = coordinates.NetworkInterfaceId;
            // A null device id still yields a DeviceIdProxy, which then holds address 0.
            DeviceIdProxy = new DeviceIdProxy(coordinates.DeviceId);
            ResourceIdProxy = new ResourceIdProxy(coordinates.ResourceId);
        }

        [ArchiveProperty(NETWORK_INTERFACE_ID_PID)]
        public int NetworkInterfaceId { get; set; }

        [ArchiveProperty(DEVICE_ID_PROXY_PID)]
        public DeviceIdProxy DeviceIdProxy { get; set; }

        [ArchiveProperty(RESOURCE_ID_PROXY_PID)]
        public ResourceIdProxy ResourceIdProxy { get; set; }

        public ResourceCoordinates ResourceCoordinates
        {
            get
            {
                // A missing proxy, as after the parameterless constructor, gives a null device or
                // resource id.
                return new ResourceCoordinates(
                    NetworkInterfaceId,
                    DeviceIdProxy == null ? null : DeviceIdProxy.DeviceId,
                    ResourceIdProxy == null ? null : ResourceIdProxy.ResourceId);
            }
        }
    }
}
