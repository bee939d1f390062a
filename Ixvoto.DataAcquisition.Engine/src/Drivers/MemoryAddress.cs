using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using Ixvoto.DataAcquisition.Engine.Drivers.MemoryAddresses;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Named list type for holding addresses of any derived kind.
    /// </summary>
    public class MemoryAddressList : System.Collections.Generic.List<MemoryAddress>
    { }

    /// <summary>
    /// Base for every device address kind. Addresses of the same concrete type can be compared,
    /// tested for containment and merged into fewer commands; addresses of different types are only
    /// ordered by AddressWeight.
    /// </summary>
    [Serializable]
    [ArchiveType(11000)]
    [XmlInclude(typeof(VirtualMemoryAddress))]
    [XmlInclude(typeof(RegisterAddress))]
    [XmlInclude(typeof(RecordAddress))]
    [XmlInclude(typeof(LogicalAddressCore))]
    public abstract class MemoryAddress: IComparable<MemoryAddress>
    {
        #region Constants
        protected const String DESCRIPTION_SEPARATOR = ",";

        /// <summary>
        /// Weights order addresses of different types in CompareTo: the higher weight sorts first.
        /// Values must stay distinct, or two different types compare as equal.
        /// </summary>
        protected const int PHYSICAL_ADDRESS_WEIGHT                 = 1;
        protected const int LOGICAL_ADDRESS_WEIGHT                  = 2;
        protected const int EXTENDED_LOGICAL_ADDRESS_WEIGHT         = 3;
        protected const int RECORD_ADDRESS_WEIGHT                   = 4;
        protected const int MODBUS_H06H03_ADDRESS_WEIGHT            = 5;
        protected const int MODBUS_H16H03_ADDRESS_WEIGHT            = 6;       
        protected const int READ_ONLY_VIRTUAL_ADDRESS_WEIGHT        = 8;
        protected const int WRITE_ONLY_VIRTUAL_ADDRESS_WEIGHT       = 9;
        protected const int MODBUS_H04_ORTHODOX_ADDRESS_WEIGHT      = 11;
        protected const int MODBUS_H16H04_WORKAROUND_ADDRESS_WEIGHT = 12;
        protected const int MODBUS_H05H01_COIL_ADDRESS_WEIGHT       = 13;
        protected const int MODBUS_H0FH01_COIL_ADDRESS_WEIGHT       = 14;
        protected const int MODBUS_H02_DISCRETE_ADDRESS_WEIGHT      = 15;
        protected const int MULTI_LOGICAL_ADDRESS_WEIGHT            = 16;
        #endregion

        #region Fields
        /// <summary>
        /// Defaults here must match ALLOW_SHORTER_PACKET_DEFAULT and ALLOW_ADDRESS_MERGING_DEFAULT.
        /// </summary>
        private Boolean _allowShorterPacket = false;
        private Boolean _allowAddressMerging = true;
        #endregion

        #region Constants
        private const bool   ALLOW_SHORTER_PACKET_DEFAULT   = false;
        private const bool   ALLOW_ADDRESS_MERGING_DEFAULT  = true;

        private const uint BIGGEST_ADDRESS_GROUP_PID   = 201;
        private const uint ALLOW_SHORTER_PACKET_PID    = 202;
        private const uint ALLOW_ADDRESS_MERGING_PID   = 203;
        #endregion

        #region Constructors
        protected MemoryAddress()
        {
        }
        #endregion 

        #region Methods
        /// <summary>
        /// Compare this address to another one.
        /// </summary>
        /// <param name="xeno"></param>
        /// <returns></returns>
        public int CompareTo(MemoryAddress xeno)
        {
 	        // Same concrete type defers to the subclass ordering; mixed types fall back to
 	        // weights, so a weight 16 address sorts before a weight 2 one.
 	        if (GetType() == xeno.GetType()) 
            {
                return SpecializedCompareTo(xeno);
            }

            if (AddressWeight > xeno.AddressWeight)
            {
                return -1;
            }
            else if (AddressWeight < xeno.AddressWeight)
            {
                return 1;
            }

            return 0;
        }
        
        /// <summary>
        /// Clone the current Memory Address
        /// </summary>
        /// <returns>A new Memory Address that is a copy of this one</returns>
        public MemoryAddress Clone()
        {
            // The subclass copies its own data; the two merge flags live here, so they are copied
            // after.
            MemoryAddress result = SpecializedClone();
            result.AllowShorterPacket = AllowShorterPacket;
            result.AllowAddressMerging = AllowAddressMerging;

            return result;
        }

        protected abstract int SpecializedCompareTo(MemoryAddress xeno);

        /// <summary>
        /// Implemented by derived objects that need clone overload
        /// </summary>
        /// <returns></returns>
        protected abstract MemoryAddress SpecializedClone();

        /// <summary>
        /// Containment is only defined between addresses of the same concrete type; any other
        /// pairing is reported as not contained.
        /// </summary>
        public bool Contains(MemoryAddress xeno) 
        {
            if (GetType() == xeno.GetType()) 
            {
                return SpecializedContains(xeno);
            }

            return false;
        }

        protected abstract bool SpecializedContains(MemoryAddress xeno);

        /// <summary>
        /// Same rule as Contains: different types are never contiguous.
        /// </summary>
        public bool IsContigous(MemoryAddress xeno)
        {
            if (GetType() == xeno.GetType())
            {
                return SpecializedIsContigous(xeno);
            }

            return false;
        }

        protected abstract bool SpecializedIsContigous(MemoryAddress xeno);

        /// <summary>
        /// Merge this address (must be of the same type as this instance has) to us or return it if we cannot.
        /// </summary>
        /// <param name="other">Address instance to merge with this.</param>
        /// <param name="opType">Operation that will be executed on the merged address.</param>
        /// <param name="rxBufferSize">Input buffer size.</param>
        /// <param name="txBufferSize">Output buffer size.</param>
        /// <returns>This or the other instance if merging was denied.</returns>
        public MemoryAddress Merge(MemoryAddress other, OperationType opType, uint rxBufferSize, uint txBufferSize) 
        {
            // Merging requires the same type and both sides allowing it; an address allowing a
            // shorter packet is never merged. On refusal a copy of the other address is returned
            // so the caller never shares it.
            if (this.GetType() == other.GetType() && !this.AllowShorterPacket && !other.AllowShorterPacket && this.AllowAddressMerging && other.AllowAddressMerging)
            {
                // The subclass may return null when nothing is left to place in a new address.
                return this.SpecializedMerge(other, opType, rxBufferSize, txBufferSize);
            }
            
            return other.Clone();
        }

        protected abstract MemoryAddress SpecializedMerge(MemoryAddress xeno, OperationType opType, uint rxBufferSize, uint txBufferSize);

        /// <summary>
        /// Get reading protocol command codec instance
        /// </summary>
        /// <param name="networkCoordinates">target device coordinates</param>
        /// <returns>a command instance</returns>
        public abstract CommandCodec GetReadingCommand(NetworkCoordinates networkCoordinates);

        /// <summary>
        /// Get writing protocol command codec instance, using this as the target addresses holder
        /// </summary>
        /// <param name="networkCoordinates">target device coordinates</param>
        /// <returns>a command instance</returns>
        public abstract CommandCodec GetWritingCommand(NetworkCoordinates networkCoordinates);

        /// <summary>
        /// Gets memory map location keys of different parts of the address
        /// </summary>
        /// <returns>all possible keys</returns>
        public abstract MemoryMapLocationKey[] GetMemoryMapLocationKeys();

        /// <summary>
        /// For each memory map key this function returns the number of bytes being accessed.
        /// </summary>
        /// <returns>size of each cache map location</returns>
        public abstract int[] GetMemoryMapLocationSizes();

        #endregion

        #region Properties

        public abstract int AddressWeight { get; }

        public abstract int DataSize { get; }

        public int MemoryMapLocationSize
        {
            get
            {
                return this.DataSize;
            }
        }

        [ArchiveProperty(ALLOW_SHORTER_PACKET_PID)]
        public Boolean AllowShorterPacket
        {
            get
            {
                return _allowShorterPacket;
            }

            set
            {
                _allowShorterPacket = value;
            }
        }

        [ArchiveProperty(ALLOW_ADDRESS_MERGING_PID)]
        public Boolean AllowAddressMerging
        {
            get
            {
                return _allowAddressMerging;
            }

            set
            {
                _allowAddressMerging = value;
            }
        }
        #endregion

        #region CommandConstruction

        /// <summary>
        /// Computes the biggest addresses group correspondent to this address' type
        /// according to this instance rx and tx buffer size and the specified operation.
        /// </summary>
        /// <param name="opType">Type of operation.</param>
        /// <param name="rxBufferSize">Input buffer size.</param>
        /// <param name="txBufferSize">Output buffer size.</param>
        /// <returns>Max number of CommandParameters of the appropriate type to be included in an operation according to the operation type and buffers sizes.</returns>
        public uint ComputeBiggestAddressGroup(OperationType opType, uint rxBufferSize, uint txBufferSize) 
        {
            // With merging disabled the group size is 0, so a merge cannot add any sub-area to
            // this address.
            uint result;
            if (!AllowAddressMerging)
            {
                result = 0;
            }
            else
            {
                switch (opType)
                {
                    case OperationType.Reading:
                        result = this.ComputeReadingBiggestAddressGroup(rxBufferSize, txBufferSize);
                        break;
                    case OperationType.Writing:
                        result = this.ComputeWritingBiggestAddressGroup(rxBufferSize, txBufferSize);
                        break;
                    default:
                        // Only Reading and Writing are handled; any other operation type throws.
                        throw new Exception("Not implemented!");
                }
            }

            return result;
        }

        protected abstract uint ComputeReadingBiggestAddressGroup(uint rxBufferSize, uint txBufferSize);
        protected abstract uint ComputeWritingBiggestAddressGroup(uint rxBufferSize, uint txBufferSize);

        /// <summary>
        /// A merged command must fit the limits of both addresses, so the smaller of the two group
        /// sizes wins, e.g. 10 and 4 give 4.
        /// </summary>
        protected uint ComputeCommonBiggestAddressGroup(MemoryAddress other, OperationType opType, uint rxBufferSize, uint txBufferSize)
        {
            uint thisLoad = this.ComputeBiggestAddressGroup(opType, rxBufferSize, txBufferSize);
            uint otherLoad = other.ComputeBiggestAddressGroup(opType, rxBufferSize, txBufferSize);

            return ((thisLoad < otherLoad) ? thisLoad : otherLoad);
        }

        #endregion

        #region System.Objects

        public override string ToString()
        {
            // Prefixing the type name keeps descriptions of different address kinds apart.
            return this.GetType().Name + ": " + SpecializedToString();
        }

        protected abstract string SpecializedToString();

        #endregion
    }
}
