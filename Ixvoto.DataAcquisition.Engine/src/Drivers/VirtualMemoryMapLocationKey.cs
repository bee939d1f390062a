/*
 * Serves as a memory-map key for one byte read through a virtual memory. It carries the network
 * protocol, the request pattern and the byte's index, and both constructors pass
 * typeof(VirtualMemoryAddress) to the base class. The two Specialized overrides extend the base
 * class's equality and hashing by comparing and combining exactly these three values.
 */
using System;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Key of one byte of a virtual memory: the protocol and request pattern that read it, and
    /// the byte's index in the reply data.
    /// </summary>
    [Serializable]
    [ArchiveType(10012u)]
    public class VirtualMemoryMapLocationKey : MemoryMapLocationKey
    {
        private const uint ACCESSOR_PROTOCOL_PID = 100;
        private const uint ACCESSOR_PATTERN_PID = 101;
        private const uint BYTE_INDEX_PID = 102;

        public VirtualMemoryMapLocationKey()
            : base(typeof(VirtualMemoryAddress))
        {
        }

        public VirtualMemoryMapLocationKey(NetworkProtocol accessorProtocol, CustomPattern accessorPattern, int byteIndex)
            : base(typeof(VirtualMemoryAddress))
        {
            AccessorProtocol = accessorProtocol;
            AccessorPattern = accessorPattern;
            ByteIndex = byteIndex;
        }

        [ArchiveProperty(ACCESSOR_PROTOCOL_PID)]
        public NetworkProtocol AccessorProtocol { get; set; }

        [ArchiveProperty(ACCESSOR_PATTERN_PID)]
        public CustomPattern AccessorPattern { get; set; }

        [ArchiveProperty(BYTE_INDEX_PID)]
        public int ByteIndex { get; set; }

        protected override bool SpecializedEquals(MemoryMapLocationKey other)
        {
            VirtualMemoryMapLocationKey key = (VirtualMemoryMapLocationKey)other;
            // Patterns are compared with static object.Equals, so two null patterns count as equal
            // and a null pattern never equals a non-null one.
            return key.AccessorProtocol == AccessorProtocol && key.ByteIndex == ByteIndex && Equals(key.AccessorPattern, AccessorPattern);
        }

        protected override int SpecializedGetHashCode()
        {
            // For example, ByteIndex 3, a protocol whose value is 1 and a null pattern give 3 ^ 1
            // ^ 0 = 2.
            return ByteIndex ^ (int)AccessorProtocol ^ (AccessorPattern == null ? 0 : AccessorPattern.GetHashCode());
        }
    }
}
