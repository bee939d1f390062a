/*
 * Base of the keys that identify memory map locations. Two keys are equal only when they have the
 * same runtime class and the same address type, and the subclass's own comparison also agrees. The
 * hash combines the address type's hash with the subclass hash, so equal keys hash alike.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Key of a location of a memory map; keys of different address types never match.
    /// </summary>
    [Serializable]
    [ArchiveType(10010u)]
    public abstract class MemoryMapLocationKey : IEquatable<MemoryMapLocationKey>
    {
        private const uint TYPE_OF_MEMORY_ADDRESS_PID = 1;

        protected MemoryMapLocationKey()
        {
        }

        protected MemoryMapLocationKey(Type typeOfMemoryAddress)
        {
            TypeOfMemoryAddress = typeOfMemoryAddress;
        }

        [ArchiveProperty(TYPE_OF_MEMORY_ADDRESS_PID)]
        public Type TypeOfMemoryAddress { get; set; }

        public bool Equals(MemoryMapLocationKey other)
        {
            // The runtime type check runs before SpecializedEquals, so subclasses can cast other
            // to their own class without checking it again.
            return other != null && other.GetType() == GetType() && other.TypeOfMemoryAddress == TypeOfMemoryAddress && SpecializedEquals(other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as MemoryMapLocationKey);
        }

        public override int GetHashCode()
        {
            return (TypeOfMemoryAddress == null ? 0 : TypeOfMemoryAddress.GetHashCode()) ^ SpecializedGetHashCode();
        }

        protected abstract bool SpecializedEquals(MemoryMapLocationKey other);

        protected abstract int SpecializedGetHashCode();
    }
}
