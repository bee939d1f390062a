namespace Ixvoto.Scheduler
{
	/// <summary>
	/// Raised by a task when a run has ended, with the context of that run.
	/// </summary>
	public delegate void ScheduledTaskTerminatedEventHandler(IScheduledTask task, AbstractScheduledTaskContext context);
}
