using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Ixvoto.Enums;

using Ixvoto.BusinessObjects;
using Ixvoto.Business;

using Ixvoto.Trace;
using Ixvoto.Common;

using Ixvoto.Dictionary;

namespace Ixvoto.Presentation.Web.UC
{
    using System.Text;
    using System.Web.UI;

    /// <summary>
    /// Renders the resource type checkboxes of the network filter; each of the four types starts
    /// out checked.
    /// </summary>
    public class NetworkFilterResourcesSection : NetworkFilterSection
    {
        /// <summary>
        /// The builder is a field reused on every call, so it is cleared first to keep earlier
        /// output from piling up.
        /// </summary>
        private readonly StringBuilder _htmlStringBuilder   = new StringBuilder();

        // these control if resource types (analogs, digitals, states and alarms) are checked or no
        private bool _analogChecked                         = true;
        /// <summary>
        /// Gets or sets a value indicating whether [analog checked].
        /// </summary>
        /// <value><c>true</c> if [analog checked]; otherwise, <c>false</c>.</value>
        public bool AnalogChecked
        {
            get { return _analogChecked;  }
            set { _analogChecked = value; }
        }
        private bool _digitalChecked                        = true;
        /// <summary>
        /// Gets or sets a value indicating whether [digital checked].
        /// </summary>
        /// <value><c>true</c> if [digital checked]; otherwise, <c>false</c>.</value>
        public bool DigitalChecked
        {
            get { return _digitalChecked;  }
            set { _digitalChecked = value; }
        }
        private bool _statesChecked                         = true;
        /// <summary>
        /// Gets or sets a value indicating whether [states checked].
        /// </summary>
        /// <value><c>true</c> if [states checked]; otherwise, <c>false</c>.</value>
        public bool StatesChecked
        {
            get { return _statesChecked;  }
            set { _statesChecked = value; }
        }
        private bool _alarmChecked                          = true;
        /// <summary>
        /// Gets or sets a value indicating whether [alarm checked].
        /// </summary>
        /// <value><c>true</c> if [alarm checked]; otherwise, <c>false</c>.</value>
        public bool AlarmChecked
        {
            get { return _alarmChecked;  }
            set { _alarmChecked = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkFilterResourcesSection"/> class.
        /// </summary>
        /// <param name="cultureCode">The culture code.</param>
        public NetworkFilterResourcesSection(string cultureCode) : base(cultureCode){}

        /// <summary>
        /// Renders this instance.
        /// </summary>
        /// <returns></returns>
        public override string Render()
        {
            _htmlStringBuilder.Remove(0, _htmlStringBuilder.Length);
            // Next attributes have setting values
            string labelText            = DictionaryFacade.GetDictionaryItem(CultureCode, 1, 1176);
            // Each flag turns into a checked attribute or an empty string inside the input tag;
            // the ids and names below are the form keys the client reads.
            string analogAttribute      = this.AnalogChecked    ? "checked=\"checked\"" : "";
            string digitalAttribute     = this.DigitalChecked   ? "checked=\"checked\"" : "";
            string statesAttribute      = this.StatesChecked    ? "checked=\"checked\"" : "";
            string alarmsAttribute      = this.AlarmChecked     ? "checked=\"checked\"" : "";

            string analogText = DictionaryFacade.GetDictionaryItem(CultureCode, 1, 282);
            string digitalText = DictionaryFacade.GetDictionaryItem(CultureCode, 1, 283);
            string statesText = DictionaryFacade.GetDictionaryItem(CultureCode, 1, 144);
            string alarmText = DictionaryFacade.GetDictionaryItem(CultureCode, 1, 57);

            // we build up the whole content at once
            _htmlStringBuilder.Append(@"
            <h6><span id="""">").Append(labelText).Append(@"</span></h6>
            <table id=""sgnFilterShow_Resources"">
			    <tr class=""hdwResAnalog"">
				    <th></th>
				    <td>
                       <input id=""sgnFilterShow_chkResAnalog"" type=""checkbox"" name=""sgnFilterShow_chkResAnalog"" " + analogAttribute + @"/><label for=""sgnFilterShow_chkResAnalog"">" + analogText + @"</label>
                   </td>
                </tr>
			    <tr class=""hdwResDigital"">
				    <th></th>
				    <td>
                        <input id=""sgnFilterShow_chkResDigital"" type=""checkbox"" name=""sgnFilterShow_chkResDigital"" " + digitalAttribute + @"/><label for=""sgnFilterShow_chkResDigital"">" + digitalText + @"</label>
                   </td>
                </tr>            
			    <tr class=""hdwResState"">
				    <th></th>
				    <td>
                        <input id=""sgnFilterShow_chkResState"" type=""checkbox"" name=""sgnFilterShow_chkResState"" " + statesAttribute + @"/><label for=""sgnFilterShow_chkResState"">" + statesText + @"</label>
                   </td>
                </tr>
			    <tr class=""hdwResAlarm"">
				    <th></th>
				    <td>
                        <input id=""sgnFilterShow_chkResAlarm"" type=""checkbox"" name=""sgnFilterShow_chkResAlarm"" " + alarmsAttribute + @"/><label for=""sgnFilterShow_chkResAlarm"">" + alarmText + @"</label>
                   </td>
                </tr>
            </table>");
            // The returned string is a copy, so the next Render call clearing the builder does not
            // change it.
            return _htmlStringBuilder.ToString();
        }
    }
}
