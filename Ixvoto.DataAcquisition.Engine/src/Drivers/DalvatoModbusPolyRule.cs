/*
 * Detection rule that sends the polycarbonate-and-CIM identification command and takes its key
 * bytes at the positions that command defines. Those bytes are parsed from ASCII digits into a
 * number to compare with the values to match. HardcodedInitializations marks the rule as yielding
 * an ASCII poly identity code.
 */
using System;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	/// <summary>
	/// Matches the polycarbonate code a Dalvato Modbus device sends in ASCII digits after its CIM code.
	/// </summary>
	[Serializable]
	[ArchiveType(20109)]
	public class DalvatoModbusPolyRule : StandardDetectionRule
	{
		/// <summary>
		/// The positions come from the command class, so the key follows that command's reply
		/// layout. The order MSB0 to MSB3 sets the order of the key bytes, and so the order in
		/// which the digits are parsed.
		/// </summary>
		private static int[] MATCH_KEY_POSITION_TO_MATCH = new int[] {
			ModbusDalvatoPolycarbonateAndCIMIdentificationCommand.PolycarbonateMSB0, ModbusDalvatoPolycarbonateAndCIMIdentificationCommand.PolycarbonateMSB1, ModbusDalvatoPolycarbonateAndCIMIdentificationCommand.PolycarbonateMSB2, ModbusDalvatoPolycarbonateAndCIMIdentificationCommand.PolycarbonateMSB3 };

		public DalvatoModbusPolyRule()
		{
		}

		public DalvatoModbusPolyRule(uint[] valuesToMatch) : base(valuesToMatch)
		{
		}

		protected override CommandCodec SpecializedGenerateIdentificationCommand(NetworkCoordinates networkCoordinates)
		{
			return new ModbusDalvatoPolycarbonateAndCIMIdentificationCommand(networkCoordinates);
		}

		protected override uint? ConvertMatchKeyValueToUInt32(byte[] keyValue)
		{
			return ByteConversions.ToInt32FromASCIIBytes(keyValue);
		}

		protected override void HardcodedInitializations()
		{
			IdentityCodeClass = IdentityCodeClass.AsPolyCode;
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
