namespace Ixvoto.DataAcquisition.Common
{
    /// <summary>
    /// Priority queue level enumeration.
    /// </summary>
    public enum PriorityQueueLevel
    {
        /// <summary>
        /// Low Priority level
        /// </summary>
        Retry = 0,

        /// <summary>
        /// High priority level
        /// </summary>
        InstantAction = 1,

        /// <summary>
        /// High priority level, for reading/writing device parameters
        /// </summary>
        ConfigurationAction = 1,

        /// <summary>
        /// Low priority level. For polling Resources and keys.
        /// </summary>
        BackgroundRead = 2,

        // Names the engine's callers use for the levels above.
        Urgent = Retry,

        Priority0 = Retry,

        UserRequest = InstantAction,

        AlarmsOrDevicesDetection = ConfigurationAction,

        Low = BackgroundRead,
    };
}
