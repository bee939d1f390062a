using System;

using Ixvoto.Trace;

namespace Ixvoto.Scheduler
{
	/// <summary> This kind of schedulated task has a fixed activity to perform on schedule.</summary>
	 public class SimpleActivityScheduledTask<C> : MasterScheduledTask
	{
		/// <summary>
		/// Receives the context cast to ScheduledTaskContext&lt;C&gt;, which is the type
		/// CreateExecutionContext produces.
		/// </summary>
		protected Ixvoto.Common.Procedure<ScheduledTaskContext<C>> Procedure = null;

		public SimpleActivityScheduledTask(Ixvoto.Common.Procedure<ScheduledTaskContext<C>> procedure) : this()
        {
            this.Procedure = procedure;
        }

        public SimpleActivityScheduledTask( Ixvoto.Common.Procedure<ScheduledTaskContext<C>> procedure, TimeSpan duration, TimeSpan retryTimeout) : this(duration, retryTimeout)
        {
            this.Procedure = procedure;
        }

        protected SimpleActivityScheduledTask()
			:base()
		{
		}

		protected SimpleActivityScheduledTask(TimeSpan duration, TimeSpan retryTimeout) : base(duration, retryTimeout)
		{
		}


		protected override AbstractScheduledTaskContext CreateExecutionContext(DateTime startingTimestamp)
		{
            return new ScheduledTaskContext<C>(startingTimestamp, this);
		}

		/// <summary> Called all the time the specific retriable task is to be executed, until the process ends or is declared as suceeded.</summary>
		/// <param name="context">The execution context of the task.</param>
		/// <returns> A for the task execution.</returns>
		protected override bool ExecutionActivity(AbstractScheduledTaskContext context)
		{
            // Any exception from the procedure, including a call on a null Procedure, counts as
            // failure and can lead to a retry. The exception itself is discarded.
            try
            {
                this.Procedure.Invoke((ScheduledTaskContext<C>)context);
                return true;
            }
            catch 
            {
                return false;
            }
		}
	}



    /// <summary>
    /// Wraps a parameterless Procedure, and the context is ignored.
    /// </summary>
    public class SimpleActivityScheduledTask : SimpleActivityScheduledTask<object>
    {
        public SimpleActivityScheduledTask(Ixvoto.Common.Procedure procedure) : 
            base((context)=>procedure())
        {
        }

        public SimpleActivityScheduledTask(Ixvoto.Common.Procedure procedure, TimeSpan duration, TimeSpan retryTimeout) : 
            base((context) => procedure(), duration, retryTimeout)
        {
        }
    }
	

}
