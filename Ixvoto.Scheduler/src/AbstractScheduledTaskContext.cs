using System;

namespace Ixvoto.Scheduler
{
	/// <summary>
	/// State of one run of a task, kept for the retries of that run.
	/// </summary>
	public abstract class AbstractScheduledTaskContext
	{
		protected AbstractScheduledTaskContext(DateTime startingTimestamp, IScheduledTask task)
		{
			StartingTimestamp = startingTimestamp;
			CurrentExecutionTime = startingTimestamp;
			Task = task;
		}

		/// <summary>
		/// When the run was started.
		/// </summary>
		public DateTime StartingTimestamp { get; private set; }

		/// <summary>
		/// The task the run belongs to.
		/// </summary>
		public IScheduledTask Task { get; private set; }

		/// <summary>
		/// When the run, or its next retry, takes place.
		/// </summary>
		public DateTime CurrentExecutionTime { get; set; }

		public TaskTerminatedResult LastResult { get; set; }

		/// <summary>
		/// Number of the retry being run; 0 for the run itself.
		/// </summary>
		public int RetryCount { get; set; }

		public int RetriesLeft { get; set; }
	}
}
