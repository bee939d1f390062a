using System;
using System.Collections.Generic;

using Ixvoto.Common;
using Ixvoto.Enums;
using Ixvoto.Trace;

namespace Ixvoto.Scheduler
{
	/// <summary> Provides an interface for any system timed schedulagtion structures that could
	/// establish a schedulation by them selves.
	/// </summary>
	public abstract class Schedulation
	{
		#region ScheduledProcess properties///////////////////////////////////////////
		protected const string METHOD_NAME_CALCULATE_FIRST_EXECUTION = "CalculateFirstExecution()";
        protected DateTime? _firstExecution = null;
		protected DateTime? _nextExecution = null;
		protected Date _startDay;





		/// <summary>
		/// CalculateNextExecutionFrom returns null when there are no more executions.
		/// </summary>
		protected abstract DateTime CalculateFirstExecution();
		protected abstract DateTime? CalculateNextExecutionFrom(DateTime dateTime);
		
		public Schedulation(Date startDay)
		{
			StartDay = startDay;
		}

		#endregion
		
		#region ScheduledProcess accessors/////////////////////////////////////////////////////

		public virtual Date StartDay
		{
			get
			{
				return _startDay;
			}

			protected set
			{
				_startDay = value;
			}
		}

		public virtual DateTime? NextExecution
		{
			get
			{
				// Worked out from the current time on first read and cached; afterwards only
				// MoveToNext and MoveToAfter change it. A null result is not cached, so it is
				// worked out again on every read.
				if (_nextExecution == null)
				{
					_nextExecution = CalculateNextExecutionFrom(DateTime.Now);
				}
				return _nextExecution;
			}
			protected set
			{
			    _nextExecution = value;
			}
		}
		#endregion


		/// <summary> First execution for a schedulation.</summary>
		/// <returns> Returns the date when the first execution should occur.
		/// </returns>
		public virtual DateTime FirstExecution
		{
			get
			{
				if (!_firstExecution.HasValue)
				{
					_firstExecution = CalculateFirstExecution();
				}
				return _firstExecution.Value;			
			}
		}


		public virtual void  MoveToNext()
		{
			// Steps forward from the current next execution, or from FirstExecution if there is
			// none.
			NextExecution = CalculateNextExecutionFrom(NextExecution.HasValue ? NextExecution.Value : FirstExecution);
		}

        public virtual void MoveToAfter(DateTime dateTime)
		{
			NextExecution = GetExecutionAfter(dateTime);
		}

        public virtual DateTime? GetExecutionAfter(DateTime dateTime)
		{
			return CalculateNextExecutionFrom(dateTime);
		}


		/// <summary> Returns a list of future executions, starting at the "currentDate" time.</summary>
        public virtual List<DateTime> GetNextExecutions(int n)
		{
            List<DateTime> executions = new List<DateTime>();
            foreach (DateTime e in this.GetExecutionsAfter(DateTime.Now, n))
            {
                executions.Add(e);
            }
            return executions;
		}

        /// <summary> Retrieve a list of future execution after a date provided from a Schedulation instance</summary>
        /// <param name="dateTime">The date to start to gather the next executions from.</param>
        /// <param name="upTo">The maxim collection size to gather</param>
        /// <returns>An enumerable over the execution times. Resulting collection will not exceed the size given in "upTo" parameter.</returns>
        /// <remarks>This method is not thread safe, wich means that other calls to the same instance o method should not be performed while iterating this returned enumerable.</remarks>
        public virtual IEnumerable<DateTime> GetExecutionsAfter(DateTime dateTime, int upTo)
        {
            // Lazily yields up to upTo times, each one computed from the one before. It stops
            // early at null and yields nothing when upTo is 0 or less.
            int cont = 0;
            DateTime executionTime = dateTime;
            DateTime? nextExecution = dateTime;
            
            while (cont < upTo && nextExecution != null)
            {
                if (nextExecution != null)
                {
                    executionTime = nextExecution.Value;
                }
                nextExecution = this.GetExecutionAfter(executionTime);
                if (nextExecution == null)
                    break;
                
                cont++;
                yield return nextExecution.Value;
            }
        }
	}
}
