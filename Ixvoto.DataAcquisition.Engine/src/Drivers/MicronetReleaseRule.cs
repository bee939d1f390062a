/*
 * Detection rule that recognizes a Micronet device by its release and family code. It sends a
 * family-and-release identification command. Match key positions 2 (release) and 3 (family code)
 * of the reply are then compared, with each key value read least-significant byte first.
 */
using System;

using Ixvoto.Common;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	[ArchiveType (20106U)]
	[Serializable]
	public class MicronetReleaseRule: StandardDetectionRule
	{
		private int [] MATCH_KEY_POSITION_TO_MATCH =
		{
			0x02,			// Release
			0x03,			// Family code
		};

		protected override int [] MatchKeyPositionsToMatch
		{
			get { return MATCH_KEY_POSITION_TO_MATCH; }
		}
		
		public MicronetReleaseRule ()
		{
		}

		public MicronetReleaseRule (uint [] valuesToMatch)
			: base (valuesToMatch)
		{
		}

		protected override CommandCodec SpecializedGenerateIdentificationCommand (NetworkCoordinates networkCoordinates)
		{
			return new MicronetIdentificationFamilyAndReleaseCommand (networkCoordinates);
		}

		protected override void HardcodedInitializations ()
		{
			// Match values are treated as revision codes and held as BinaryIdentityCode, so a rule
			// built from valuesToMatch compares against that representation.
			IdentityCodeClass = IdentityCodeClass.AsRevisionCode;
			IdentityCodeType = typeof (BinaryIdentityCode);
		}

		protected override uint? ConvertMatchKeyValueToUInt32 (byte [] keyValue)
		{
			return keyValue.ToUInt32 (Endianness.LSBFirst); // LSB first
		}
	}
}
