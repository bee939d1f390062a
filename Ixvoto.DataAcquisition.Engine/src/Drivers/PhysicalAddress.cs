/*
 * Register address for one-byte registers that builds Micronet physical read and write command
 * codecs and sizes the largest address group one exchange can carry from the two buffer sizes.
 * GetANewInstance lets RegisterAddress create further addresses of this same kind.
 */
using System;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    [ArchiveType(11001)]
    [Serializable]
    public class PhysicalAddress : RegisterAddress
    {
        private const uint SIZE_OF_READ_REQUEST = 12;
        private const uint PAYLOAD_LOSS_OF_READ_REPLY = 9;
        private const uint PAYLOAD_LOSS_OF_WRITE_REQUEST = 9;
        private const uint SIZE_OF_WRITE_REPLY = 7;
        private const int SIZE_OF_REGISTER = 1;
        public PhysicalAddress()
        {
        }

        public PhysicalAddress(ushort startAddress, ushort byteCount)
            : base(startAddress, byteCount)
        {
        }

        public override CommandCodec GetReadingCommand(NetworkCoordinates networkCoordinates)
        {
            return new MicronetPhysicalReadCommand(networkCoordinates, this);
        }

        public override CommandCodec GetWritingCommand(NetworkCoordinates networkCoordinates)
        {
            return new MicronetPhysicalWriteCommand(networkCoordinates, this);
        }

        [XmlIgnore]
        public override int AddressWeight
        {
            get { return SIZE_OF_REGISTER; }
        }

        /// <summary>
        /// A read needs room for the 12-byte request in rxBufferSize, and the reply spends 9 bytes
        /// of txBufferSize on overhead, so the rest carries data: txBufferSize 64 gives 55
        /// registers. If either check fails the group size is 0.
        /// </summary>
        protected override uint ComputeReadingBiggestAddressGroup(uint rxBufferSize, uint txBufferSize)
        {
            uint bag_size = 0;
            if ((rxBufferSize >= SIZE_OF_READ_REQUEST) && (txBufferSize >= PAYLOAD_LOSS_OF_READ_REPLY))
            {
                bag_size = (txBufferSize - PAYLOAD_LOSS_OF_READ_REPLY);
            }
            return bag_size;
        }

        protected override int SizeOfRegister
        {
            get { return SIZE_OF_REGISTER; }
        }

        /// <summary>
        /// A write spends 9 bytes of rxBufferSize on overhead and needs a 7-byte reply in
        /// txBufferSize, so rxBufferSize 32 gives 23 registers. If either buffer is too small the
        /// result is 0.
        /// </summary>
        protected override uint ComputeWritingBiggestAddressGroup(uint rxBufferSize, uint txBufferSize)
        {
            uint bag_size = 0;
            if ((rxBufferSize >= PAYLOAD_LOSS_OF_WRITE_REQUEST) && (txBufferSize >= SIZE_OF_WRITE_REPLY))
            {
                bag_size = (rxBufferSize - PAYLOAD_LOSS_OF_WRITE_REQUEST);
            }
            return bag_size;
        }

        /// <summary>
        /// The register count is passed as the byte count; the two match because every register is
        /// one byte.
        /// </summary>
        protected override RegisterAddress  GetANewInstance(ushort startAddress, ushort numberOfRegisters)
        {
            return new PhysicalAddress(startAddress, numberOfRegisters);
        }
    }
}
