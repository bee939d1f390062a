using System;

namespace Ixvoto.Scheduler
{
	/// <summary>
	/// Context handed to the procedure of a SimpleActivityScheduledTask&lt;C&gt;.
	/// </summary>
	public class ScheduledTaskContext<C> : AbstractScheduledTaskContext
	{
		public ScheduledTaskContext(DateTime startingTimestamp, IScheduledTask task) : base(startingTimestamp, task)
		{
		}
	}
}
