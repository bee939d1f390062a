using System;

namespace Ixvoto.Scheduler
{
	/// <summary>
	/// A task the TaskScheduler runs: it tells when it is due, runs asynchronously and reports the
	/// end of each run. Tasks are ordered by the TaskScheduler's queue through CompareTo.
	/// </summary>
	public interface IScheduledTask : IComparable<IScheduledTask>
	{
		/// <summary>
		/// Raised when the task's place in the queue may have changed.
		/// </summary>
		event EventHandler RescheduleNeeded;

		event ScheduledTaskTerminatedEventHandler TaskTerminated;

		/// <summary>
		/// When the task is due next; null when it has nothing left to do.
		/// </summary>
		DateTime? NextExecution { get; }

		bool IsAsSoonAsPossible { get; }

		int Priority { get; }

		string TaskName { get; }

		void Execute();

		void PrepareNextExecution();

		/// <summary>
		/// After a failed run: a task that retries it, or null when no retry is left.
		/// </summary>
		SpawnedRetry SpawnRetry();
	}
}
