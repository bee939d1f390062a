using Ixvoto.Enums;
using Ixvoto.Trace;

namespace Ixvoto.Scheduler
{
	/// <summary> Provides an interface for any timed schedulagtion structures that could
	/// establish a schedulation starting on a time of a day.
	/// </summary>
	public abstract class SingleTimeSchedulation : Schedulation
	{
		/// <summary>
		/// Adds a time of day to the start date; subclasses combine the two to build the first
		/// execution.
		/// </summary>
		protected Time _startTime;

		/// <param name="startDay">Indicates from what date this requirement should start</param>
		/// <param name="startTime">Indicates at what time of day to start the schedulation</param>
		public SingleTimeSchedulation(Date startDay, Time startTime) : base(startDay)
		{
			StartTime = startTime;
		}

		public virtual Time StartTime
		{
			get
			{
				return _startTime;
			}

			protected set
			{
				_startTime = value;
			}
		}
	}
}
