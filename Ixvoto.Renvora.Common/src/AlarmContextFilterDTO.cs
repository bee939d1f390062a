using System;

namespace Ixvoto.Renvora.Common
{
    /// <summary>
    /// Names the flash alarms that begin and end the alarm whose context is read.
    /// </summary>
    [Serializable()]
    public class AlarmContextFilterDTO
    {
        #region Private fields
        private int _beginAlarmId;
        private int _endAlarmId;
        #endregion

        #region Properties

        public int BeginAlarmId
        {
            get { return _beginAlarmId; }
            set { _beginAlarmId = value; }
        }

        public int EndAlarmId
        {
            get { return _endAlarmId; }
            set { _endAlarmId = value; }
        }

        #endregion
    }
}
