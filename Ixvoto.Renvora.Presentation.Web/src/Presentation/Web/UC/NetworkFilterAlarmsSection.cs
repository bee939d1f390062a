/*
 * Builds the HTML for the alarms part of the network filter as a string. The table has three
 * checkboxes, for active, confirmed and sleeping alarms, with labels localized through the culture
 * code passed to the base constructor. The active box is always rendered checked and disabled. The
 * other two boxes are rendered checked according to ConfirmedChecked and SleepingChecked, and both
 * of those are true unless a caller changes them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Dictionary;

namespace Ixvoto.Presentation.Web.UC
{
    /// <summary>
    /// Custom Network Filtering section for Alarms Info.
    /// </summary>
    public class NetworkFilterAlarmsSection : NetworkFilterSection
    {
        /// <summary>
        /// One builder is reused by every Render call on this instance, so Render clears it first
        /// and the markup from an earlier call is not repeated.
        /// </summary>
        private readonly StringBuilder _htmlStringBuilder = new StringBuilder();
        private bool _confirmedChecked = true;
        private bool _sleepingChecked = true;

        public bool ConfirmedChecked
        {
            set { _confirmedChecked = value; }
            get { return _confirmedChecked; }
        }
        public bool SleepingChecked
        {
            set { _sleepingChecked = value; }
            get { return _sleepingChecked; }
        }

        public NetworkFilterAlarmsSection(string cultureCode)
            : base(cultureCode)
        {
        }

        public override String Render()
        {
            _htmlStringBuilder.Remove(0, _htmlStringBuilder.Length);

            string legend = DictionaryFacade.GetDictionaryItem(CultureCode, DictionaryProject.RENVORA, DictionaryTable.Words, RenvoraWords.FILTERS_OPTIONS_LEGEND);

            // The active alarms box gets a constant checked attribute and, below,
            // disabled="disabled", so it always shows as selected and cannot be changed.
            string active = "checked=\"checked\"";

            // An unchecked box gets an empty string, so with SleepingChecked false the input tag
            // is simply closed without a checked attribute.
            string confirmed = ConfirmedChecked ? "checked=\"checked\"" : "";
            string sleeping = SleepingChecked ? "checked=\"checked\"" : "";

            string activeAlarms = DictionaryFacade.GetDictionaryItem(CultureCode, DictionaryProject.RENVORA, DictionaryTable.Words, RenvoraWords.ACTIVE_ALARMS);
            string confirmedEvents = DictionaryFacade.GetDictionaryItem(CultureCode, DictionaryProject.RENVORA, DictionaryTable.Words, RenvoraWords.CONFIRMED_ALARMS);
            string sleepingEvents = DictionaryFacade.GetDictionaryItem(CultureCode, DictionaryProject.RENVORA, DictionaryTable.Words, RenvoraWords.SLEEPING_ALARMS);


            // Element ids follow the pattern sgnFilterShow_chkAlr plus the alarm kind, and each
            // label's for attribute points at its checkbox id. The localized texts are inserted as
            // they are, with no HTML encoding.
            _htmlStringBuilder.Append(@"
            <h6><span id="""">").Append(legend).Append(@"</span></h6>
            
            <table id=""sgnFilterShow_Alarms"">
			    <tr class=""alrActive"">
				<th></th>
				<td>
                   <input id=""sgnFilterShow_chkAlrActive"" type=""checkbox"" name=""sgnFilterShow_chkAlrActive"" ").Append(
                        active).Append(@" disabled=""disabled"" />").Append(
                        @"<label for=""sgnFilterShow_chkAlrActive"">").Append(activeAlarms).Append(@"</label>
               </td>
            </tr>
			<tr class=""alrConfirmed"">
				<th></th>
				<td>
                   <input id=""sgnFilterShow_chkAlrConfirmed"" type=""checkbox"" name=""sgnFilterShow_chkAlrConfirmed"" ")
                        .Append(confirmed).Append(@" /><label for=""sgnFilterShow_chkAlrConfirmed"">").Append(confirmedEvents).Append(@"</label>
               </td>
            </tr>            
			<tr class=""alrSleeping"">
				<th></th>
				<td>
                   <input id=""sgnFilterShow_chkAlrSleeping"" type=""checkbox"" name=""sgnFilterShow_chkAlrSleeping"" ")
                        .Append(sleeping).Append(@"/><label for=""sgnFilterShow_chkAlrSleeping"">").Append(sleepingEvents).Append(@"</label>
               </td>
            </tr>
        </table>");

            return (_htmlStringBuilder.ToString());
        }
    }
}
