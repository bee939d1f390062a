/*
 * A detection rule that identifies a device by sending a custom command built from an accessing
 * protocol and three patterns, which the constructor sets or the archived properties restore.
 * Match key bytes are read as little-endian unsigned 32-bit values. HardcodedInitializations and
 * MatchKeyPositionsToMatch both throw when reached, so any base-class path that calls either one
 * fails with that exception.
 */
using System;
using Ixvoto.Common;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Drivers.Detection
{
    public class _CustomDetectionRule : StandardDetectionRule
    {
        /// <summary>
        /// Archive codes for the four properties below, consecutive from 0x64; each ties one
        /// property to its slot in an archived rule.
        /// </summary>
        private const uint ACCESSING_PROTOCOL_CODE = 0x00000064;
        private const uint REQUEST_PATTERN_CODE = 0x00000065;
        private const uint REPLY_VALIDATION_PATTERN_CODE = 0x00000066;
        private const uint DATA_PATTERN_CODE = 0x00000067;

        private NetworkProtocol accessingProtocol;
        private CustomPattern requestPattern;
        private CustomPattern replyValidationPattern;
        private CustomPattern dataPattern;

        public _CustomDetectionRule() { }

        /// <summary>
        /// valuesToMatch goes to the base rule; the rest are assigned through the properties, so
        /// the constructor and the archive fill the same fields.
        /// </summary>
        public _CustomDetectionRule(UInt32[] valuesToMatch, IdentityCodeClass identityCodeClass, NetworkProtocol accessingProtocol,
                                                CustomPattern requestPattern, CustomPattern replyValidationPattern, CustomPattern dataPattern)
            : base(valuesToMatch)
        {
            IdentityCodeClass = identityCodeClass;
            AccessingProtocol = accessingProtocol;
            RequestPattern = requestPattern;
            ReplyValidationPattern = replyValidationPattern;
            DataPattern = dataPattern;
        }
        [ArchiveProperty(ACCESSING_PROTOCOL_CODE)]
        public NetworkProtocol AccessingProtocol
        {
            get { return accessingProtocol; }
            set { accessingProtocol = value; }
        }
        [ArchiveProperty(REQUEST_PATTERN_CODE)]
        public CustomPattern RequestPattern
        {
            get { return requestPattern; }
            set { requestPattern = value; }
        }
        [ArchiveProperty(REPLY_VALIDATION_PATTERN_CODE)]
        public CustomPattern ReplyValidationPattern
        {
            get { return replyValidationPattern; }
            set { replyValidationPattern = value; }
        }
        [ArchiveProperty(DATA_PATTERN_CODE)]
        public CustomPattern DataPattern
        {
            get { return dataPattern; }
            set { dataPattern = value; }
        }

        protected override UInt32? ConvertMatchKeyValueToUInt32(Byte[] keyValue)
        {
            // Little-endian order puts the lowest byte first: bytes 01 02 00 00 become 0x00000201,
            // which is 513.
            return ByteConversions.ToUInt32(keyValue, Endianness.LittleEndian);
        }

        protected override void HardcodedInitializations()
        {
            throw new Exception("_CustomDetection rule attempts using deprecated features. ");
        } 
    
        protected override CommandCodec SpecializedGenerateIdentificationCommand(NetworkCoordinates networkCoordinates)
        {
            // Patterns that neither the constructor nor the archive set reach CustomCommand as
            // null.
            return new CustomCommand(networkCoordinates, AccessingProtocol, false, RequestPattern, ReplyValidationPattern, DataPattern);
        }

        protected override int[] MatchKeyPositionsToMatch
        {
            get { throw new Exception("_CustomDetection rule attempts using deprecated features. "); }
        }
    }
}
