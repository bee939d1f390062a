/*
 * Renders the visual helpers section of the filter panel. Render writes two checkboxes into one
 * table through AppendCheckBox, then up to four legend lists through AppendLegend, each only when
 * its Show flag is set. Every text goes through Label, which reads the logical-name dictionary in
 * the current culture. All output goes into one reused StringBuilder that Render clears first, so
 * the helpers write correct markup only while a Render call is running.
 */
namespace Ixvoto.Presentation.Web.UC
{
    using System.Text;
    using Ixvoto.Dictionary;

    /// <summary>
    /// Filter panel section with the switches for the grid's table headers and legend, and the
    /// legends the page asks for (network elements, element status, alarm status, controlling
    /// status). The legend classes are the ones the grid's rows carry.
    /// </summary>
    public class NetworkFilterVisualHelpersSection : NetworkFilterSection
    {
        /// <summary>
        /// Shared by Render and both Append helpers, which write into it instead of returning
        /// strings.
        /// </summary>
        private readonly StringBuilder _htmlStringBuilder = new StringBuilder();
        /// <summary>
        /// Every flag defaults to false: with none set, Render gives the heading, two unchecked
        /// boxes and no legends.
        /// </summary>
        private bool _showTableHeadersChecked;
        private bool _showTableLegendChecked;
        private bool _showNetworksElementLegend;
        private bool _showElementStatusLegend;
        private bool _showAlarmsStatusLegend;
        private bool _showControllingStatusLegend;

        public bool ShowTableHeadersChecked
        {
            get { return _showTableHeadersChecked; }
            set { _showTableHeadersChecked = value; }
        }

        public bool ShowTableLegendChecked
        {
            get { return _showTableLegendChecked; }
            set { _showTableLegendChecked = value; }
        }

        public bool ShowNetworksElementLegend
        {
            get { return _showNetworksElementLegend; }
            set { _showNetworksElementLegend = value; }
        }

        public bool ShowElementStatusLegend
        {
            get { return _showElementStatusLegend; }
            set { _showElementStatusLegend = value; }
        }

        public bool ShowAlarmsStatusLegend
        {
            get { return _showAlarmsStatusLegend; }
            set { _showAlarmsStatusLegend = value; }
        }

        public bool ShowControllingStatusLegend
        {
            get { return _showControllingStatusLegend; }
            set { _showControllingStatusLegend = value; }
        }

        public NetworkFilterVisualHelpersSection(string cultureCode) : base(cultureCode)
        {
        }

        public override string Render()
        {
            // Drops a previous render; the helpers below append to the same builder, so without
            // this the section would be repeated.
            _htmlStringBuilder.Remove(0, _htmlStringBuilder.Length);

            _htmlStringBuilder.Append("<h6><span>").Append(Label(DictionaryConstants.VISUAL_HELPER_1)).Append(@"</span></h6>
            <table id=""sgnFilterShow_VisualHelpers"">");
            // Each checkbox uses its id as its name too, so its posted value arrives under that
            // id.
            AppendCheckBox("sgnFilterShow_chkTableHeaders", Label(DictionaryConstants.SHOW_HEADERS_1), ShowTableHeadersChecked);
            AppendCheckBox("sgnFilterShow_chkTableLegend", Label(DictionaryConstants.SHOW_LEGEND_1), ShowTableLegendChecked);
            // The table is closed before the legends, which follow it as separate headings and
            // lists.
            _htmlStringBuilder.Append(@"
            </table>");

            // Each legend names the row classes the grid writes (hdwInterface, hdwDevice, the
            // resource classes, disabled, alrActive/alrConfirmed/alrSleeping).
            if (ShowNetworksElementLegend)
                AppendLegend("sgnLegend_NetworksElements", DictionaryConstants.NETWORK_ELEMENTS_1,
                    new string[] { "hdwInterface", "hdwDevice", "hdwResAnalog", "hdwResDigital", "hdwResState", "hdwResAlarm" },
                    new short[] { DictionaryConstants.INTERFACE_1, DictionaryConstants.DEVICE_1, DictionaryConstants.ANALOG_INPUTS_1, DictionaryConstants.DIGITAL_INPUTS_1, DictionaryConstants.STATES_1, DictionaryConstants.ALARMS_1 });
            // The disabled class is labelled with the maintenance text.
            if (ShowElementStatusLegend)
                AppendLegend("sgnLegend_ElementStatus", DictionaryConstants.NETWORK_ELEMENTS_STATUS_1,
                    new string[] { "enabled", "disabled" },
                    new short[] { DictionaryConstants.ENABLED_1, DictionaryConstants.MAINTENANCE_1 });
            if (ShowAlarmsStatusLegend)
                AppendLegend("sgnLegend_AlarmsStatus", DictionaryConstants.ALARM_STATUS_1,
                    new string[] { "alrActive", "alrConfirmed" },
                    new short[] { DictionaryConstants.ACTIVE_ALARMS_1, DictionaryConstants.CONFIRMED_ALARMS_1 });
            // A one-entry legend: the smt_feedback class labelled with the commands text.
            if (ShowControllingStatusLegend)
                AppendLegend("sgnLegend_ControllingStatus", DictionaryConstants.CONTROL_1,
                    new string[] { "smt_feedback" },
                    new short[] { DictionaryConstants.COMMANDS_1 });

            return _htmlStringBuilder.ToString();
        }

        /// <summary>
        /// Every heading, checkbox text and legend entry is read here, so all of them use the
        /// section's CultureCode as it is when Render runs.
        /// </summary>
        private string Label(short labelId)
        {
            return DictionaryFacade.GetDictionaryItem(CultureCode, DictionaryConstants.LogicalName, labelId);
        }

        /// <summary>
        /// Writes one row with an empty header cell, the input and a label bound to it by for=id; a
        /// false isChecked leaves out the checked attribute.
        /// </summary>
        private void AppendCheckBox(string id, string text, bool isChecked)
        {
            _htmlStringBuilder.Append(@"
                <tr>
                    <th></th>
                    <td>
                        <input id=""").Append(id).Append(@""" type=""checkbox"" name=""").Append(id).Append(@""" ")
                .Append(isChecked ? "checked=\"checked\"" : "").Append(@"/><label for=""").Append(id).Append(@""">").Append(text).Append(@"</label>
                    </td>
                </tr>");
        }

        /// <summary>
        /// Pairs cssClasses[i] with labels[i]; the loop runs over cssClasses, so labels must have
        /// at least as many entries. For example, the alarm legend yields two items, alrActive with
        /// the active-alarms label and alrConfirmed with the confirmed-alarms label.
        /// </summary>
        private void AppendLegend(string id, short title, string[] cssClasses, short[] labels)
        {
            _htmlStringBuilder.Append(@"
            <h6><span>").Append(Label(title)).Append(@"</span></h6>
            <ul id=""").Append(id).Append(@""" class=""sgnLegend"">");
            for (int i = 0; i < cssClasses.Length; i++)
                _htmlStringBuilder.Append(@"<li class=""").Append(cssClasses[i]).Append(@""">").Append(Label(labels[i])).Append("</li>");
            _htmlStringBuilder.Append("</ul>");
        }
    }
}
