using Ixvoto.Renvora.Common;

namespace Ixvoto.Renvora.Business.DataAccessObjects
{
    /// <summary>
    /// Reads the plant context stored with an alarm.
    /// </summary>
    public interface IAlarmContextDAO
    {
        AlarmContextDTO GetAlarmContext(AlarmContextFilterDTO alarmContextFilterDTO);
    }
}
