namespace Ixvoto.Business.Interfaces
{
    /// <summary>
    /// Interface of <see cref="SchedulerManager" />: the scheduler as the service runs it and as
    /// its tasks are stored.
    /// </summary>
    public interface ISchedulerManager : ISchedulerManager4Service, ISchedulerManager4Storage
    {
    }
}
