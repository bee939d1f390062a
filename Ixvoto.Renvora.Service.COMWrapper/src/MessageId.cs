namespace Ixvoto.Renvora.Service.COMWrapper
{
	/// <summary>
	/// Dictionary ids (module DictionaryType.Fix) of the messages and names the DAM wrapper writes:
	/// a field-bus setting missing, no default profile for an interface, end of an interface
	/// search, the default names of a bus and of its analogue and digital inputs, a lost port.
	/// </summary>
	public enum MessageId
	{
		FIELDBUS_PROFILE_NOT_FOUND = 30001,
		FIELDBUS_NO_DEFAULT_SET = 30002,
		ENDING = 30003,
		BUS = 30004,
		PORT_FIELDBUS_LOST = 30005,
		RESOURCE_ANALOGUE = 30006,
		RESOURCE_DIGITAL = 30007
	}
}
