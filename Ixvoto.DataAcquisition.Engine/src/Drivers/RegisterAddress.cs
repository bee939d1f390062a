/*
 * Base for runs of same-sized registers, defined by a start address and a count. Each register
 * becomes one real memory map key tagged with the concrete class, plus one size entry. The
 * MemoryAddress hooks compare, clone, test containment and adjacency, and merge runs. Subclasses
 * supply the register size, the buffer limits and GetANewInstance, which cloning uses so a copy
 * keeps the concrete type.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// A run of equally sized registers from a start address. Each register is one memory map
    /// location; runs of the same type merge while the command buffers allow.
    /// </summary>
    [Serializable]
    [ArchiveType(11005)]
    [XmlInclude(typeof(PhysicalAddress))]
    [XmlInclude(typeof(ModbusRegisterAddress))]
    [XmlInclude(typeof(ModbusBooleanAddress))]
    public abstract class RegisterAddress : MemoryAddress
    {
        private const uint START_ADDRESS_PID = 1;
        private const uint NUMBER_OF_REGISTERS_PID = 2;

        private ushort _startAddress;
        private ushort _numberOfRegisters;

        protected RegisterAddress()
        {
        }

        protected RegisterAddress(ushort startAddress, ushort numberOfRegisters)
        {
            _startAddress = startAddress;
            _numberOfRegisters = numberOfRegisters;
        }

        #region Properties
        [ArchiveProperty(START_ADDRESS_PID)]
        public ushort StartAddress
        {
            get { return _startAddress; }
            set { _startAddress = value; }
        }

        [ArchiveProperty(NUMBER_OF_REGISTERS_PID)]
        public ushort NumberOfRegisters
        {
            get { return _numberOfRegisters; }
            set { _numberOfRegisters = value; }
        }

        /// <summary>
        /// One past the last register.
        /// </summary>
        [XmlIgnore]
        public int EndAddress
        {
            // Computed in int, so start 65535 with count 1 gives 65536 instead of wrapping; start
            // 100 with count 10 gives 110.
            get { return _startAddress + _numberOfRegisters; }
        }

        [XmlIgnore]
        public override int DataSize
        {
            // Register count times the subclass's register size: 10 two-byte Modbus registers give
            // 20 bytes, and 10 coils of one byte give 10.
            get { return _numberOfRegisters * SizeOfRegister; }
        }

        /// <summary>
        /// Bytes of one register.
        /// </summary>
        protected abstract int SizeOfRegister { get; }
        #endregion

        protected abstract RegisterAddress GetANewInstance(ushort startAddress, ushort numberOfRegisters);

        #region MemoryAddress overrides
        public override MemoryMapLocationKey[] GetMemoryMapLocationKeys()
        {
            MemoryMapLocationKey[] result = new MemoryMapLocationKey[_numberOfRegisters];
            for (int index = 0; index < _numberOfRegisters; index++)
            {
                // One key per register: start 100 with count 3 gives addresses 100, 101 and 102.
                // Because each key carries GetType(), runs of different classes at the same
                // addresses never share a key.
                result[index] = new RealMemoryMapLocationKey(GetType(), _startAddress + index);
            }
            return result;
        }

        public override int[] GetMemoryMapLocationSizes()
        {
            int[] result = new int[_numberOfRegisters];
            for (int index = 0; index < _numberOfRegisters; index++)
            {
                result[index] = SizeOfRegister;
            }
            return result;
        }

        protected override int SpecializedCompareTo(MemoryAddress xeno)
        {
            RegisterAddress other = (RegisterAddress)xeno;
            int result = _startAddress.CompareTo(other._startAddress);
            // Sorts by start address first, then by count.
            return result != 0 ? result : _numberOfRegisters.CompareTo(other._numberOfRegisters);
        }

        protected override MemoryAddress SpecializedClone()
        {
            return GetANewInstance(_startAddress, _numberOfRegisters);
        }

        protected override bool SpecializedContains(MemoryAddress xeno)
        {
            RegisterAddress other = (RegisterAddress)xeno;
            // Contained when the other run starts at or after this start and ends at or before
            // this EndAddress.
            return other._startAddress >= _startAddress && other.EndAddress <= EndAddress;
        }

        protected override bool SpecializedIsContigous(MemoryAddress xeno)
        {
            RegisterAddress other = (RegisterAddress)xeno;
            // Touching runs count as contiguous: 100–109 (EndAddress 110) and a run starting at
            // 110 pass the <= EndAddress test, so they can be merged.
            return other._startAddress <= EndAddress && other.EndAddress >= _startAddress;
        }

        /// <summary>
        /// Grows this run to cover the other one and returns null, when the merged run fits the
        /// buffers; returns the other run otherwise.
        /// </summary>
        protected override MemoryAddress SpecializedMerge(MemoryAddress xeno, OperationType opType, uint rxBufferSize, uint txBufferSize)
        {
            RegisterAddress other = (RegisterAddress)xeno;
            int start = Math.Min(_startAddress, other._startAddress);
            int end = Math.Max(EndAddress, other.EndAddress);
            uint biggestGroup = ComputeCommonBiggestAddressGroup(other, opType, rxBufferSize, txBufferSize);
            // Start 100 count 10 and start 110 count 20 span 100 to 130, so length 30. They merge
            // only if the common limit is at least 30; otherwise the other run comes back
            // unmerged.
            if (end - start > biggestGroup)
            {
                return other;
            }
            // This run changes only on an accepted merge; a rejected merge leaves both runs
            // untouched.
            _startAddress = (ushort)start;
            _numberOfRegisters = (ushort)(end - start);
            return null;
        }

        protected override string SpecializedToString()
        {
            // Start address, then count, joined by DESCRIPTION_SEPARATOR.
            return _startAddress + DESCRIPTION_SEPARATOR + _numberOfRegisters;
        }
        #endregion
    }
}
