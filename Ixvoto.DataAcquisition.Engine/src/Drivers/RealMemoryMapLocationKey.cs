/*
 * Key of a real memory location. Two keys are equal when the class, the address type and the
 * integer address all match. The address serves as the subclass hash, which the base combines with
 * the address type's hash.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Key of a location of real device memory: the address type and a numeric address.
    /// </summary>
    [Serializable]
    [ArchiveType(10011u)]
    public class RealMemoryMapLocationKey : MemoryMapLocationKey
    {
        private const uint ADDRESS_PID = 100;

        public RealMemoryMapLocationKey()
        {
        }

        public RealMemoryMapLocationKey(Type typeOfMemoryAddress, int address)
            : base(typeOfMemoryAddress)
        {
            Address = address;
        }

        [ArchiveProperty(ADDRESS_PID)]
        public int Address { get; set; }

        protected override bool SpecializedEquals(MemoryMapLocationKey other)
        {
            // This cast cannot fail here, because the base Equals compares runtime types before
            // calling it.
            return ((RealMemoryMapLocationKey)other).Address == Address;
        }

        protected override int SpecializedGetHashCode()
        {
            return Address;
        }

        public override string ToString()
        {
            // A type named ModbusRegisterAddress_H06H03 with address 12 gives
            // "ModbusRegisterAddress_H06H03:12"; a null type gives ":12".
            return (TypeOfMemoryAddress == null ? "" : TypeOfMemoryAddress.Name) + ":" + Address;
        }
    }
}
