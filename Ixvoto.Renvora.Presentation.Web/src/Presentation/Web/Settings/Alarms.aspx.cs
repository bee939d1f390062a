/*
 * Plain data shapes with public fields: SerializableAlarmClassForAlarms holds a record id and two
 * lists of alarm checkbox states, one for begin and one for end, each entry an alarm id with a
 * selected flag, and AlarmActionAlarmsMessageRenderer pairs a result string with such a submitted
 * record.
 */
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.BusinessObjects;
using Ixvoto.Presentation.Web.UC;
using Ixvoto.Dictionary;
using Ixvoto.Business;
using System.Collections.Generic;
using Ixvoto.Presentation.Common;
using Ixvoto.Common;
using Ixvoto.Enums;
using Ixvoto.Renvora.Presentation.Web;
using Ixvoto.Renvora.Service.Common;
using Ixvoto.Renvora.Business;

namespace Ixvoto.Presentation.Web.Settings
{
    #region Actions
    public class SerializableAlarmClassForAlarms
    {
        public int wdeRecordId;
        public IList<SerializableChkOnAlarm> chkOnAlarmsBegin;
        public IList<SerializableChkOnAlarm> chkOnAlarmsEnd;

        /// <summary>
        /// Both lists start empty rather than null, so a caller can add checkbox entries straight
        /// after construction without a null check.
        /// </summary>
        public SerializableAlarmClassForAlarms()
        {
            chkOnAlarmsBegin = new List<SerializableChkOnAlarm>();
            chkOnAlarmsEnd = new List<SerializableChkOnAlarm>();
        }
    }

    public class SerializableChkOnAlarm
    {
        public int AlarmID;
        public bool IsSelected;
    }



    /// <summary>
    /// Couples the outcome text of an action with the record that was posted for it.
    /// </summary>
    internal class AlarmActionAlarmsMessageRenderer
    {
        public string result;
        public SerializableAlarmClassForAlarms submitted_data;
    }
    #endregion
}
