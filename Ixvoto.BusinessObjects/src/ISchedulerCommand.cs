namespace Ixvoto.BusinessObjects
{
    using Ixvoto.Enums;

    /// <summary>
    ///  Represents the Scheduler Command (PowerOn, PowerOff, LightOn, LightOff, Defrost etc...)
    /// </summary>
    public interface ISchedulerCommand:ISchedulerItem
    {
        /// <summary>
        /// Gets or sets the <see cref="Ixvoto.Enums.SchedulerCommandType"/>
        /// </summary>
        SchedulerCommandType CommandType { get; set; }

    }
}
