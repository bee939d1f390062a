/*
 * Plain data shapes with public fields for an availability record: a description, four radio
 * flags, a from and to time split into hour and minute, a hidden calendar-days string and a list
 * of weekday checkbox states, plus a renderer class that pairs a result string with such a
 * submitted record.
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
using System.Collections.Generic;
using Ixvoto.Renvora.Scheduler;
using Ixvoto.Presentation.Web;
using Ixvoto.Common;
using Ixvoto.Business;
using Ixvoto.Enums;
using Ixvoto.Presentation.Common;
using Ixvoto.Renvora.Service.Common;
using Ixvoto.Renvora.Business;


namespace Ixvoto.Presentation.Web.Settings
{
    #region serializable
    
    public class SerializableAvailability
    {
        public int wdeRecordId;
        public string decDescription;
        public bool radioAny;
        public bool radioCustom;
        public bool radioAllTheDay;
        public bool radioPartialDay;
        public int fromHour;
        public int fromMinutes;
        public int toHour;
        public int toMinutes;
        public string hiddenCalendarDays;

        public IList<SerializableAvailabilityDaysOfWeek> chkOnWeekDays;

        /// <summary>
        /// The weekday list starts empty rather than null, so entries can be appended as soon as
        /// the object exists.
        /// </summary>
        public SerializableAvailability()
        {
            chkOnWeekDays = new List<SerializableAvailabilityDaysOfWeek>();
        }
    }
    
    /// <summary>
    /// One weekday checkbox: the day id and whether it was ticked.
    /// </summary>
    public class SerializableAvailabilityDaysOfWeek
    {
        public int DayOfWeekID;
        public bool IsSelected;
    }

    /// <summary>
    /// Pairs the outcome text of an availability action with the record that was posted for it.
    /// </summary>
    public class AvailabilityActionsMessageRenderer
    {
        public string result;
        public SerializableAvailability submitted_data;
    }
    #endregion

 
}
