using System;
using System.Collections.Generic;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Represents a general rule in an Availability system.
    /// </summary>
    /// <remarks>Each availability rule holds an
    /// <see cref="IAvailabilityInterval">IAvailabilityInterval</see>
    /// collection.</remarks>
    public interface IAvailability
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
        /// Gets the availability type.
        /// </summary>
        RouteAvailabilityType Type { get; }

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
        AvailabilityDaysOfWeek DaysOfWeek { get; set; }

        /// <summary>
        /// Gets if the availability is always active.
        /// </summary>
        bool FitsAllTheYear { get; }

        /// <summary>
        /// Gets the intervals.
        /// </summary>
        IList<IAvailabilityInterval> Intervals { get; }
    }

    /// <summary>
    /// The available responsivity periods.
    /// </summary>
    public enum RouteAvailabilityType
    {
        /// <summary>
        /// (Alias YEAR) Day One to Day Thirty-One, All tears round. [def. 1].
        /// </summary>
        Always = 0x00,

        /// <summary>
        /// Rules on timeframes, intervals, and weeks.
        /// </summary>
        OnRules = 0x01,

        ALWAYS = Always,
        CUSTOM = OnRules,
        Technical = Always,
    }
}
