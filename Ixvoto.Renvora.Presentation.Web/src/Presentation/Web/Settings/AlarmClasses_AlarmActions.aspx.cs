/*
 * Defines plain data shapes for an alarm class: its record id, name, enabled flag, two radio
 * choices and a list of timeframe selections, plus an envelope that pairs a result text with
 * submitted data. All members are public fields with parameterless construction, which suits the
 * JavaScriptSerializer imported here.
 */
namespace Ixvoto.Presentation.Web.Settings
{
	using System;
	using System.Collections;
    using System.Collections.Generic;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

    using Ixvoto.Business;
    using Ixvoto.Business.Interfaces;
    using Ixvoto.Presentation.Web.UC;
    using Ixvoto.Presentation.Web.Common;
    using Ixvoto.Common;
    using Ixvoto.Enums;
    using Ixvoto.BusinessObjects;
    using Ixvoto.BusinessObjects.Authentication;
    using Ixvoto.Dictionary;

    using System.Web.Script.Serialization;

    public class SerializableAlarmClass
    {
        public Int32 wdeRecordId;
        public String decName;
        public Boolean decEnabled;
        public bool radioAlways;
        public bool radioOnTimeframes;
        public IList<SerializableOnTimeframe> chkOnTimeframes;

        public SerializableAlarmClass()
        {
            // Starts the timeframe list empty rather than null, so entries can be added directly
            // and an unfilled list serializes as an empty array.
            chkOnTimeframes = new List<SerializableOnTimeframe>();
        }
    }

    public class SerializableOnTimeframe
    {
        public Int32 TimeframeID;
        public bool IsSelected;
    }

    class AlarmClassActionsMessageRenderer
    {
        public string result;
        public SerializableAlarmClass submitted_data; 
    }
}
