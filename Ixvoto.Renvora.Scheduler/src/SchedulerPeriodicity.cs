using System;

namespace Ixvoto.Renvora.Scheduler
{
    /// <summary>
    /// The periodicity of a scheduled task.
    /// </summary>
    [Serializable]
    public class SchedulerPeriodicity
    {
        private SchedulerPeriodicityClass _class = SchedulerPeriodicityClass.Undefined;

        public SchedulerPeriodicityClass Class
        {
            get { return _class; }
            set { _class = value; }
        }
    }
}
