namespace Ixvoto.Enums
{
	/// <summary>
	/// Values are implicit from zero, so a default instance is None.
	/// </summary>
	public enum DataAcquisitionStatus
	{
		None,
		Running,
		NotRunning,
		Errors,
		NotComputable
	}
}
