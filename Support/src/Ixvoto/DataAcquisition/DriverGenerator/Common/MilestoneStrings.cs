/*
 * Progress message templates for String.Format. The F1 prefix matches the single {0} placeholder,
 * which is filled with a file name or a millisecond count.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator.Common
{
	public static class MilestoneStrings
	{
		public const string F1_OPENING_FILE = "Opening file [{0}]";
		public const string F1_BINARY_BODY_SAVED_TIME = "BINARY Body saved in {0} ms";
		public const string F1_BINARY_BODY_RECONSTRUCTED_TIME = "BINARY Body reconstructed in {0} ms";
		public const string F1_XML_BODY_SAVED_TIME = "XML Body saved in {0} ms";
		public const string F1_XML_BODY_RECONSTRUCTED_TIME = "XML Body reconstructed in {0} ms";
	}
}
