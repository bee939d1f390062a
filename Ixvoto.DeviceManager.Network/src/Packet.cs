using System;
using System.Collections.Generic;

namespace Ixvoto.DeviceManager.Network
{
    /// <summary>
    /// One frame exchanged on the serial line: the bytes in the order they were added, the
    /// protocol that frames them and the kind of frame. The helpers nested in this class build
    /// the request frames and read the answers of each protocol.
    /// </summary>
    public partial class Packet
    {
        /// <summary>
        /// Framing of the packet on the line.
        /// </summary>
        public enum ProtocolType
        {
            /// <summary>
            /// Renvora interface framing (start byte 0x82, addresses, command, CRC16).
            /// </summary>
            Renvora
        }

        /// <summary>
        /// Kind of frame: what a request asks for, or what an answer carries.
        /// </summary>
        public enum PacketType
        {
            PhysicalRead,
            PhysicalWrite,
            LogicalRW,
            Ack,
            Nack,
            Passthrough,
            Ver,
            MfkRead,
            MfkWrite
        }

        private ProtocolType _protocol = ProtocolType.Renvora;
        private PacketType _type = PacketType.PhysicalRead;
        private List<byte> _byteCollection = new List<byte>();

        public Packet(ProtocolType protocol, PacketType type)
        {
            _protocol = protocol;
            _type = type;
        }

        /// <summary>
        /// Appends the bytes at the end of the packet.
        /// </summary>
        public void Add(byte[] bytes)
        {
            _byteCollection.AddRange(bytes);
        }

        public byte[] ToByteArray()
        {
            return _byteCollection.ToArray();
        }

        public int Length
        {
            get { return _byteCollection.Count; }
        }

        public PacketType Type
        {
            get { return _type; }
        }

        public ProtocolType Protocol
        {
            get { return _protocol; }
        }
    }
}
