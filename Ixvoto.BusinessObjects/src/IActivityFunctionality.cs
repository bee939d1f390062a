using System.Collections.Generic;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Represents the log activity functionality
    /// </summary>
    public interface IActivityFunctionality
    {
        /// <summary>
        /// Identifies the functionality that the activity log filter's FunctionalityID matches.
        /// </summary>
        int ID { get; }

        string Description { get; set; }

        /// <summary>
        /// The actions that can be logged under this functionality.
        /// </summary>
        IList<IActivityFunctionalityAction> ActivityFunctionalityActions { get; }
    }
}
