using System;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Represents the log activity detail
    /// </summary>
    public interface IActivityLoggingFilter
    {
        /// <summary>
        /// Username of the subject that triggered the event log
        /// </summary>
        string UserName { get; set; }

        /// <summary>
        /// ID of the functionality that triggered the event log
        /// </summary>
        Nullable<int> FunctionalityID { get; set; }
        
        /// <summary>
        /// ID of the triggered action on a functionality
        /// </summary>
        Nullable<int> ActionID { get; set; }

        /// <summary>
        /// Start date of the period to log
        /// </summary>
        Nullable<DateTime> FromDateTime { get; set; }

        /// <summary>
        /// Last date of the period to log
        /// </summary>
        Nullable<DateTime> ToDateTime { get; set; }
    }
}
