using System;
using System.Collections.Generic;
using System.Text;
using Ixvoto.Common;
using Ixvoto.Business;
using Ixvoto.Dictionary;
using Ixvoto.Enums;
using Ixvoto.Renvora.Business;

namespace Ixvoto.Presentation.Web.UC { 
    /// <summary>
    /// Every method here builds its markup in a per-thread static buffer, so each call clears it first
    /// and returns a copy of its contents before any other renderer call on that thread can reuse it.
    /// </summary>
    public static class BusinessCommonControlRenderer {
        [ThreadStatic]
        private static StringBuilder _sb;
    

        /// <summary>
        /// Remove(0, Length) empties the buffer but keeps its capacity for the next render.
        /// </summary>
        private static void ResetStringBuilder() {
            if (_sb == null) _sb = new StringBuilder();
            _sb.Remove(0, _sb.Length);
        }
        /// <summary>
        /// Renders an HTML control
        /// </summary>
        public static string PortSelect()
        {
            // Must run first, or the text of the previous render would be left in front of this
            // one.
            ResetStringBuilder();
            string strSelectOption = "select???";
            _sb.Append(@"
	            <select name="""">
		            <option selected=""selected"" value=""-1"">").Append(strSelectOption)
                            .Append(@"</option>
		            <option value=""COM1"">COM1</option>
		            <option value=""COM2"">COM2</option>
	            </select>");

            return _sb.ToString();
        }

        /// <summary>
        /// Only ManagerType.None gets the single fixed COM1 option with the given name and id;
        /// every other type gets the full COM list with a placeholder, under the given name and
        /// id.
        /// </summary>
        public static string PortSelect(string controlId, ManagerType managerType)
        {
            if (managerType == ManagerType.None)
            {
                ResetStringBuilder();
                _sb.Append(@"
                <select name=""").Append(controlId)
                    .Append(@""" id=""").Append(controlId)
                    .Append(@""">
		            <option selected=""selected"" value=""COM1"">COM1</option>
	            </select>");
                return _sb.ToString();
            }
            else
            {
                return PortSelect(controlId);
            }
        }

        /// <summary>
        /// Renders the Port Select control
        /// </summary>
        public static string PortSelect(string controlId)
        {
            ResetStringBuilder();
            string strSelectOption = "select???";
            _sb.Append(@"
                <select name=""").Append(controlId)
                    .Append(@""" id=""").Append(controlId)
                    .Append(@""">
		            <option selected=""selected"" value=""-1"">").Append(strSelectOption)
                    .Append(@"</option>
		            <option value=""COM1"">COM1</option>
		            <option value=""COM2"">COM2</option>
	            </select>");
            return _sb.ToString();
        }

        /// <summary>
        /// Renders the Protocol Select control
        /// </summary>
        public static string ProtocolSelect(string controlId)
        {
            // The placeholder option carries value -1 so that submitting with no choice can be
            // told apart from a real protocol.
            ResetStringBuilder();
            string strSelectOption = "select???";
            _sb.Append(@"
                <select name=""").Append(controlId)
                      .Append(@""" id=""").Append(controlId)
                      .Append(@""">
                    <option selected=""selected"" value=""-1"">").Append(strSelectOption)
                                    .Append(@"</option>
                    <option value=""Modbus"">Modbus</option>
                    <option value=""Micronet"">Micronet</option>
                </select>");

            return _sb.ToString();
        }

        /// <summary>
        /// Same split as PortSelect: None gets one fixed Micronet option, every other type the full
        /// list with a placeholder.
        /// </summary>
        public static string ProtocolSelect(string controlId, ManagerType managerType)
        {
            if (managerType == ManagerType.None)
            {
                ResetStringBuilder();
                _sb.Append(@"
                <select name=""").Append(controlId)
                      .Append(@""" id=""").Append(controlId)
                      .Append(@""">
                    <option selected=""selected"" value=""Micronet"">Micronet</option>
                </select>");

                return _sb.ToString();
            }
            else
            {
                return ProtocolSelect(controlId);
            }
        }

        /// <summary>
        /// One option per entry of the fieldbus dictionary, in the order it enumerates; the key
        /// becomes the option value and the text becomes the label.
        /// </summary>
        public static string FieldbusSelect(string name)
        {
            ResetStringBuilder();
            _sb.Append(@"<select name=""")
                     .Append(name)
                     .Append(@""" id=""")
                     .Append(name)
                     .Append(@""">");

            //get the fieldbus dictionary values
            foreach (KeyValuePair<int, string> kvp in EnglishDictionaryConstants.FieldBusCommunicationDictionary)
            {
                _sb.Append(@"<option value=""")
                    .Append(kvp.Key)
                    .Append(@""">")
                    .Append(kvp.Value)
                    .Append(@"</option>");
            }
            _sb.Append(@"</select>");

            return _sb.ToString();
        }

        public static string FieldbusSelect(string name, ManagerType managerType)
        {
            if (managerType == ManagerType.None)
            {
                ResetStringBuilder();
                _sb.Append(@"<select name=""")
                        .Append(name)
                        .Append(@""" id=""")
                        .Append(name)
                        .Append(@""">");

                //get the fieldbus dictionary values
                foreach (KeyValuePair<int, string> kvp in EnglishDictionaryConstants.FieldBusCommunicationDictionary)
                {
                    // Under ManagerType.None the entry with key 2 is left out of the list; every
                    // other entry is written as in the full list.
                    if (kvp.Key != 2)
                    {
                        _sb.Append(@"<option value=""")
                                .Append(kvp.Key)
                                .Append(@""">")
                                .Append(kvp.Value)
                                .Append(@"</option>");
                    }
                }
                _sb.Append(@"</select>");

                return _sb.ToString();
            }
            else
            {
                return FieldbusSelect(name);
            }
        }
   
        /// <summary>
        /// Uses its own local builder rather than the shared static one, so nothing needs resetting
        /// here. Name and selectedValue are not used: the id and name are always
        /// sgnFilterSelectCommand and no option is marked selected.
        /// </summary>
        public static string CommandSelect(string name, int selectedValue, bool withHeaderRow, string cultureCode)
        {
            // Sets a static manager type before the site commands are fetched, so the change is
            // seen by every later user of SchedulerManager, not only this call.
            SchedulerManager.Type = ManagerType.Wholesale;
            StringBuilder temp = new StringBuilder();
            string itemHTML = "<option value=\"{0}\" >{1}</option>";

            temp.Append(@"<select name=""sgnFilterSelectCommand"" id=""sgnFilterSelectCommand"">");
            string header = DictionaryFacade.GetDictionaryItem(cultureCode,(short)DictionaryTables.Miscellaneous,1006);
            if (withHeaderRow)
            {
                //We send here an empty String, because later the whole code-path must be refactored anyway,
                //so all I should do is preventing the compiler to start complaining.
                temp.AppendFormat(itemHTML, String.Empty, header);
            }
            // Each option value comes out as "Description-IsExtended", for example "Reset-True",
            // and the label is the command key.
            foreach (SimpleOrExtendedCommand command in CommandHelper.GetSiteCommands(cultureCode))
            {
                //This string will be split in the Javascript code-path, so it can (is pretty much must) remain as it is.
                temp.AppendFormat(itemHTML, String.Format("{0}-{1}", command.Description, command.IsExtended), command.Key);
            }
            temp.Append("</select>");
            return temp.ToString();

        }
    }
}
