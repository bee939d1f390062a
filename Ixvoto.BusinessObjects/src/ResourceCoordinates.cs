/*
 * Locates a resource by network interface id, device id and resource id, with private setters so
 * the constructor fixes all three. Equality and hashing compare the resource id by its text form,
 * so the type can key dictionaries and sets.
 */
using System;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Locates a resource in the plant: the network interface, the device on it and the resource of the device.
    /// </summary>
    [Serializable]
    public sealed class ResourceCoordinates : IEquatable<ResourceCoordinates>
    {
        public ResourceCoordinates(int networkInterfaceId, DeviceId deviceId, ResourceId resourceId)
        {
            NetworkInterfaceId = networkInterfaceId;
            DeviceId = deviceId;
            ResourceId = resourceId;
        }

        public int NetworkInterfaceId { get; private set; }

        public DeviceId DeviceId { get; private set; }

        public ResourceId ResourceId { get; private set; }

        public bool Equals(ResourceCoordinates other)
        {
            // ResourceId is compared through Convert.ToString rather than by reference, so two
            // separate ResourceId objects with the same text form give equal coordinates.
            return other != null
                && NetworkInterfaceId == other.NetworkInterfaceId
                && Equals(DeviceId, other.DeviceId)
                && string.Equals(Convert.ToString(ResourceId), Convert.ToString(other.ResourceId));
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ResourceCoordinates);
        }

        public override int GetHashCode()
        {
            // Hashing uses the same three parts and the same text form of the resource id as
            // Equals, so equal coordinates always hash alike.
            return NetworkInterfaceId ^ (DeviceId == null ? 0 : DeviceId.GetHashCode()) ^ Convert.ToString(ResourceId).GetHashCode();
        }

        public override string ToString()
        {
            return NetworkInterfaceId + "/" + DeviceId + "/" + ResourceId;
        }
    }
}
