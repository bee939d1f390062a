/*
 * Writes four hidden inputs named wdeRecordStruct, wdeUserAction, wdeUserActionResult and
 * wdeRecordId, holding values the hosting page assigns to this control's properties. The markup is
 * built in OnPreRender, so any value set during Load or in postback handlers is included. When the
 * result type is ErrorOnSave or ErrorOnValidate and submitted data is present, the result input
 * carries JSON of the form {"result":"error_on_save","submitted_data":...}. Otherwise it carries
 * the raw UserActionResult string, and the input is left out when that string is empty. Every
 * value is HTML-encoded before it goes into an attribute.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;

namespace Ixvoto.Presentation.Web.UC
{
    public class GenericClientServerConnector : UserControl
    {
        protected Literal litOutput;

        /// <summary>
        /// Reused across calls; Render clears it first, so calling Render twice does not duplicate
        /// the inputs.
        /// </summary>
        private readonly StringBuilder _htmlStringBuilder = new StringBuilder();

        // Private members for public properties getter and setter.
        private string _recordId;
        private string _recordStruct;
        private string _userAction;
        private string _userActionResult;
        private UserActionResultType _userActionResultType;
        private Object _userActionResultSubmittedData;

        public string RecordStruct
        {
            get { return _recordStruct; }
            set { _recordStruct = value; }
        }

        public string UserAction
        {
            get { return _userAction; }
            set { _userAction = value; }
        }

        public string UserActionResult
        {
            get { return _userActionResult; }
            set { _userActionResult = value; }
        }

        public UserActionResultType UserActionResultType
        {
            get { return _userActionResultType; }
            set { _userActionResultType = value; }
        }

        public Object UserActionResultSubmittedData
        {
            get { return _userActionResultSubmittedData; }
            set { _userActionResultSubmittedData = value; }
        }

        public string RecordId
        {
            get { return _recordId; }
            set { _recordId = value; }
        }

        /// <summary>
        /// Class containing information about validation/save's results
        /// to serialize in JSON.
        /// </summary>
        private class UserActionResultToSerialize 
        {
            /// <summary>
            /// JavaScriptSerializer turns these public fields into JSON keys under their exact
            /// names, so renaming them changes the keys the client receives.
            /// </summary>
            public string result;
            public Object submitted_data;
        }

        protected void Page_Load(Object sender, EventArgs e) { }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // Runs late in the page lifecycle so the literal reflects the final property values
            // for this request.
            litOutput.Text = Render();
        }

        private string Render()
        {
            UserActionResultToSerialize objUserActionResultToSerialize = null;
            JavaScriptSerializer oSerializer;
            string serializedUserActionResult;
            
            // Both conditions are required. A non-error result type falls to the default branch
            // and gives null, which sends control to the raw UserActionResult path below.
            if (UserActionResultType != UserActionResultType.NoResult &&
                UserActionResultSubmittedData != null)
            {
                objUserActionResultToSerialize = new UserActionResultToSerialize();
                switch (UserActionResultType)
                {
                    case UserActionResultType.ErrorOnSave:
                        objUserActionResultToSerialize.result = "error_on_save";
                        objUserActionResultToSerialize.submitted_data = UserActionResultSubmittedData;
                        break;
                    case UserActionResultType.ErrorOnValidate:
                        objUserActionResultToSerialize.result = "error_on_validate";
                        objUserActionResultToSerialize.submitted_data = UserActionResultSubmittedData;
                        break;
                    default:
                        objUserActionResultToSerialize = null;
                        break;
                }
            }

            // With no error object to serialize, the string assigned to UserActionResult is passed
            // through unchanged.
            if (objUserActionResultToSerialize != null)
            {
                oSerializer = new JavaScriptSerializer();
                serializedUserActionResult = oSerializer.Serialize(objUserActionResultToSerialize);
            }
            else
                serializedUserActionResult = UserActionResult;

            // Remove(0, Length) empties the builder before the first input is appended.
            _htmlStringBuilder.Remove(0, _htmlStringBuilder.Length)
                              .Append("<input name=\"wdeRecordStruct\" id=\"wdeRecordStruct\" type=\"hidden\" ")
                              .Append("value=\"").Append(Context.Server.HtmlEncode(RecordStruct)).Append("\" />");

            _htmlStringBuilder.Append("<input name=\"wdeUserAction\" id=\"wdeUserAction\" type=\"hidden\" ")
                              .Append("value=\"").Append(Context.Server.HtmlEncode(UserAction)).Append("\"/>");

            // When the result is null or empty, the wdeUserActionResult input is not emitted at
            // all, rather than emitted with an empty value.
            if(!String.IsNullOrEmpty(serializedUserActionResult))
                _htmlStringBuilder.Append("<input name=\"wdeUserActionResult\" id=\"wdeUserActionResult\" type=\"hidden\" ")
                                  .Append("value=\"").Append(Context.Server.HtmlEncode(serializedUserActionResult)).Append("\" />");

            _htmlStringBuilder.Append("<input name=\"wdeRecordId\" id=\"wdeRecordId\" type=\"hidden\" ")
                              .Append("value=\"").Append(Context.Server.HtmlEncode(RecordId)).Append("\" />");

            return _htmlStringBuilder.ToString();
        }
    }
}
