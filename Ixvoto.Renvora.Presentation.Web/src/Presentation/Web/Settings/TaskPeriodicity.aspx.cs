/*
 * Two field-only classes shaped for JavaScriptSerializer, which writes public fields under their
 * own names. SerializableTaskPeriodicity holds a record id, a recurrence value and groups of
 * weekday, hour and minute fields, told apart by the suffixes _0 to _4d.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Script.Serialization;

using Ixvoto.Renvora.Business;
using Ixvoto.Dictionary;

namespace Ixvoto.Presentation.Web.Settings
{
    internal class SerializableTaskPeriodicity
    {
        public SerializableTaskPeriodicity()
        {
        }

        public int wdeRecordId;
        public int recurrence;
        public Int16 weekday_0;
        public Int16 hour_0;
        public Int16 mins_0;
        public Int16 weekday_1a;
        public Int16 weekday_1b;
        public Int16 hour_1;
        public Int16 mins_1;
        public Int16 weekday_2;
        public Int16 hour_2;
        public Int16 mins_2;
        public Int16 hour_3;
        public Int16 mins_3;
        /// <summary>
        /// Each _4 group adds a bool flag beside its own hour and minutes.
        /// </summary>
        public bool selectHour_4a;
        public Int16 hour_4a;
        public Int16 mins_4a;
        public bool selectHour_4b;
        public Int16 hour_4b;
        public Int16 mins_4b;
        public bool selectHour_4c;
        public Int16 hour_4c;
        public Int16 mins_4c;
        public bool selectHour_4d;
        public Int16 hour_4d;
        public Int16 mins_4d;
    }

    internal class TaskPeriodicityMessageRenderer
    {
        public TaskPeriodicityMessageRenderer()
        {
        }

        /// <summary>
        /// Pairs a result string with the submitted data, the same result and submitted_data
        /// pairing that the alarm actions page serializes.
        /// </summary>
        public String result;
        public SerializableTaskPeriodicity submitted_data;
    }

}
