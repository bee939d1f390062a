namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Alarm status returned by an alarm-status query.
    /// </summary>
    public class AlarmStatusDTO
    {
    }
}
