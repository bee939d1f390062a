/*
 * Defines three SMS alphabet codes, 0 to 2, plus two alias names.
 */
namespace Ixvoto.Enums {
	public enum SmsAlphabet {

		Standard7Bit = 0x00,
		UCS2 = 0x01,
		Russian7Bit = 0x02,

		/// <summary>
		/// Aliases share values, so GSM and Standard7Bit compare equal.
		/// </summary>
		GSM = Standard7Bit,
		GsmUCS2 = UCS2,
	}

}
