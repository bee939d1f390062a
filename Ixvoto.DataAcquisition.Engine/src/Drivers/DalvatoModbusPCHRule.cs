/*
 * Supplies the hooks StandardDetectionRule needs for one device family. It gives the Modbus
 * identification command to send and converts matched key bytes through
 * ByteConversions.ToInt32FromASCIIBytes. It also fixes the identity code class to PCH with
 * ASCIIIdentityCode as the code type.
 */
using System;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	/// <summary>
	/// A detection rule for Dalvato PCH devices using modbus protocol
	/// </summary>
	[Serializable]
	[ArchiveType(20108)]
	public class DalvatoModbusPCHRule : StandardDetectionRule
	{
		/// <summary>
		/// Key positions 0 to 3 are compared. The one static array is shared by all instances and
		/// returned as is.
		/// </summary>
		private static int[] MATCH_KEY_POSITION_TO_MATCH = new int[] { 0, 1, 2, 3 };
		
		
		public DalvatoModbusPCHRule()
		{
		}


		/// <summary>
		/// The values to match are handed unchanged to the base rule.
		/// </summary>
		public DalvatoModbusPCHRule(uint[] valuesToMatch) : base(valuesToMatch)
		{
		}

		
		protected override ProtocolCodecs.CommandCodec SpecializedGenerateIdentificationCommand(ProtocolCodecs.NetworkCoordinates networkCoordinates)
		{
			return (new ModbusDalvatoPolycarbonateAndCIMIdentificationCommand(networkCoordinates));
		}


		protected override uint? ConvertMatchKeyValueToUInt32(byte[] keyValue)
		{
			return ByteConversions.ToInt32FromASCIIBytes(keyValue);
		}
		

		protected override void HardcodedInitializations()
		{
			// Fixed regardless of constructor, through the base class's initialization hook.
			IdentityCodeClass = IdentityCodeClass.AsPCHCode;
			IdentityCodeType = typeof (ASCIIIdentityCode);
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
