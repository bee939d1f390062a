using System;

using Ixvoto.BusinessObjects;
using Ixvoto.Enums;
using Ixvoto.Trace;
using Ixvoto.Common;

namespace Ixvoto.Scheduler
{
	/// <summary>
	/// Subclasses supply the execution context and the activity. Execute runs the activity on the
	/// thread pool and reports the outcome through TaskTerminated.
	/// </summary>
	public abstract class MasterScheduledTask : IScheduledTask, IComparable<IScheduledTask>
	{
		/// <summary>
		/// ASAP is encoded as this priority value. IsAsSoonAsPossible is derived from it, so
		/// setting any other Priority clears ASAP.
		/// </summary>
		public const int ASAP_PRIORITY_VALUE = Int32.MinValue;

		protected object _creator;
		protected int _id;
		protected TaskTerminatedResult _lastResult = TaskTerminatedResult.None;
		protected AbstractScheduledTaskContext _lastContext;
		protected int? _maximumRetries;
		protected int _priority;
		
		protected Schedulation _schedulation;
		protected DateTime? _startTime;
		protected object _tag;


		protected TimeSpan _taskDuration;

		protected string _taskName;
		protected TimeSpan _taskRetryTimeout;


		public MasterScheduledTask AsSoonAsPossible()
		{
			IsAsSoonAsPossible = true;

			return this;
		}

		public virtual Schedulation Schedulation
		{
			get
			{
				return _schedulation;
			}
			set
			{
				// Raises SchedulationChanged and then RescheduleNeeded. A scheduler repositions
				// the task only while it is waiting.
				_schedulation = value;
				OnSchedulationChanged();
				OnRescheduleNeeded();
			}
		}

		public virtual TimeSpan TaskDuration
		{
			get
			{
				return _taskDuration;
			}
			protected set
			{
				_taskDuration = value;
			}
		}

		public virtual TimeSpan TaskRetryTimeout
		{
			get
			{
				return _taskRetryTimeout;
			}
			protected set
			{
				_taskRetryTimeout = value;
			}
		}

		public int MaximumRetries
		{
			get
			{
				if (!_maximumRetries.HasValue)
				{
					// Integer division of ticks, computed once and cached; later changes to the
					// duration or timeout are not reflected. Example: a duration of 10 min and a
					// timeout of 3 min give 3 retries. A zero timeout gives 0.
					_maximumRetries =  TaskRetryTimeout.Ticks != 0 ? Convert.ToInt32(Math.Floor((double)(TaskDuration.Ticks / TaskRetryTimeout.Ticks))) : 0;
				}
				return _maximumRetries.Value;
			}
		}

 		/// <summary> Occurs when the priority of the task is changed.</summary>
		public event EventHandler PriorityChanged;
		
		/// <summary> Occurs when this has an schedulation change.</summary>
		public event EventHandler SchedulationChanged;





		protected MasterScheduledTask()
		{
			TaskDuration = TimeSpan.Zero;
			TaskRetryTimeout = TimeSpan.Zero;
		}

		protected MasterScheduledTask(TimeSpan duration, TimeSpan retryTimeout)
		{
			TaskDuration = duration;
			TaskRetryTimeout = retryTimeout;
		}


		/// <summary> Returns the last registered execution context.</summary>
		protected AbstractScheduledTaskContext LastContext
		{
			get
			{
				return _lastContext;
			}
			
			set
			{
				_lastContext = value;
			}
		}

		protected abstract AbstractScheduledTaskContext CreateExecutionContext(DateTime startingTimestamp);



		protected void  ExecutionThreadTask(object state)
		{
			AbstractScheduledTaskContext context = state as AbstractScheduledTaskContext;
			// Maps the activity's bool result onto Succeded or Failed before the task notifies
			// listeners.
			bool succeeded;
			try
			{
				succeeded = ExecutionActivity(context);
			}
			catch (Exception)
			{
				succeeded = false;
			}
			context.LastResult = succeeded ? TaskTerminatedResult.Succeded : TaskTerminatedResult.Failed;
			OnTaskTerminated(context);
		}


		protected abstract bool ExecutionActivity(AbstractScheduledTaskContext context);
		
		protected virtual void  OnTaskTerminated(AbstractScheduledTaskContext context)
		{
			// Stored before the event is raised, so handlers already see the new LastResult.
			LastResult = context.LastResult; //Stores last execution result.
			if (TaskTerminated != null)
			{
				TaskTerminated(this, context);
			}
		}


		/// <summary> Raises the priority changed event.</summary>
		protected virtual void  OnPriorityChanged()
		{
			if (PriorityChanged != null)
			{
				PriorityChanged(this, new System.EventArgs());
			}
		}

		/// <summary> Raises the schedulation changed event.</summary>
		protected virtual void  OnSchedulationChanged()
		{
			if (SchedulationChanged != null)
			{
				SchedulationChanged(this, new System.EventArgs());
			}
		}

		/// <summary> Raises the reschedule needed event.</summary>
		protected virtual void  OnRescheduleNeeded()
		{
			if (RescheduleNeeded != null)
			{
				RescheduleNeeded(this, new System.EventArgs());
			}
		}

		
		/// <summary> Returns the task name.</summary>
		/// <returns>The custom formated string.</returns>
		public override string ToString()
		{
			return TaskName;
		}
		#region IScheduledTask Members//////////////////////////////////////////////////

		/// <summary> Compare current task scheduled priority with another task schedulation.</summary>
		/// <param name="other">A Scheduledtask to compare with the current task.</param>
		public int CompareTo(IScheduledTask other) 
		{
			return ScheduledTaskComparer.Instance.Compare(this, other);
		}

		
		#endregion//////////////////////////////////////////////////



		#region Implementation of IScheduledActivityDescriptor///////////////

		/// <summary> Event raised when a task is to be re-scheduled.</summary>
		public event System.EventHandler RescheduleNeeded;

		public event ScheduledTaskTerminatedEventHandler TaskTerminated;

		/// <summary> The task priority is used to determine the task first excecution, when tasks has
		/// the same first execution.
		/// </summary>
		/// <value> The priority value to use.
		/// 
		/// </value>
		public virtual int Priority
		{
			get
			{
				return _priority;
			}
			set
			{
				_priority = value;
				OnPriorityChanged();
				OnRescheduleNeeded();
			}
		}

		/// <summary> Sets and gets the task name. In case a user didn't assigns a value then it 
		/// returns an empty string.
		/// </summary>
		/// <value> The task name to set.
		/// </value>
        public virtual string TaskName
		{
			get
			{
				if (_taskName == null)
				{
					_taskName = string.Empty;
				}
				return _taskName;
			}
			set
			{
				_taskName = value;
			}
		}

		/// <summary> The last result of the execution.</summary>
        public TaskTerminatedResult LastResult
		{
			get
			{
				return _lastResult;
			}
			
			protected set
			{
				_lastResult = value;
			}
		}

		public virtual DateTime? NextExecution
		{
			get
			{
                return this.Schedulation == null ? default(DateTime?) : this.Schedulation.NextExecution;
			}
		}

		public bool IsAsSoonAsPossible
		{
			get
			{
				return Priority == ASAP_PRIORITY_VALUE;
			}
			set
			{
				if (value)
				{
					Priority = ASAP_PRIORITY_VALUE;
				}
				else if (Priority == ASAP_PRIORITY_VALUE)
				{
					Priority = default(int);
				}
			}
		}
		#endregion

		
		/// <summary> A user specific reference i.e. to establish a processor cluster inside a domain.</summary>
		public object Tag
		{
			get
			{
				return _tag;
			}
			set
			{
				_tag = value;
			}
		}

        /// <summary> Executes the task asynchronously on the thread pool. </summary>
		public virtual void  Execute()
		{
			// Each run gets a new context. SpawnRetry later reuses this one, so a failed run's
			// context becomes the retry's context.
			LastContext = CreateExecutionContext(System.DateTime.Now);
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(ExecutionThreadTask), LastContext);
		}

		/// <summary> Prepares the next schedulation.</summary>
		public virtual void  PrepareNextExecution()
		{
			// Requires a non-null Schedulation.
			Schedulation.MoveToNext();
		}

		/// <summary> In case that a retriable tasks fails, a retry is to be scheduled. </summary>
		/// <returns> A regular task based on the retry parameters.</returns>
		public virtual SpawnedRetry SpawnRetry()
		{			
			// The first retry is due at now plus TaskRetryTimeout. These context fields are set
			// even when no retry is returned.
			LastContext.CurrentExecutionTime = System.DateTime.Now + TaskRetryTimeout;
			LastContext.RetryCount = 1;
			LastContext.RetriesLeft = MaximumRetries;
			
			return MaximumRetries > 0 ? new SpawnedRetry(this, LastContext, ExecutionActivity) : null; 
		}

		public object Creator
		{
			get
			{
				return _creator;
			}
			set
			{
				_creator = value;
			}
		}

		public int Id
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}
	}
}
