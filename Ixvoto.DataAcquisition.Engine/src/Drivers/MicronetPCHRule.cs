/*
 * Detection rule that queries a device with the Micronet polycarbonate identification command. It
 * gives the base rule match key positions 2 and 3, and reads key bytes as a little-endian unsigned
 * integer. Its fixed initialization makes the result a PCH code of the binary identity type.
 */
using System;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	/// <summary>
	/// Matches the PCH code a Micronet device sends after its polycarbonate code, least significant byte first.
	/// </summary>
	[Serializable]
	[ArchiveType(20104)]
	public class MicronetPCHRule : StandardDetectionRule
	{
		private static int[] MATCH_KEY_POSITION_TO_MATCH = new int[] { 2, 3 };

		public MicronetPCHRule()
		{
		}

		public MicronetPCHRule(uint[] valuesToMatch) : base(valuesToMatch)
		{
		}

		protected override CommandCodec SpecializedGenerateIdentificationCommand(NetworkCoordinates networkCoordinates)
		{
			return new MicronetIdentificationPolycarbonateCommand(networkCoordinates);
		}

		protected override uint? ConvertMatchKeyValueToUInt32(byte[] keyValue)
		{
			// Little-endian means the first byte is the least significant, so key bytes 0x34, 0x12
			// become 0x1234.
			return ByteConversions.ToUInt32(keyValue, Endianness.Little);
		}

		protected override void HardcodedInitializations()
		{
			IdentityCodeClass = IdentityCodeClass.AsPCHCode;
			IdentityCodeType = typeof(BinaryIdentityCode);
		}

		protected override int[] MatchKeyPositionsToMatch
		{
			get
			{
				return MATCH_KEY_POSITION_TO_MATCH;
			}
		}
	}
}
