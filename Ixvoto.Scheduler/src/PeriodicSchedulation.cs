/*
 * Computes the run times of a task that repeats at a fixed period. The constructor splits the
 * start moment into a day and a time of day, the first run joins them back together, and every
 * later run falls on a whole number of periods after it.
 */
using System;

using Ixvoto.Common;

namespace Ixvoto.Scheduler
{
	/// <summary> This schedulation is used for schedule a task periodically
	/// </summary>
	public class PeriodicSchedulation : SingleTimeSchedulation
	{

		protected const string PROPERTY_NAME_SET_PERIOD = "set_Period";
        protected static readonly TimeSpan MINIMUM_PERIOD = new System.TimeSpan(0, 0, 0, 0, 100);
		protected TimeSpan _period;

		public PeriodicSchedulation(DateTime startsAt, TimeSpan period) : base((Date)startsAt.Date, new Time(startsAt))
		{
			Period = period;
		}

		public virtual TimeSpan Period
		{
			get
			{
				return _period;
			}

			protected set
			{
				// Periods under 100 ms are traced as a warning and rejected. Because the
				// constructor assigns Period through this setter, construction fails too.
				if (value < MINIMUM_PERIOD)
				{
					string message = EnglishMessageConstants.PERIODIC_SCHEDULATION_TOO_NARROW_PERIOD.Get(MINIMUM_PERIOD.Milliseconds, value.Milliseconds);
				    Ixvoto.Trace.Tracer.Trace(Ixvoto.Trace.TraceLevel.Warning, this, PROPERTY_NAME_SET_PERIOD, new object[] { value }, message);
                    throw new System.ArgumentOutOfRangeException("value", message);
				}
				_period = value;
			}
		}

		protected override DateTime? CalculateNextExecutionFrom(DateTime dateTime)
		{
            long diff = dateTime.Ticks - FirstExecution.Ticks;

            if (diff < 0)
                return FirstExecution;
            
            // With a first run at 10:00 and a 15 minute period, 10:20 gives a remainder of 5
            // minutes and returns 10:30. Exactly 10:15 also returns 10:30, so the result is always
            // strictly later.
            long remainder = diff % Period.Ticks;
			return dateTime.AddTicks(Period.Ticks - remainder);
		}

		protected override DateTime CalculateFirstExecution()
		{
			Date d = StartDay;
			DateTime dateTime = d.Midnight;
			return dateTime.Add(StartTime.AsTimeSpan);
		}
	}
}
