using System;
using Ixvoto.Enums;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    ///  Represents the Scheduler Action Type
    /// </summary>
    public interface ISchedulerActionType:ISchedulerItem
    {
        /// <summary>
        /// Gets or sets the <see cref="Ixvoto.Enums.SchedulerActionTypeClass"/>
        /// </summary>
        SchedulerActionTypeClass Class { get; set; }
    }
}
