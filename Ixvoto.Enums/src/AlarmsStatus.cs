namespace Ixvoto.Enums
{
    /// <summary>
    /// default(AlarmsStatus) is Ended, not None, because only Ended equals zero.
    /// </summary>
    public enum AlarmsStatus
    {
        None = -2,
        Sleeping = -1,
        Ended = 0,
        Confirmed = 1,
        Active = 2,

        NullStatus = None,
        Transparent = None,
        Normal = Ended,
        Acknowledged = Confirmed,
        INVALID = None,
        VALID = Active,
        BEGIN_BEFORE_INTERVAL = Confirmed,
        Unknown = None,
        Undetermined = None,
        Subscribed = Active,
        Running = Active,
        // Name the service (039) answers with when the alarm state cannot be read.
        FAILURE = None,
        // Names the mobile alarm status page filters the resources by.
        NoAlarms = Ended,
        ActiveAlarms = Active,
        ConfirmedAlarms = Confirmed
    }
}
