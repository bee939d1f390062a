using System;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Represents a specific interval for an Availability rule.
    /// </summary>
    public interface IAvailabilityInterval
    {
        /// <summary>
        /// Gets the unique ID.
        /// </summary>
        int ID { get; }

        /// <summary>
        /// Gets or sets the start date.
        /// </summary>
        DateTime StartDate { get; set; }

        /// <summary>
        /// Gets or sets the stop date.
        /// </summary>
        DateTime StopDate { get; set; }
    }
}
