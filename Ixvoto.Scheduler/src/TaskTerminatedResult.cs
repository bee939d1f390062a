namespace Ixvoto.Scheduler
{
	/// <summary>
	/// Outcome of a task's run; None until it has run.
	/// </summary>
	public enum TaskTerminatedResult
	{
		None,
		Succeded,
		Failed,
	}
}
