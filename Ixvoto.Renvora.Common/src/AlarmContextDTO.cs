using System;
using System.Data;

namespace Ixvoto.Renvora.Common
{
    /// <summary>
    /// The plant context of an alarm: the resource values stored at its begin and at its end,
    /// one column a resource (AlarmContextData), and the rows as read (RawContextData).
    /// </summary>
    [Serializable()]
    public class AlarmContextDTO
    {
        #region Private fields
        private DataTable _alarmContextData;
        private DataTable _rawContextData;
        #endregion

        #region Properties

        public DataTable AlarmContextData
        {
            get { return _alarmContextData; }
            set { _alarmContextData = value; }
        }

        public DataTable RawContextData
        {
            get { return _rawContextData; }
            set { _rawContextData = value; }
        }

        #endregion
    }
}
