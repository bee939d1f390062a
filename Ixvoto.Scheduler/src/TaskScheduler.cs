using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using Ixvoto.Enums;
using Ixvoto.Trace;
using Ixvoto.Common;


namespace Ixvoto.Scheduler {

	/// <summary>
	/// Holds waiting tasks in a SortedQueue and tasks already handed to Execute in a separate list,
	/// each guarded by its own lock. A timer calls ExecuteNext every TimerGranularity ms, and each
	/// tick fires at most one task: the head of the waiting queue.
	/// </summary>
	public class  TaskScheduler : Ixvoto.BusinessObjects.IActor
	{
		public const int DEFAULT_TIMER_GRANULARITY = 200;
		public const int WINDOWSCE_MINIMUM_TIMER_GRANULARITY = 1000;
        protected const string METHOD_NAME_EXECUTE_NEXT = "ExecuteNext()";
		protected const string METHOD_NAME_ON_SCHEDULATION_ORDER_CHANGED_BY_OBJECT_EVENT_ARGS = "OnSchedulationOrderChanged(Object sender, EventArgs e)";
		
        protected static TaskScheduler _system;
        protected static TaskScheduler _user;

        private Ixvoto.Common.SignalEventHandler _queueChanged;
		
        /// <summary>
        /// Created on first access. User and SystemInstance are separate schedulers with their own
        /// queues and timers.
        /// </summary>
        public static  TaskScheduler User
        {
	        get
	        {
		        if (_user == null)
		        {
			        _user = new TaskScheduler();
		        }
		        return _user;
	        }
        }


        public static  TaskScheduler SystemInstance
        {
	        get
	        {
		        if (_system == null)
		        {
			        _system = new TaskScheduler();
		        }
		        return _system;
	        }
        }

		/// <summary> This event is produced when the waiting queue is changed, either adding or
		/// removing a queue element.
		/// </summary>
		public event Ixvoto.Common.SignalEventHandler QueueChanged
		{
			add
			{
				// Subscriptions lock on the scheduler instance, not on the queue or executing-list
				// locks.
				lock(this)
				{
					_queueChanged += value;
				}
			}
			remove
			{
				lock(this)
				{
					_queueChanged -= value;
				}
			}
		}
		
		protected List<IScheduledTask> _executingList;
		
		protected AutoResetEvent _schedulationCloseEvent;
		
		protected Timer _schedulationTimer;
		
		protected SchedulerStatus _state;
		
		protected int _timerGranularity;
		
		protected object _timerGranularitySynchronization;
		
		protected SortedQueue<IScheduledTask> _waitingActionsQueue;
		
		protected object _waitingActionsQueueSynchronization = new object();

		
		public AutoResetEvent SchedulationCloseEvent
		{
			get
			{
				if (_schedulationCloseEvent == null)
				{
					_schedulationCloseEvent = new AutoResetEvent(false);
				}
				return _schedulationCloseEvent;
			}
			
			protected set
			{
				_schedulationCloseEvent = value;
			}
		}

		public  SchedulerStatus State
		{
			get
			{
				return _state;
			}
			protected set
			{
				_state = value;
			}
		}



		public int TimerGranularity
		{
			get
			{
				return _timerGranularity;
			}
			set
			{
				// Zero or negative values are ignored and the previous granularity is kept.
				// Initialize sets 200, so the value is always positive.
				if (value > 0)
				{
					_timerGranularity = value;
				}
			}
		}

		public List<IScheduledTask> Tasks
		{
			get
			{
				lock (_waitingActionsQueueSynchronization)
				{
					// Returns a copy taken under the queue lock, so callers can enumerate it
					// without holding the lock.
					return new List<IScheduledTask>(this.WaitingTasks);
				}
			}
		}

		public IScheduledTask NextTask
		{
			get
			{
                lock (_waitingActionsQueueSynchronization)
                {
                    // Returns null instead of peeking into an empty queue.
                    return WaitingTasks.Count == 0 ? null : WaitingTasks.Peek();
                }
			}
		}

		/// <summary> Readies tasks for execution.
		/// 
		/// </summary>
		public void  Start()
		{
			if (State != SchedulerStatus.Running)
			{
                State = SchedulerStatus.Running;
				// A due time of 0 runs the first check at once, then one check every
				// TimerGranularity ms. A later change to TimerGranularity only takes effect on the
				// next Start.
				SchedulationTimer.Change(0, TimerGranularity);
			}
		}
		
		public void  Stop()
		{
			if (State != Ixvoto.Enums.SchedulerStatus.Stopped)
			{
                // Only waiting tasks are cleared. Tasks that are running when this happens can
                // still be put back in the waiting queue by OnTaskTerminated when they finish.
                lock (_waitingActionsQueueSynchronization)
                {
                    State = Ixvoto.Enums.SchedulerStatus.Stopped;
                    WaitingTasks.Clear();
                }
                // A value of -1 for both arguments is Timeout.Infinite, which disables the timer.
                SchedulationTimer.Change(-1, -1);
			}
		}

		/// <summary> Currently there is no support for paused states</summary>
		public void  Pause()
		{
		}
		
		/// <summary> Starts the closing process for this object.</summary>
		public void  Close()
		{
			// Stops first, so no task fires after the threads waiting on SchedulationCloseEvent
			// are released.
			Stop();
			SchedulationCloseEvent.Set();/// Will wake PublicThreads that wait on SchedulationCloseEvent
		}
		
		/// <summary> Adds a scheduled task to this scheduler.
		/// <param name="task">The thread task to add to the scheduling.</param>
		/// </summary>
		public void  AddTask(IScheduledTask task)
		{
			if (task == null)
			{
				Ixvoto.Trace.Tracer.Trace(Ixvoto.Trace.TraceLevel.Error, this, "AddTask(IScheduledTask)", null, "An attempt to add a null task was performed.");
				SolviZa.Break();
				throw new System.ArgumentNullException("task");
			}
			
			// The handler is attached before the task is queued, so a reschedule request raised
			// from then on moves the task.
			task.RescheduleNeeded += OnSchedulationOrderChanged;

			// Inserts/updates the elemet on the queue in it's register position.
            Reschedule(task);
		}
		
		/// <summary> Removes a scheduled task to this scheduler.
		/// <param name="task">The thread task to remove from the scheduling.</param>
		/// </summary>
		public void  RemoveTask(IScheduledTask task)
		{
			if (task == null)
			{
				Ixvoto.Trace.Tracer.Trace(Ixvoto.Trace.TraceLevel.Error, this, "RemoveTask(IScheduledTask)", null, "An attempt to remove a null task was performed.");
				SolviZa.Break();
				throw new System.ArgumentNullException("task");
			}
			
			// Both handlers are detached, then the task is removed from both collections, each
			// under its own lock.
			task.RescheduleNeeded -= OnSchedulationOrderChanged;
			task.TaskTerminated -= OnTaskTerminated;

            lock (_waitingActionsQueueSynchronization)
            {
                WaitingTasks.Remove(task);
            }

            lock (_executingListSynchronization)
            {
                ExecutingActions.Remove(task);
            }
		}
		
		public TaskScheduler()
		{
			Initialize();
		}
		
		protected SortedQueue<IScheduledTask> WaitingTasks
		{
			get
			{
				return _waitingActionsQueue;
			}
			
			set
			{
				_waitingActionsQueue = value;
			}
		}
		
		protected List<IScheduledTask> ExecutingActions
		{
			get
			{
				return _executingList;
			}
			
			set
			{
				_executingList = value;
			}
		}
		
		protected Timer SchedulationTimer
		{
			get
			{
				return _schedulationTimer;
			}
			
			set
			{
				_schedulationTimer = value;
			}
		}
		
        protected object _executingListSynchronization = new object();


		/// <summary> Initializes a new instance of the ScheduledTasks class.</summary>
		protected void  Initialize()
		{
			TimerGranularity = DEFAULT_TIMER_GRANULARITY;
			WaitingTasks = new SortedQueue<IScheduledTask>();
			ExecutingActions = new List<IScheduledTask>();
			// The timer is created disabled; nothing fires until Start is called.
			SchedulationTimer = new Timer(new TimerCallback(TimerRang), null, Timeout.Infinite, Timeout.Infinite);
		}

		/// <param name="state">The argument required by contract with Timer.</param>
		protected void  TimerRang(System.Object state)
		{
			// Runs on a thread-pool thread. If one tick takes longer than the granularity, ticks
			// can run at the same time.
			ExecuteNext();
		}

		
		/// <summary> Produces a queue changed event.</summary>
		protected void  OnQueueChanged()
		{
			if (_queueChanged != null)
			{
				_queueChanged();
			}
		}


		/// <summary> Handles when the schedulation order on for a task has changed.</summary>
		/// <param name="sender">The task whose schedulation order is changed.</param>
		/// <param name="e"></param>
		protected void  OnSchedulationOrderChanged(object sender, System.EventArgs e)
		{
			if (sender is IScheduledTask)
			{
				IScheduledTask scheduled = (sender as IScheduledTask);
                lock (_waitingActionsQueueSynchronization)
                {
                    // Only those that are waiting for are rescheduled
                    // Executing tasks schedulations are managed by task termination.
                    //
                    if (!WaitingTasks.Contains(scheduled)) 
                        return;
                    WaitingTasks.Remove(scheduled);
                    WaitingTasks.Enqueue(scheduled);
                }
				// Raised outside the lock.
				OnQueueChanged();
			}
			else
				Ixvoto.Trace.Tracer.Trace(Ixvoto.Trace.TraceLevel.Error, this, METHOD_NAME_ON_SCHEDULATION_ORDER_CHANGED_BY_OBJECT_EVENT_ARGS, new[] { sender, e }, EnglishMessageConstants.SCHEDULER_UNHANDLED_SENDER_TYPE.Get(sender.GetType()));
		}

		/// <summary> Removes and then adds the specified scheduled task in the scheduling queue so
		/// the queue is re-ordered according to it's new schedulation.
		/// </summary>
		/// <param name="scheduled">The scheduled task to be repositioned on the schedulation queue.</param>
		protected void  Reschedule(IScheduledTask scheduled)
		{
			lock(_waitingActionsQueueSynchronization)
			{
				// Removing and then enqueuing places the task by its current ordering. Going
				// through this path never leaves the same task in the queue twice.
				WaitingTasks.Remove(scheduled);
				WaitingTasks.Enqueue(scheduled);
			}
			OnQueueChanged();
		}


		protected void  ExecuteNext()
		{
			// NextTask is used only to check for an empty queue. The head is read again under the
			// lock because other threads can change the queue in between.
			IScheduledTask next = NextTask;
			if (next != null)
			{
				long now;
                lock(_waitingActionsQueueSynchronization)
                {                
                    next = WaitingTasks.Count == 0 ? null : WaitingTasks.Peek();
                }				
				if (next == null)
					return;

				/// Verify if a task has nothing to do, if so, produces an appropiate message and removes it from the waiting queue.
				if (!next.NextExecution.HasValue && !next.IsAsSoonAsPossible)
                {
                    lock(_waitingActionsQueueSynchronization)
                    {
					    if (!next.NextExecution.HasValue) // Check once inside the synchro block, because of concurrency
					    {
						    SolviZa.Break();
						    Ixvoto.Trace.Tracer.Trace(Ixvoto.Trace.TraceLevel.Error, this, METHOD_NAME_EXECUTE_NEXT, null, "A task with no next execution was scheduled");
					    }
					
					    next.RescheduleNeeded -= new EventHandler(OnSchedulationOrderChanged);
					    next.TaskTerminated -= OnTaskTerminated;
					    WaitingTasks.Remove(next);
                    }
					OnQueueChanged();
				}
				else
				{
					// Local clock ticks. Both sides of the comparison use DateTime.Now, and ASAP
					// tasks use now itself, so they are always due.
					now = System.DateTime.Now.Ticks;
					
					long nextExecutionTime;
                    lock(next)
                    {
                        nextExecutionTime = next.IsAsSoonAsPossible ? now : next.NextExecution.Value.Ticks; 
                    }

					// Verify if the next task is scheduled to run at this time or before
					if (nextExecutionTime <= now)
					{                        
                        lock(_waitingActionsQueueSynchronization)
                        {
						    // The task is removed from the waiting queue and TaskTerminated is
						    // attached before Execute. Execute queues work on the thread pool,
						    // which can finish and raise TaskTerminated at any moment after that.
						    if (!WaitingTasks.Contains(next))
							    return;
						    WaitingTasks.Remove(next); //Removed it from the waiting queue.
                        }
						next.TaskTerminated += OnTaskTerminated;
                        next.Execute(); // all tasks will be asynchronous by default
                        lock (_executingListSynchronization) 
                        {
                            Tracer.Trace(TraceLevel.Info, string.Format("Task {0} fired", next.TaskName));
                            ExecutingActions.Add(next); 
                        }
						OnQueueChanged();
					}
				}
			}
		}


		protected void  OnTaskTerminated(IScheduledTask task, AbstractScheduledTaskContext context)
		{
			// Detached here because ExecuteNext attaches again on every firing, so each run gets
			// exactly one notification.
			task.TaskTerminated -= OnTaskTerminated;

			SpawnedRetry retry;

			// Any result other than Succeded or Failed throws, for example None.
			switch (context.LastResult)
			{
				case TaskTerminatedResult.Succeded :
					Tracer.Trace(Ixvoto.Trace.TraceLevel.Info, string.Format("Task {0} terminated", task.TaskName));
					break;

				case TaskTerminatedResult.Failed :
					Tracer.Trace(Ixvoto.Trace.TraceLevel.Error, string.Format("Task {0} failed", task.TaskName));
					// SpawnRetry returns null when MaximumRetries is 0. The retry is added as a
					// separate task; the original task is still advanced and requeued below.
					retry = task.SpawnRetry();
					if (retry != null)
					{
						Tracer.Trace(Ixvoto.Trace.TraceLevel.Info, string.Format("Retry {0} enqueued @ {1}", retry.TaskName, retry.NextExecution));
						AddTask(retry);
					}
					else
					{
						Tracer.Trace(Ixvoto.Trace.TraceLevel.Warning, string.Format("Task {0} aborted", task.TaskName));
					}
					break;

				default:
					Ixvoto.Trace.Tracer.Trace(Ixvoto.Trace.TraceLevel.Warning, this, "OnTaskTerminated(IScheduledTask, AbstractScheduledTaskContext)", new object[]{task, context}, EnglishMessageConstants.UNEXPECTED_ENUMERATOR_CASE.Get(context.LastResult));
					SolviZa.Break();
					throw new System.ArgumentOutOfRangeException("context");
			}
			// Skips occurrences that are already past now plus DEFAULT_TIMER_GRANULARITY. Example:
			// with a period of 1 s, a next time of 10:00:00 and a run finishing at 10:00:03.5, the
			// loop steps to 10:00:04.
			while ((task.NextExecution != null && task.NextExecution <= System.DateTime.Now.AddMilliseconds(DEFAULT_TIMER_GRANULARITY)))
			{
				task.PrepareNextExecution();
			}

			// A null NextExecution means the schedulation has ended, and the task stays out of the
			// waiting queue.
			if (task.NextExecution != null)
			{
				MoveToWaitQueue(task);
			}

            lock(_executingListSynchronization)
            {
			    // The task is requeued before it is removed here, so for a short time it is in
			    // both collections.
			    ExecutingActions.Remove(task);
                OnQueueChanged();
            }
		}

		protected void MoveToWaitQueue(IScheduledTask task)
		{
            lock(_waitingActionsQueueSynchronization)
            {
                // If has more to run, enqueue it for later use
                if (!WaitingTasks.Contains(task))
                {
				    WaitingTasks.Enqueue(task);
                }
            }
			OnQueueChanged();
		}
		
		
		public override System.String ToString()
		{
			// Format: "{waiting, ...} [executing, ...]".
			System.Text.StringBuilder strBuilder = new System.Text.StringBuilder("{");
			bool isFirst = true;
			foreach (IScheduledTask task in WaitingTasks.AsReadOnly())
			{
				if (!isFirst)
				{
					strBuilder.Append(", ");
				}
				strBuilder.Append(task);
				isFirst = false;
			}
			strBuilder.Append("} [");
			isFirst = true;
			foreach (IScheduledTask task in ExecutingActions.AsReadOnly())
			{
				if (!isFirst)
				{
					strBuilder.Append(", ");
				}
				strBuilder.Append(task);
				isFirst = false;
			}
			strBuilder.Append("]");
			return strBuilder.ToString();
		}
	}
}
