/*
 * Detection rule that sends the family-and-release identification command and takes the family
 * code from reply bytes 0 to 3. Those bytes are parsed from ASCII digits into a number to compare
 * with the values to match. HardcodedInitializations marks the rule as yielding an ASCII family
 * identity code.
 */
using System;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	/// <summary>
	/// Matches the family code a Dalvato Modbus device sends in ASCII digits before its release.
	/// </summary>
	[Serializable]
	[ArchiveType(20107)]
	public class DalvatoModbusFamilyRule : StandardDetectionRule
	{
		/// <summary>
		/// Positions of the four reply bytes that form the match key, in key order.
		/// </summary>
		private static int[] MATCH_KEY_POSITION_TO_MATCH = new int[] { 0, 1, 2, 3 };

		public DalvatoModbusFamilyRule()
		{
		}

		public DalvatoModbusFamilyRule(uint[] valuesToMatch) : base(valuesToMatch)
		{
		}

		protected override CommandCodec SpecializedGenerateIdentificationCommand(NetworkCoordinates networkCoordinates)
		{
			return new ModbusDalvatoFamilyAndReleaseIdentificationCommand(networkCoordinates);
		}

		protected override uint? ConvertMatchKeyValueToUInt32(byte[] keyValue)
		{
			return ByteConversions.ToInt32FromASCIIBytes(keyValue);
		}

		protected override void HardcodedInitializations()
		{
			IdentityCodeClass = IdentityCodeClass.AsFamilyCode;
			IdentityCodeType = typeof(ASCIIIdentityCode);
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
