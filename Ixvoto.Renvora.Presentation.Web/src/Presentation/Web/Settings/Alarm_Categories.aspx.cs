/*
 * Serves a settings page for alarm classes: each request builds the responsivity-period inputs,
 * fills a grid with the non-default alarm classes and, on postback, saves or deletes the class
 * identified by the posted wdeRecordId. Page_Load drives the flow, and ActionProcess dispatches on
 * the posted wdeUserAction. When data acquisition is running, or a save fails, SerializePostedData
 * echoes the posted form back as JSON so the client can redisplay what was submitted.
 * AlarmClassToSerialize turns each stored class into the same SerializableAlarmClass shape, whose
 * fields gcsConnector.RecordStruct maps to form element ids. The two logging fields are filled
 * from the session user at the start of Page_Load and read by ActionProcess when it logs saves and
 * deletes.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Ixvoto.BusinessObjects.Authentication;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Dictionary;
using System.Collections.Generic;
using Ixvoto.BusinessObjects;
using Ixvoto.Business;
using Ixvoto.Presentation.Web.UC;
using System.Web.Script.Serialization;
using Ixvoto.Common;
using Ixvoto.Business.Interfaces;


namespace Ixvoto.Presentation.Web.Settings
{
    public partial class Alarm_Categories : WebPage
    {
        /// <summary>
        /// These stay null when the session has no WebUser, and ActionProcess passes them to the
        /// activity log as they are.
        /// </summary>
        private string _userNameForLogging = null;
        private string _groupNameForLogging = null;

        /// <summary>
        /// Loads controls content and configures them
        /// </summary>
        /// <param name="sender">Sender control</param>
        /// <param name="e">Event arguments</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The session entry is cast directly, so a value of another type throws
            // InvalidCastException, while a missing entry only leaves the logging names null.
            IUser u = (IUser)this.Session["WebUser"];
            if (u != null)
            {
                _userNameForLogging = u.Name;
                _groupNameForLogging = u.UserGroupName;
            }

            // The section is built before the postback handling, so the radio and checkbox inputs
            // exist on every render, including when a failed save is sent back to the client.
            renderTimeFramesSection();

            // Maps each SerializableAlarmClass property to the id of the element that shows it;
            // chkOnTimeframes is a nested list whose items pair TimeframeID with IsSelected, the
            // shape of SerializableOnTimeframe. The string is HTML-encoded before it is handed to
            // the connector.
            gcsConnector.RecordStruct = (System.Web.HttpContext.Current.Server.HtmlEncode("{recid:\"wdeRecordId\", enabled:\"decEnabled\", name:\"decName\", radioAlways:\"radioAlways\", radioOnTimeframes:\"radioOnTimeframes\", \"chkOnTimeframes\":{subid:\"TimeframeID\", subvalue:\"IsSelected\" }     }"));

            if (IsPostBack)
            {
                // While acquisition is running, neither save nor delete is attempted: the
                // dictionary message is shown and the posted values are returned marked
                // error_on_save, so the form keeps what the user typed.
                if (SupervisorManager.Instance.GetDataAcquisitionStatus() == Enums.DataAcquisitionStatus.Running)
                {
                    genMessage.Text = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, DictionaryModule.Generic, 431);
                    gcsConnector.UserAction = "saving";
                    // Switches the detail controls to their posted values before
                    // SerializePostedData reads decName.SelectedKeys.
                    ReadPostedData();
                    gcsConnector.UserActionResult = SerializePostedData("error_on_save");
                }
                else
                {
                    ActionProcess();
                }
            }

            // AlarmClassToSerialize is handed to the grid as its object transformator; it turns an
            // IAlarmClass into the record shape described by RecordStruct.
            GenericGrid.GetObjectToSerialize method = new GenericGrid.GetObjectToSerialize(AlarmClassToSerialize);
            gGridAlarmClasses.objectTransformator = method;

            IList<object> objects = new List<object>();

            // The list is loaded after the postback handling, so the grid reflects any save or
            // delete made in this request.
            IAlarmClassesManager alarmClassesMgr = Business.AlarmClassesManager.Instance;
            IList<IAlarmClass> aclist = alarmClassesMgr.GetAllAlarmClasses((int)base.SessionHelper.LanguageID);
            foreach (IAlarmClass ac in aclist)
            {
                // don't show in this grid default alarm classes
                if (!ac.IsDefaultAlarmClass)
                    objects.Add(ac);
            }

            gGridAlarmClasses.ObjectList = objects;
            SetLabels();
        }

        /// <summary>
        /// Builds one table row of raw HTML: a header label and a nested options table holding two
        /// radios that share the name radioResponsivityPeriods (values radio_always and
        /// radio_ontimeframes), followed by one checkbox per on-timeframes period. ActionProcess
        /// and SerializePostedData read back the posted values of these inputs.
        /// </summary>
        protected void renderTimeFramesSection()
        {
            IAlarmClassesManager alarmClassesMgr = Business.AlarmClassesManager.Instance;
            String cultureCode = this.SessionHelper.CultureCode;
            StringBuilder builder = new StringBuilder();
            // Placeholders are {0} the element id, {1} the value posted under chkOnTimeframes and
            // {2} the label text. Ticked boxes sharing one name arrive in Request.Form as a single
            // comma-separated value, which is why the readers split on commas.
            String rowItemHtmlStructure = "<tr><td><input name=\"chkOnTimeframes\" id=\"{0}\" type=\"checkbox\" value=\"{1}\" /></td><td><label>{2}</label></td></tr>";

            builder.Append("<tr>");
            builder.Append("<th>");
            builder.AppendFormat("<label>{0}</label>", Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem(cultureCode, Ixvoto.Dictionary.DictionaryModule.AlarmClasses, 49)); // "Responsivity Periods"
            builder.Append("</th>");
            builder.Append("<td>");
            builder.Append("<table class=\"optsgroup\">");
            builder.Append("<tbody>");
            // The radio ids radioAlways and radioOnTimeframes match the names in RecordStruct, so
            // a serialized record can select them.
            builder.AppendFormat("<tr><td><input name=\"radioResponsivityPeriods\" id=\"radioAlways\" type=\"radio\" value=\"radio_always\" /></td><td><label>{0}</label></td></tr>", Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem(cultureCode, Ixvoto.Dictionary.DictionaryModule.Menus, 202)); // "Always"
            builder.AppendFormat("<tr><td><input name=\"radioResponsivityPeriods\" id=\"radioOnTimeframes\" type=\"radio\" value=\"radio_ontimeframes\" /></td><td><label>{0}</label></td></tr>", Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem(cultureCode, Ixvoto.Dictionary.DictionaryModule.Generic, 177)); // "On Timeframes"


            // on timeframes list
            builder.Append("<tr><td></td><td>");
            builder.Append("<table class=\"optsgroup\">");
            builder.Append("<tbody>");

            // add responsivity periods for On Timeframes
            IList<IResponsivityPeriod> responsivityPeriods = alarmClassesMgr.GetAllResponsivityPeriods();
            foreach (IResponsivityPeriod responsivityPeriod in responsivityPeriods)
            {
                // Only OnTimeframesPeriod entries get a checkbox; the Always period is represented
                // by the radio alone. For a period with ID 7 the row has id chkOnTimeframes_7 and
                // value 7.
                if (responsivityPeriod.Type == AlarmClassResponsivityPeriodType.OnTimeframesPeriod)
                {
                    // The description is HTML encoded before it is inserted.
                    builder.AppendFormat(rowItemHtmlStructure, "chkOnTimeframes_" + responsivityPeriod.ID.ToString(), responsivityPeriod.ID, HttpUtility.HtmlEncode(responsivityPeriod.Description));
                }
            }

            // Closes the inner checkbox table and its cell; the following three appends close the
            // outer options table opened under the header, so the order mirrors the opening tags.
            builder.Append("</tbody>");
            builder.Append("</table>");
            builder.Append("</td></tr>");


            builder.Append("</tbody>");
            builder.Append("</table>");
            builder.Append("</td></tr>");

            // The literal receives the markup as text: descriptions were encoded above, while
            // dictionary labels are inserted as they are.
            this.alarmResponsivityPeriodsContent.Text = builder.ToString();
        }



        /// <summary>
        /// Assigns localized titles, field labels and the grid's empty-data message from dictionary
        /// entries for the session culture; one entry serves both the details title and the name
        /// label.
        /// </summary>
        protected override void SetLabels()
        {
            AlarmClassesListTitle.InnerText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryModule.Generic, 1066);
            AlarmClassDetailsTitle.InnerText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryModule.Generic, 196);
            AlarmClassTimeFramesTitle.InnerText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, Ixvoto.Dictionary.DictionaryModule.AlarmClasses, 49); // "Responsivity Periods";

            decEnabled.Label = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryModule.Generic, 102);
            detName.Label = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryModule.Generic, 196);

            gGridAlarmClasses.EmptyDataMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryModule.Generic, 192);
        }

        protected override void SetImages()
        {
        }

        /// <summary>
        /// Adds three title levels in order, each a dictionary entry for the session culture.
        /// </summary>
        protected override void SetTitle()
        {
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryModule.Generic, 1039));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryModule.Generic, 57));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryModule.Generic, 1066));
        }


        /// <summary>
        /// Builds the record the grid sends to the client, deriving the radio pair from the class's
        /// periods. With no periods both flags stay false; any AlwaysPeriod selects radioAlways;
        /// otherwise radioOnTimeframes is selected. Example: periods {OnTimeframes 3, Always} give
        /// radioAlways true and radioOnTimeframes false, and chkOnTimeframes still lists 3.
        /// </summary>
        private static object AlarmClassToSerialize(object o)
        {
            IAlarmClass alarmClassToSerialize = (IAlarmClass)o;
            SerializableAlarmClass serializableBlock = new SerializableAlarmClass();

            // data
            serializableBlock.wdeRecordId = alarmClassToSerialize.ID;
            serializableBlock.decName = alarmClassToSerialize.Name;
            serializableBlock.decEnabled = alarmClassToSerialize.Enabled;

            // responsivity periods section
            serializableBlock.radioAlways = false;
            serializableBlock.radioOnTimeframes = false;

            if (alarmClassToSerialize.ResponsivityPeriods.Count > 0)
            {
                serializableBlock.radioAlways = false;
                serializableBlock.radioOnTimeframes = true;

                foreach (IResponsivityPeriod responsivityPeriod in alarmClassToSerialize.ResponsivityPeriods)
                {
                    if (responsivityPeriod.Type == AlarmClassResponsivityPeriodType.AlwaysPeriod)
                    {
                        serializableBlock.radioAlways = true;
                        serializableBlock.radioOnTimeframes = false;
                        break;
                    }                    
                }
            }

            // This loop runs regardless of the radio choice, so on-timeframes periods are listed
            // even when an Always period is present; each listed entry is marked selected.
            foreach (IResponsivityPeriod responsivityPeriod in alarmClassToSerialize.ResponsivityPeriods)
            {
                if (responsivityPeriod.Type == AlarmClassResponsivityPeriodType.OnTimeframesPeriod)
                {
                    SerializableOnTimeframe serializableOnTimeframe = new SerializableOnTimeframe();
                    serializableOnTimeframe.TimeframeID = responsivityPeriod.ID;
                    serializableOnTimeframe.IsSelected = true;
                    serializableBlock.chkOnTimeframes.Add(serializableOnTimeframe);
                }
            }

            return serializableBlock;
        }

        /// <summary>
        /// Switches the enabled and name controls to read from the posted form and reloads the
        /// detail grid's rendering structure; both error paths call it before decName is read.
        /// </summary>
        private void ReadPostedData()
        {
            decEnabled.ReadFromPost = true;
            decName.ReadFromPost = true;

            gGridAlarmClassDetail.LoadRenderingStructure();
        }

        /// <summary>
        /// Rebuilds the submitted form as a SerializableAlarmClass and wraps it, together with the
        /// result string, in an AlarmClassActionsMessageRenderer. The result is returned as JSON
        /// for gcsConnector.UserActionResult.
        /// </summary>
        private string SerializePostedData(String message)
        {
            SerializableAlarmClass serializableBlock = new SerializableAlarmClass();

            int maxIndex = 0;

            // An unparseable record id becomes -1, the value the save path treats as a new class.
            // The field must be posted, since ToString is called on what Request.Form.Get returns.
            if (!int.TryParse(Request.Form.Get("wdeRecordId").ToString(), out maxIndex))
            {
                maxIndex = -1; //pure invented value
            }

            serializableBlock.wdeRecordId = maxIndex;
            serializableBlock.decName = decName.SelectedKeys[0];
            // Enabled is echoed as true whatever was posted, which matches the save path, where
            // Enabled is set to true.
            serializableBlock.decEnabled = true;

            // When a radio was posted exactly one flag is true; when none was chosen both are
            // false.
            serializableBlock.radioAlways = (Request.Form["radioResponsivityPeriods"] == "radio_always");
            serializableBlock.radioOnTimeframes = (Request.Form["radioResponsivityPeriods"] == "radio_ontimeframes");
            string selectedOnTimeframesTimeframeIDs = Request.Form["chkOnTimeframes"];
            // Example: a posted value of "3,7" yields two selected entries with TimeframeID 3 and
            // 7, while a blank or absent value leaves the list empty. A non-numeric piece makes
            // Int32.Parse throw FormatException.
            if (selectedOnTimeframesTimeframeIDs != null && selectedOnTimeframesTimeframeIDs.Trim().Length > 0)
            {
                String[] ids = selectedOnTimeframesTimeframeIDs.Split(',');
                for (int i = 0; i < ids.Length; i++)
                {
                    SerializableOnTimeframe serializableOnTimeframe = new SerializableOnTimeframe();

                    serializableOnTimeframe.TimeframeID = Int32.Parse(ids[i]);
                    serializableOnTimeframe.IsSelected = true;
                    serializableBlock.chkOnTimeframes.Add(serializableOnTimeframe);
                }
            }


            JavaScriptSerializer jss = new JavaScriptSerializer();
            AlarmClassActionsMessageRenderer mr = new AlarmClassActionsMessageRenderer();

            mr.result = message;
            mr.submitted_data = serializableBlock;

            return (jss.Serialize(mr));
        }

        /// <summary>
        /// Dispatches on the posted wdeUserAction after lowercasing and trimming it: "saving"
        /// creates or updates a class, "deleting" removes one, and any other value does nothing.
        /// Both wdeUserAction and wdeRecordId must be posted, and int.Parse throws on a non-numeric
        /// id.
        /// </summary>
        private void ActionProcess()
        {
            List<String> values = null; 


            IAlarmClassesManager alarmClassesMgr = Business.AlarmClassesManager.Instance;

            string wdeUserAction = Request.Form.Get("wdeUserAction");
            int wdeRecordId = int.Parse(Request.Form.Get("wdeRecordId").ToString());                 //If wdeRecordId == -1 it means  add new alarm class


            switch (Ixvoto.Common.StringHelper.ToLowerInvariant(wdeUserAction.ToString()).Trim())
            {
                case "saving":
                    {
                        ReadPostedData();//Fetch data from post

                        IAlarmClass alarmClass = null;
                        String message = String.Empty;

                        bool valid = true;

                        if (valid == true)
                        {
                            // A record id of zero or below creates a new class; otherwise the
                            // existing class is loaded in the session language.
                            if (wdeRecordId <= 0)
                            {
                                alarmClass = alarmClassesMgr.CreateNewAlarmClass((int)base.SessionHelper.LanguageID);
                            }
                            else
                            {
                                alarmClass = alarmClassesMgr.GetAlarmClass(wdeRecordId, (int)base.SessionHelper.LanguageID);
                            }
                        }


                        if (valid == true)
                        {
                            values = decName.SelectedKeys;

                            // A missing, null or blank name is stored as an empty string;
                            // otherwise the trimmed value is kept.
                            if ((values.Count > 0) && (values[0] != null) && (values[0].Trim().Length > 0))
                            {
                                alarmClass.Name = values[0].Trim();
                            }
                            else
                            {
                                alarmClass.Name = string.Empty;
                            }
                        }

                        if (valid == true)
                        {
                            alarmClass.Enabled = true; 
                        }

                        if (valid == true)
                        {
                            string selectedAlwaysEnabledTimeframeIDs = Request.Form["radioResponsivityPeriods"];
                            string selectedOnTimeframesTimeframeIDs = Request.Form["chkOnTimeframes"];


                            // When no radio is chosen the save fails with entry 1202. When the
                            // on-timeframes radio is chosen with no box ticked it fails with entry
                            // 1200. The Always radio needs no checkbox.
                            if (selectedAlwaysEnabledTimeframeIDs == null)
                            {
                                valid = false;
                                message = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryModule.Generic, 1202/*Responsability Period is required*/);
                            }
                            else
                            {
                                if (selectedAlwaysEnabledTimeframeIDs == "radio_ontimeframes" && selectedOnTimeframesTimeframeIDs == null)
                                {
                                    valid = false;
                                    message = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryModule.Generic, 1200/*On Timeframes Responsibility Periods is required*/);
                                }
                            }

                            if (valid == true)
                            {
                                // Existing periods are cleared before the posted choice is added,
                                // so the saved set is exactly what was posted. The Always choice
                                // adds the single period returned by
                                // GetResponsivityPeriodOfTypeAlways, and finding none fails the
                                // save with entry 1201.
                                alarmClass.ResponsivityPeriods.Clear();
                                if (selectedAlwaysEnabledTimeframeIDs == "radio_always")
                                {
                                    IResponsivityPeriod responsivityPeriod = alarmClassesMgr.GetResponsivityPeriodOfTypeAlways();
                                    if (responsivityPeriod != null)
                                    {
                                        alarmClass.ResponsivityPeriods.Add(responsivityPeriod);
                                    }
                                    else
                                    {
                                        valid = false;
                                        message = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryModule.Generic, 1201/*An Always enebaled Responsibility Period was not found*/);
                                    }
                                }
                                else
                                {
                                    // With radio_ontimeframes the ticked ids arrive
                                    // comma-separated; for example, "3,7" adds the periods with
                                    // ids 3 and 7.
                                    String[] ids = selectedOnTimeframesTimeframeIDs.Split(',');
                                    for (int i = 0; i < ids.Length; i++)
                                    {
                                        alarmClass.ResponsivityPeriods.Add(alarmClassesMgr.GetResponsivityPeriod(Int32.Parse(ids[i])));
                                    }
                                }
                            }
                        }

                        // RecordId defaults to -1 and is replaced by the class id only after
                        // SaveAlarmClass returns, so the client gets the saved id on success and
                        // -1 after any failure.
                        gcsConnector.RecordId = "-1";
                        if (valid == true)
                        {
                            try
                            {
                                alarmClassesMgr.SaveAlarmClass(alarmClass);
                                gcsConnector.RecordId = alarmClass.ID.ToString();
                                // The save is logged only after SaveAlarmClass returns, with the
                                // class name as the detail.
                                Ixvoto.Business.ActivityLoggingManager.Instance.SaveData(_userNameForLogging, _groupNameForLogging, Ixvoto.BusinessObjects.ActivityFunctionalityEnumeratedAction.AlarmClasses_Saved, alarmClass.Name);
                            }
                            catch (Ixvoto.Common.BusinessLayerException bex)
                            {
                                valid = false;
                                // A business exception that carries both dictionary ids is shown
                                // as the localized entry; otherwise its raw message is used.
                                if (bex.DictionaryLabelId != null && bex.DictionaryModuleId != null)
                                {
                                    message = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)bex.DictionaryModuleId, (int)bex.DictionaryLabelId);
                                }
                                else 
                                {
                                    message = bex.Message;
                                }
                            }
                            catch (Exception exc)
                            {
                                valid = false;
                                message = exc.Message;
                            }
                        }

                        // On failure the message is shown and the posted values are echoed back
                        // marked error_on_save, so the client can redisplay the form.
                        if (valid == false)
                        {
                            genMessage.Text = message;
                            gcsConnector.UserAction = "saving";
                            gcsConnector.UserActionResult = SerializePostedData("error_on_save");
                        }

                        break;
                    }

                case "deleting":
                    {
                        try
                        {
                            // The name is read before deletion so the log entry can still name the
                            // class. Any exception shows a message and returns the deleting action
                            // with this record id to the client.
                            IAlarmClass alarmClass = (IAlarmClass)alarmClassesMgr.GetAlarmClass(wdeRecordId, (int)base.SessionHelper.LanguageID);
                            string previousInfo = alarmClass.Name;
                            alarmClassesMgr.DeleteAlarmClass(alarmClass.ID);
                            Ixvoto.Business.ActivityLoggingManager.Instance.SaveData(_userNameForLogging, _groupNameForLogging, ActivityFunctionalityEnumeratedAction.AlarmClasses_Deleted, previousInfo);
                        }
                        catch (Ixvoto.Common.BusinessLayerException bex)
                        {
                            if (bex.DictionaryLabelId != null)
                            {
                                genMessage.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)bex.DictionaryModuleId, (int)bex.DictionaryLabelId);
                            }
                            else
                            {
                                genMessage.Text = bex.Message;
                            }
                            gcsConnector.UserAction = "deleting";
                            gcsConnector.RecordId = wdeRecordId.ToString();
                        }
                        catch (Exception exc)
                        {
                            genMessage.Text = exc.Message;
                            gcsConnector.UserAction = "deleting";
                            gcsConnector.RecordId = wdeRecordId.ToString();
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
    }
}
