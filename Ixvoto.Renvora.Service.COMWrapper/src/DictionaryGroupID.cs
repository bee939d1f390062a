namespace Ixvoto.Renvora.Service.COMWrapper
{
	/// <summary>
	/// Dictionary module of the utility messages (missing generic setting, 1160).
	/// </summary>
	public enum DictionaryGroupID
	{
		FLD_UTILITY = 1
	}
}
