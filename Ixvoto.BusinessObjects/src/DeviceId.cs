/*
 * Identifies a device by its integer bus address alone. Two ids are equal when their addresses
 * match, and the hash and text are the address itself, so equal ids land together in dictionaries
 * and sets.
 */
using System;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// The address of a device on its field bus.
    /// </summary>
    [Serializable]
    public sealed class DeviceId : IEquatable<DeviceId>
    {
        public DeviceId(int address)
        {
            Address = address;
        }

        public int Address { get; private set; }

        public bool Equals(DeviceId other)
        {
            // Null is never equal. Since the class is sealed, no subclass can make equality
            // lopsided.
            return other != null && Address == other.Address;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as DeviceId);
        }

        public override int GetHashCode()
        {
            return Address;
        }

        public override string ToString()
        {
            return Address.ToString();
        }
    }
}
