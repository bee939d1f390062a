namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Which alarms an alarm-status query asks for.
    /// </summary>
    public class AlarmStatusFilterDTO
    {
    }
}
