/*
 * Declares plain data carriers for a time-frame form: one class whose public fields are named like
 * the posted form fields, a per-day selection entry, and a wrapper that pairs a result string with
 * the submitted data.
 */
namespace Ixvoto.Presentation.Web.Settings
{
    using System;
    using System.Collections.Generic;
    #region Serializable class
    public class SerializableTimeFrame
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
        public IList<SerializableTimeframeDaysOfWeek> chkOnWeekDays;
        public SerializableTimeFrame()
        {
            // The list is created up front so that callers can add selected days without a null
            // check.
            chkOnWeekDays = new List<SerializableTimeframeDaysOfWeek>();
        }
    }
    
    public class SerializableTimeframeDaysOfWeek
    {
        public int DayOfWeekID;
        public bool IsSelected;
    }
    /// <summary>
    /// Pairs a result string with the submitted values.
    /// </summary>
    public class TimframeActionsMessageRenderer
    {
        public string result;
        public SerializableTimeFrame submitted_data;
    }
    #endregion
}
