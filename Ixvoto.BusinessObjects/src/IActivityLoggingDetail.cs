/*
 * Exposes one logged activity read-only: who did it, in which group, when, and on which
 * functionality and action.
 */
using System;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Represents the log activity
    /// </summary>
    public interface IActivityLoggingDetail
    {
        int ID { get; }

        string GroupName { get; }

        string UserName { get; }

        DateTime Date { get; }

        /// <summary>
        /// Held as text, while the activity filter selects functionalities and actions by numeric
        /// ID.
        /// </summary>
        string Functionality { get; }

        string Action { get; }

        string Description { get; }
    }
}
