namespace Ixvoto.Renvora.Service.COMWrapper
{
	/// <summary>
	/// Dictionary module of the messages the wrappers write: the fixed texts of module 1.
	/// </summary>
	public enum DictionaryType
	{
		Fix = 1
	}
}
