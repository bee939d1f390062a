namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
	public partial class CustomCommandExtractor
	{
		// Words of the custom pattern text: a protocol prefix and a brick name, or a brick name alone.
		private const string MicronetRS = "MicroNet ";
		private const string ModbusRS = "Modbus ";
		private const string CC_CRC = "CRC";
		private const string CC_LENGTH = "Length";
		private const string CC_SOURCE = "Source Address";
		private const string CC_TARGET = "Target Address";
		private const string IS_PATTERN = "Ignore up to";
		private const string DM_PATTERN = "Extract data";
		private const string IB_PATTERN = "Ignore";
		private const string EXTRACT_DATA_FORMAT = "bytes";
	}
}
