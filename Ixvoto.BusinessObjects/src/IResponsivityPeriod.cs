using System;
using System.Collections.Generic;

namespace Ixvoto.BusinessObjects
{
	/// <summary>
	/// The responsivity period of an alarm class.
	/// </summary>
	public interface IResponsivityPeriod
	{
		/// <summary>
		/// Gets the unique ID.
		/// </summary>
		int ID { get; }

		/// <summary>
		/// Gets or sets the description.
		/// </summary>
		string Description { get; set; }

		/// <summary>
		/// Gets the ResponsivityPeriod type.
		/// </summary>
		AlarmClassResponsivityPeriodType Type { get; }

		/// <summary>
		/// Gets or sets the start time.
		/// </summary>
		DateTime StartTime { get; set; }

		/// <summary>
		/// Gets or sets the stop time.
		/// </summary>
		DateTime StopTime { get; set; }

		/// <summary>
		/// Gets or sets the day weeks.
		/// </summary>
		ResponsivityPeriodDaysOfWeek DaysOfWeek { get; set; }

		/// <summary>
		/// Gets if the responsivity period always active.
		/// </summary>
		bool FitsAllTheYear { get; }

		/// <summary>
		/// Gets the intervals.
		/// </summary>
		IList<IResponsivityPeriodInterval> Intervals { get; }
	}

	/// <summary>
	/// The available responsivity periods.
	/// </summary>
	public enum AlarmClassResponsivityPeriodType
	{
        /// <summary>
        /// (Alias YEAR) Day One to Day Thirty-One, All tears round. [def. 1].
        /// </summary>
        Always = 0x00,
		
		/// <summary>
		/// Rules on timeframes, intervals, and weeks.
		/// </summary>
		OnTimeframes = 0x01,
		CLASS = Always,
		AlwaysPeriod = Always,
		OnTimeframesPeriod = OnTimeframes,
	}
}
