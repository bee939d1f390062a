using System;

namespace Ixvoto.Scheduler
{
	/// <summary>
	/// One retry of a failed run: it runs the failed task's activity once, with the failed run's
	/// context, at the context's CurrentExecutionTime. If it fails too and retries are left, it
	/// spawns the next retry, due TaskRetryTimeout later.
	/// </summary>
	public class SpawnedRetry : MasterScheduledTask
	{
		private readonly MasterScheduledTask _original;
		private readonly AbstractScheduledTaskContext _context;
		private readonly Func<AbstractScheduledTaskContext, bool> _activity;
		private DateTime? _nextExecution;

		public SpawnedRetry(MasterScheduledTask original, AbstractScheduledTaskContext context, Func<AbstractScheduledTaskContext, bool> activity)
			: base(original.TaskDuration, original.TaskRetryTimeout)
		{
			_original = original;
			_context = context;
			_activity = activity;
			_nextExecution = context.CurrentExecutionTime;
			_priority = original.Priority;
			TaskName = string.Format("{0} (retry {1})", original.TaskName, context.RetryCount);
		}

		public override DateTime? NextExecution
		{
			get { return _nextExecution; }
		}

		/// <summary>
		/// A retry runs once.
		/// </summary>
		public override void PrepareNextExecution()
		{
			_nextExecution = null;
		}

		public override SpawnedRetry SpawnRetry()
		{
			if (_context.RetriesLeft <= 1) return null;
			_context.CurrentExecutionTime = DateTime.Now + TaskRetryTimeout;
			_context.RetryCount++;
			_context.RetriesLeft--;
			return new SpawnedRetry(_original, _context, _activity);
		}

		protected override AbstractScheduledTaskContext CreateExecutionContext(DateTime startingTimestamp)
		{
			return _context;
		}

		protected override bool ExecutionActivity(AbstractScheduledTaskContext context)
		{
			return _activity(context);
		}
	}
}
