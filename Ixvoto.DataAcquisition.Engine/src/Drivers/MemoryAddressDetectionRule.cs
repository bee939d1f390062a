/*
 * Identifies a device by reading a memory address and matching the returned bytes against expected
 * values. The address drives the rest: its DataSize gives the byte positions used as the match
 * key, those positions feed a new DetectionMatchKeyBuilder, and its reading command is sent as the
 * identification request. Key bytes are read as a little-endian UInt32, and the identity code type
 * is set to BinaryIdentityCode.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using Ixvoto.Common;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    [Serializable]
    [ArchiveType(20112)]
    public class MemoryAddressDetectionRule : StandardDetectionRule
    {
        private const uint MODBUS_REGISTER_PID = 100;
        private MemoryAddress _memoryAddress;

        private int[] _positionToMatch;
        public MemoryAddressDetectionRule() : base()
        { }
        public MemoryAddressDetectionRule(uint[] valuesToMatch, MemoryAddress memoryAddress) : base(valuesToMatch)
        {
            MemoryAddress = memoryAddress;
            _positionToMatch = FromMemoryAddressToArray(memoryAddress);
            MatchKeyBuilder = new DetectionMatchKeyBuilder(MatchKeyPositionsToMatch);
        }
        #region Serialized properties

        [ArchiveProperty(MODBUS_REGISTER_PID)]
        public MemoryAddress MemoryAddress
        {
            get { return _memoryAddress; }
            set
            {
                _memoryAddress = value;
                // Positions are rebuilt before the key builder because the builder is given
                // MatchKeyPositionsToMatch, which returns _positionToMatch. Setting the property
                // during deserialization therefore keeps both in step with the address.
                _positionToMatch = FromMemoryAddressToArray(value);
                MatchKeyBuilder = new DetectionMatchKeyBuilder(MatchKeyPositionsToMatch);
            }
        }

        #endregion
        #region Overrided methods for MachineDriveDetectionRule
        protected override uint? ConvertMatchKeyValueToUInt32(byte[] keyValue)
        {
            return ByteConversions.ToUInt32(keyValue, Endianness.LittleEndian);

        }
        protected override void HardcodedInitializations()
        {
            IdentityCodeType = typeof(BinaryIdentityCode);
        }

        protected override int[] MatchKeyPositionsToMatch { get { return _positionToMatch; } }

        #endregion
        protected override CommandCodec SpecializedGenerateIdentificationCommand(NetworkCoordinates networkCoordinates)
        {
            return _memoryAddress.GetReadingCommand(networkCoordinates);
        }
        private static int[] FromMemoryAddressToArray(MemoryAddress memoryAddress)
        {
            // A DataSize of 4 gives the positions {0, 1, 2, 3}, so every byte of the read value
            // forms the key.
            int mdc = memoryAddress.DataSize;
            int[] positionToReturn = new int[mdc];
            for (int pos = 0; pos < mdc; pos++)
                positionToReturn[pos] = pos;

            return positionToReturn;
        }
    }
}
