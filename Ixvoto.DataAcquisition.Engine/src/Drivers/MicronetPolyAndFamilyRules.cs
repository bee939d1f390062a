/*
 * Two detection rules that differ only in the identification command they build and the identity
 * code class they claim: the poly rule sends a polycarbonate identification command, the family
 * rule a family-and-release command. Both read match-key values as little-endian 32-bit unsigned
 * integers, compare match-key positions 0 and 1, and expect a BinaryIdentityCode. The overrides
 * supply these choices to StandardDetectionRule.
 */
using System;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using System.Xml.Serialization; using Ixvoto.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    [Serializable]
    [ArchiveType(20105)]
    public class MicronetPolyRule : StandardDetectionRule
    {
        /// <summary>
        /// Each poly rule instance gets its own array; the family rule shares one static array, so
        /// a change made through its MatchKeyPositionsToMatch reaches every family rule.
        /// </summary>
        private int[] MATCH_KEY_POSITION_TO_MATCH = new int[] { 0, 1 };

        public MicronetPolyRule() : base() { }

        public MicronetPolyRule(uint[] valuesToMatch) : base(valuesToMatch) { }

        protected override CommandCodec SpecializedGenerateIdentificationCommand(NetworkCoordinates networkCoordinates)
        {
            return new MicronetIdentificationPolycarbonateCommand(networkCoordinates);
        }

        protected override uint? ConvertMatchKeyValueToUInt32(byte[] keyValue)
        {
            // Little-endian: bytes 01 00 00 00 give 1, and 00 01 00 00 give 256.
            return ByteConversions.ToUInt32(keyValue, Endianness.Little);
        }

        protected override void HardcodedInitializations()
        {
            // DetectionSequence.RemoveAny tests this class, so removing AsPolyCode from a sequence
            // drops poly rules from it.
            this.IdentityCodeClass = IdentityCodeClass.AsPolyCode;
            IdentityCodeType = typeof(BinaryIdentityCode);
        }


        protected override int[] MatchKeyPositionsToMatch
        {
            get { return MATCH_KEY_POSITION_TO_MATCH; }
        }
    }


    [Serializable]
    [ArchiveType(20103)]
    public class MicronetFamilyRule : StandardDetectionRule
    {
        #region V6 Properties
        public const Int32 FAMILY_HIGH_POSITION = 1;
        public const Int32 FAMILY_LOW_POSITION = 2;
        public const Int32 RELEASE_HIGH_POSITION = 3;
        public const Int32 RELEASE_LOW_POSITION = 4;
        #endregion

        public MicronetFamilyRule() : base() { }

        public MicronetFamilyRule(uint[] valuesToMatch) : base(valuesToMatch) { }

        private static int[] MATCH_KEY_POSITION_TO_MATCH = new int[] { 0, 1 };

        protected override CommandCodec SpecializedGenerateIdentificationCommand(NetworkCoordinates networkCoordinates)
        {
            return new MicronetIdentificationFamilyAndReleaseCommand(networkCoordinates);
        }

        protected override uint? ConvertMatchKeyValueToUInt32(byte[] keyValue)
        {
            return ByteConversions.ToUInt32(keyValue, Endianness.Little);
        }

        protected override void HardcodedInitializations()
        {
            this.IdentityCodeClass = IdentityCodeClass.AsFamilyCode;
            IdentityCodeType = typeof(BinaryIdentityCode);
        }


        protected override int[] MatchKeyPositionsToMatch
        {
            get { return MATCH_KEY_POSITION_TO_MATCH; }
        }
    }
}
