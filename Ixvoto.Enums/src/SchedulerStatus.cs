namespace Ixvoto.Enums
{
	public enum SchedulerStatus
	{
		/// <summary>
		/// Implicit numbering makes None the default, at zero, followed by 1 to 3.
		/// </summary>
		None,
		Running,
		NotRunning,
		NotComputable,

		Unknown = None,
		Stopped = NotRunning,
		// Name the service scheduler (042) gives a scheduler that did not start because it is disabled.
		Disabled = NotRunning,
	}
}
