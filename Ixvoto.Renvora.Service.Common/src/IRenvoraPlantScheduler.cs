/*
 * Start and Stop return Booleans, while Enable and Disable return nothing. The queries report
 * enabled, running and SchedulerStatus.
 */
using System;
using Ixvoto.Enums;

namespace Ixvoto.Renvora.Service.Common
{
    public interface IRenvoraPlantScheduler
    {
        Boolean StartScheduler();

        Boolean StopScheduler();

        void EnableScheduler();

        void DisableScheduler();

        Boolean IsSchedulerEnabled();

        Boolean IsSchedulerRunning();

        SchedulerStatus GetSchedulerStatus();
    }
}
