namespace Ixvoto.Enums
{
	/// <summary>
	/// None is zero; the proxy kinds are implicitly numbered 1 and 2.
	/// </summary>
	public enum ManagerType
	{
		None,
		RenvoraProxy,
		CompactProxy
	}
}
