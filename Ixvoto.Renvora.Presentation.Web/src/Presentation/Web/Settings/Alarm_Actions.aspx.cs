/*
 * Lets an operator choose, for an existing alarm class, which actions run and, for the e-mail and
 * digital-output actions, which receivers and outputs they use. Page_Load records the signed-in
 * user for activity logging and renders the checkbox list on every request. On postback it either
 * refuses the save while data acquisition is running or calls ActionProcess, which rebuilds the
 * class's actions, receivers and outputs from the posted values, checks that they agree and saves.
 * The grid of alarm classes is then loaded fresh. AlarmClassActionsToSerialize turns each class
 * into the same shape that SerializePostedData builds from the form when a save fails.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ixvoto.Business.Interfaces;
using Ixvoto.Dictionary;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.BusinessObjects;
using Ixvoto.Trace;
using Ixvoto.Enums;
using Ixvoto.Common;
using Ixvoto.Business;
using Ixvoto.Presentation.Web.UC;
using System.Xml.Serialization;
using Ixvoto.BusinessObjects.Authentication;
using Ixvoto.Renvora.Presentation.Web.UC;

namespace Ixvoto.Presentation.Web.Settings
{
    // SerializableAlarmClassForActions and AlarmActionActionsMessageRenderer are built from
    // Recipients_AlarmActions.aspx.cs, the fuller copy (it also carries the log-to-database choice).

    public class Alarm_Actions : WebPage
    {
        protected ToolBar ToolBar1;
        /// <summary>
        /// Shows the validation or error text of a refused or failed save.
        /// </summary>
        protected Ixvoto.Presentation.Web.UC.GeneralMessage genMessage;

        protected System.Web.UI.HtmlControls.HtmlGenericControl AlarmClassesListTitle;

        protected Ixvoto.Presentation.Web.UC.GenericGrid gGridAlarmClasses;
        protected Ixvoto.Presentation.Web.UC.GenericContainer GenericContainer0;
        protected Ixvoto.Presentation.Web.UC.GenericText colAlarmClassName;

        /// <summary>
        /// Carries the record id, the user action and the JSON result back to the client; Page_Load
        /// and ActionProcess set it.
        /// </summary>
        protected Ixvoto.Presentation.Web.UC.GenericClientServerConnector gcsConnector;

        protected System.Web.UI.HtmlControls.HtmlGenericControl AlarmActionDetailsTitle;
        protected System.Web.UI.HtmlControls.HtmlGenericControl AlarmActionPerformedLabel;
        /// <summary>
        /// Receives the checkbox table built by RenderActionDetails.
        /// </summary>
        protected System.Web.UI.WebControls.Literal alarmActionCheckListContent;

        protected Ixvoto.Renvora.Presentation.Web.UC.SubtabMenuAlarms SubtabMenuAlarms1;
        protected Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;

        /// <summary>
        /// Taken from Session["WebUser"] in Page_Load and passed to the activity log on a
        /// successful save; both stay null when no user is in session.
        /// </summary>
        private String _userNameForLogging = null;
        private String _groupNameForLogging = null;

        /// <summary>
        /// Rebuilds the posted selections as a SerializableAlarmClassForActions and wraps them with
        /// the message into a JSON string, which is used as gcsConnector.UserActionResult when a
        /// save is refused or fails.
        /// </summary>
        private string SerializePostedData(String message)
        {
            SerializableAlarmClassForActions submitted_data = new SerializableAlarmClassForActions();

            int recordId = -1;
            // int.TryParse sets recordId to 0 when parsing fails, so it is reset to -1 to mark an
            // unreadable id.
            if (!int.TryParse(Request.Form.Get("wdeRecordId").ToString(), out recordId))
            {
                recordId = -1;
            }
            submitted_data.wdeRecordId = recordId;

            //DATA
            String cbActions = Request.Form["chkOnActions"];
            // Checked boxes that share a name arrive as one comma-joined value, so "3,7" gives two
            // entries with ActionID 3 and 7. Unchecked boxes are not posted, which is why every
            // entry is IsSelected. An ID that is not an integer makes int.Parse throw.
            if (cbActions != null && cbActions.Trim().Length > 0)
            {
                String[] SplittedActionsIDs = cbActions.Split(',');
                for (int i = 0; i < SplittedActionsIDs.Length; i++)
                {

                    SerializableChkOnAction serChkOnAction = new SerializableChkOnAction();
                    serChkOnAction.ActionID = int.Parse(SplittedActionsIDs[i]);
                    serChkOnAction.IsSelected = true;

                    submitted_data.chkOnActions.Add(serChkOnAction);

                }
            }

            String cbReceivers = Request.Form["chkOnReceivers"];
            if (cbReceivers != null && cbReceivers.Trim().Length > 0)
            {
                String[] SplittedReceiversIDs = cbReceivers.Split(',');
                for (int i = 0; i < SplittedReceiversIDs.Length; i++)
                {

                    SerializableChkOnReceiver serChkOnReceiver = new SerializableChkOnReceiver();
                    serChkOnReceiver.ReceiverID = int.Parse(SplittedReceiversIDs[i]);
                    serChkOnReceiver.IsSelected = true;

                    submitted_data.chkOnReceivers.Add(serChkOnReceiver);

                }
            }

            String cbDigitalOutputs = Request.Form["chkOnDigitalOutputs"];
            if (cbDigitalOutputs != null && cbDigitalOutputs.Trim().Length > 0)
            {
                String[] SplittedDigitalOutputsIDs = cbDigitalOutputs.Split(',');
                for (int i = 0; i < SplittedDigitalOutputsIDs.Length; i++)
                {

                    SerializableChkOnDigitalOutput serChkOnDigitalOutput = new SerializableChkOnDigitalOutput();
                    // Digital output IDs stay strings and are not parsed, as ActionProcess also
                    // looks outputs up by string.
                    serChkOnDigitalOutput.DigitalOutputID = SplittedDigitalOutputsIDs[i];
                    serChkOnDigitalOutput.IsSelected = true;

                    submitted_data.chkOnDigitalOutputs.Add(serChkOnDigitalOutput);

                }
            }

            //MESSAGE
            System.Web.Script.Serialization.JavaScriptSerializer jss = new System.Web.Script.Serialization.JavaScriptSerializer();
            // JavaScriptSerializer writes the public members of amr, so the client receives them
            // under the names result and submitted_data.
            AlarmActionActionsMessageRenderer amr = new AlarmActionActionsMessageRenderer();
            amr.result = message;
            amr.submitted_data = submitted_data;
            
            return jss.Serialize(amr);
        }

        /// <summary>
        /// Handles the posted wdeUserAction, and only "saving" (compared lower-case and trimmed)
        /// does anything. The save is a chain of blocks guarded by validationFlag, so the first
        /// failing check skips the rest and leaves its message in validationMessage.
        /// </summary>
        private void ActionProcess()
        {
            IAlarmClassesManager manager = AlarmClassesManager.Instance;
            IRecipientsManager recipientsManager = RecipientsManager.Instance;

            String action = Request.Form.Get("wdeUserAction");

            // Parsed without a fallback, so a missing or non-numeric wdeRecordId throws here,
            // unlike in SerializePostedData.
            int recordId = int.Parse(Request.Form.Get("wdeRecordId").ToString());

            IAlarmClass alarmClass = null;

            switch (StringHelper.ToLowerInvariant(action.ToString()).Trim())
            {
                case "saving":
                    String validationMessage = string.Empty;
                    bool validationFlag = true;

                    #region Editing
                    if (validationFlag)
                    {

                        // Only existing classes are edited: a record id of 0 or less fails the
                        // save with an empty message.
                        if (recordId > 0)
                        {
                            alarmClass = manager.GetAlarmClass(recordId, base.SessionHelper.LanguageID.Value);                        
                        }
                        else
                        {
                            validationFlag = false;
                        }
                        
                    }
                    #endregion

                    bool hasSendEMailNotificationActionChecked = false;
                    bool hasWriteDigitalOutputActionChecked = false;

                    #region Remove all actions of the alarm class and add the selected ones                    
                    if (validationFlag)
                    {
                        // Actions are replaced, not merged: the list is cleared and refilled from
                        // the posted IDs. The two flags note whether e-mail or digital-output
                        // actions were among them, and the receiver and output checks below depend
                        // on them, so these blocks must keep their order.
                        alarmClass.Actions.Clear();

                        String cbActions = Request.Form["chkOnActions"];
                        if (cbActions != null && cbActions.Trim() != string.Empty)
                        {
                            String[] SplittedActionsIDs = cbActions.Split(',');
                            for (int i = 0; i < SplittedActionsIDs.Length; i++)
                            {

                                IAlarmClassAction classAction = manager.GetAction(int.Parse(SplittedActionsIDs[i]), base.SessionHelper.LanguageID.Value);

                                if (classAction.EnumeratedValue == EnumeratedActionType.WriteDigitalOutput)
                                    hasWriteDigitalOutputActionChecked = true;

                                if (classAction.EnumeratedValue == EnumeratedActionType.SendEMailNotification)
                                    hasSendEMailNotificationActionChecked = true;

                                alarmClass.Actions.Add(classAction);
                            }
                        }
                    }
                    #endregion

                    #region Remove all receivers of the alarm class and add the selected ones
                    if (validationFlag)
                    {                        
                        // Receivers are cleared before the check, so the in-memory class loses
                        // them even when validation then fails; it is not saved in that case.
                        alarmClass.Receivers.Clear();

                        String cbReceivers = Request.Form["chkOnReceivers"];
                        bool hasReceiversSelected = false;
                        if (cbReceivers != null && cbReceivers.Trim() != string.Empty)
                        {
                            hasReceiversSelected = true;                            
                        }

                        // Receivers must be chosen exactly when the e-mail action is. E-mail
                        // without receivers fails with entry 1244 and receivers without e-mail
                        // fails with entry 1243. When both are chosen, each posted receiver is
                        // added; when neither is, the list stays empty.
                        if ((hasSendEMailNotificationActionChecked) && (!hasReceiversSelected))
                        {
                            validationFlag = false;
                            validationMessage = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1244);
                        } else
                            if ((!hasSendEMailNotificationActionChecked) && (hasReceiversSelected))
                            {
                                validationFlag = false;
                                validationMessage = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1243);
                            } else
                                if ((hasSendEMailNotificationActionChecked) && (hasReceiversSelected))
                                {
                                    String[] SplittedReceiversIDs = cbReceivers.Split(',');
                                    for (int i = 0; i < SplittedReceiversIDs.Length; i++)
                                    {
                                        IReceiver alarmReceiver = recipientsManager.GetReceiver(int.Parse(SplittedReceiversIDs[i]), base.SessionHelper.LanguageID.Value);
                                        alarmClass.Receivers.Add(alarmReceiver);
                                    }
                                }
                    }
                    #endregion

                    #region Remove all DigitalOutputs of the alarm class and add the selected ones
                    if (validationFlag)
                    {
                        String cbDigitalOutputs = Request.Form["chkOnDigitalOutputs"];

                        alarmClass.DigitalOutputs.Clear();

                        bool hasDigitalOutputsSelected = false;
                        if (cbDigitalOutputs != null && cbDigitalOutputs.Trim() != string.Empty)
                        {
                            hasDigitalOutputsSelected = true;
                        }

                        // The same rule holds for digital outputs, with entries 1297 and 1296;
                        // output IDs are trimmed before lookup.
                        if ((hasWriteDigitalOutputActionChecked) && (!hasDigitalOutputsSelected))
                        {
                            validationFlag = false;
                            validationMessage = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1297);
                        }
                        else
                            if ((!hasWriteDigitalOutputActionChecked) && (hasDigitalOutputsSelected))
                            {
                                validationFlag = false;
                                validationMessage = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1296);
                            }
                            else
                                if ((hasWriteDigitalOutputActionChecked) && (hasDigitalOutputsSelected))
                                {
                                    String[] SplittedDigitalOutputsIDs = cbDigitalOutputs.Split(',');
                                    for (int i = 0; i < SplittedDigitalOutputsIDs.Length; i++)
                                    {
                                        IAlarmClassDigitalOutput digitalOutput = manager.GetDigitalOutput(SplittedDigitalOutputsIDs[i].Trim());
                                        alarmClass.DigitalOutputs.Add(digitalOutput);
                                    }
                                }
                    }
                    #endregion

                    // The connector gets the class id when every check passed, else -1. This is
                    // set before saving, so a save that throws still reports the class id.
                    if (recordId > 0 && validationFlag)
                    {
                        gcsConnector.RecordId = alarmClass.ID.ToString();
                    }
                    else
                    {
                        gcsConnector.RecordId = "-1";
                    }


                    #region Persisting Alarm Class

                    if (validationFlag)
                    {
                        try
                        {
                            // The activity log entry is written only after SaveAlarmClass returns;
                            // an exception from either call becomes the shown message.
                            manager.SaveAlarmClass(alarmClass);
                            ActivityLoggingManager.Instance.SaveData(_userNameForLogging, _groupNameForLogging, ActivityFunctionalityEnumeratedAction.AlarmClass_Update, alarmClass.Name);
                        }
                        catch (Exception ex)
                        {
                            validationFlag = false;
                            validationMessage = ex.Message;
                        }
                    }
                    #endregion

                    // On failure the message is shown and the posted selections are echoed back
                    // with the result "error_on_save".
                    if (!validationFlag)
                    {
                        genMessage.Text = validationMessage;
                        gcsConnector.UserAction = "saving";
                        gcsConnector.UserActionResult = this.SerializePostedData("error_on_save");
                    }

                    break;
            }
        }

        /// <summary>
        /// This method should be private however is protected becouse the Web Framework(to test the GUI from www,without ws, to the BL)
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The session user, when present, names who made the change in the activity log.
            IUser webUser = (IUser)this.Session["WebUser"];

            if (webUser != null)
            {
                _userNameForLogging = webUser.Name;
                _groupNameForLogging = webUser.UserGroupName;
            }

            // Rendered before any postback handling on every request, so the checkbox list is
            // present whatever the save outcome.
            RenderActionDetails();

            // Tells the client how the record id and each checkbox group map to serialized
            // members. The names must match the input names written by RenderActionDetails and the
            // members filled by SerializePostedData and AlarmClassActionsToSerialize. The string
            // is HTML-encoded before it is handed over.
            gcsConnector.RecordStruct = HttpContext.Current.Server.HtmlEncode("{recid:\"wdeRecordId\", \"chkOnActions\":{subid:\"ActionID\", subvalue:\"IsSelected\" }, \"chkOnReceivers\":{subid:\"ReceiverID\", subvalue:\"IsSelected\" },\"chkOnDigitalOutputs\":{subid:\"DigitalOutputID\", subvalue:\"IsSelected\"},\"chkOnLogToDb\":{subid:\"LogID\", subvalue:\"IsSelected\"}}");

            if (IsPostBack)
            {
                // No save is attempted while acquisition runs: entry 431 is shown and the posted
                // selections are echoed back as a failed save.
                if (SupervisorManager.Instance.GetDataAcquisitionStatus() == DataAcquisitionStatus.Running)
                { 
                    genMessage.Text = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 431);
                    gcsConnector.UserAction = "saving";
                    gcsConnector.UserActionResult = this.SerializePostedData("error_on_save");
                }
                else 
                {
                    ActionProcess();
                }
            }
            #region USERCONTROL SERIALIZATION

            // The grid converts each IAlarmClass through AlarmClassActionsToSerialize, giving the
            // client the same shape that SerializePostedData produces.
            GenericGrid.GetObjectToSerialize Serializer = new GenericGrid.GetObjectToSerialize(AlarmClassActionsToSerialize);
            gGridAlarmClasses.objectTransformator = Serializer;

            IList<Object> resultObjectToSerialize = new List<Object>();

            IAlarmClassesManager manager = AlarmClassesManager.Instance;
            // Loaded after ActionProcess, so a class saved in this request shows its new
            // selections.
            IList<IAlarmClass> allAlarmClasses = manager.GetAllAlarmClasses(base.SessionHelper.LanguageID.Value);

            foreach (IAlarmClass alarmClass in allAlarmClasses)
            {
                resultObjectToSerialize.Add(alarmClass);
            }

            gGridAlarmClasses.ObjectList = resultObjectToSerialize;

            #endregion

            #region Set Labels
            SetLabels();
            #endregion

        }

        /// <summary>
        /// Builds the checkbox table. A disabled log-to-database row comes first, then every other
        /// action in the order GetAllActions returns them. After those come the e-mail action with
        /// a nested table of all receivers, then the digital-output action with a nested table of
        /// all outputs. For actions A, E-mail, Output this gives rows A, E-mail with its receivers,
        /// Output with its outputs.
        /// </summary>
        private void RenderActionDetails()
        {
            // The placeholders are {0} for the element id, {1} for the posted value and {2} for
            // the label; the id is the input name plus the value, for example chkOnActions_5 for
            // action 5.
            String logToDbFormat = "<tr><td><span><input name=\"chkOnLogToDb\" id=\"{0}\" type=\"checkbox\" value=\"{1}\" disabled=\"disabled\" /></span></td><td><label>{2}</label></td></tr>";
            String actionsFormat = "<tr><td><input name=\"chkOnActions\" id=\"{0}\" type=\"checkbox\" value=\"{1}\" /></td><td><label>{2}</label></td></tr>";
            String receiversFormat = "<tr><td><input name=\"chkOnReceivers\" id=\"{0}\" type=\"checkbox\" value=\"{1}\" /></td><td><label>{2}</label></td></tr>";
            String digitalOutputsFormat = "<tr><td><input name=\"chkOnDigitalOutputs\" id=\"{0}\" type=\"checkbox\" value=\"{1}\" /></td><td><label>{2}</label></td></tr>";

            bool hasSendEMailNotificationActionOption = false;
            bool hasWriteDigitalOutputActionOption = false;

            IAlarmClassAction sendEMailNotificationeAction = null;
            IAlarmClassAction WriteDigitalOutputeAction = null;

            IAlarmClassesManager manager = AlarmClassesManager.Instance;
            IRecipientsManager recipientsManager = RecipientsManager.Instance;

            StringBuilder sbChkTable = new StringBuilder();
            // The log-to-database box always has id chkOnLogToDb_1 and value 1, and browsers do
            // not post it because it is disabled.
            sbChkTable.Append(@"<TABLE class=""optsgroup""><TBODY>");

            /* --- WRITE TO OPERATORS LOG ACTION --- */
            sbChkTable.AppendFormat(logToDbFormat, "chkOnLogToDb_" + 1, 1, DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1203));
            
            /* --- EMAIL AND DIGITAL OUTPUT --- */
            IList<IAlarmClassAction> allAlarmClassActions = manager.GetAllActions(base.SessionHelper.LanguageID.Value);
            foreach (IAlarmClassAction alarmClassAction in allAlarmClassActions)
            {
                // E-mail and digital-output actions are held back so they render after the others
                // with their sub-lists; if more than one action had the same enumerated value, the
                // last one seen is kept.
                if (alarmClassAction.EnumeratedValue == EnumeratedActionType.SendEMailNotification)
                {
                    hasSendEMailNotificationActionOption = true;
                    sendEMailNotificationeAction = alarmClassAction;
                } else
                    if (alarmClassAction.EnumeratedValue == EnumeratedActionType.WriteDigitalOutput)
                    {
                        hasWriteDigitalOutputActionOption = true;
                        WriteDigitalOutputeAction = alarmClassAction;
                    } else
                        {
                            // Descriptions and names are HTML-encoded before going into the HTML.
                            sbChkTable.AppendFormat(actionsFormat, "chkOnActions_" + alarmClassAction.ID, alarmClassAction.ID, HttpUtility.HtmlEncode(alarmClassAction.Description));
                        }
            }

            /* --- EMAIL IS OPTIONAL --- */
            if (hasSendEMailNotificationActionOption)
            {
                // The e-mail row and its receivers appear only when GetAllActions returned an
                // e-mail action, and the receivers go into a nested table right after that row.
                sbChkTable.AppendFormat(actionsFormat, "chkOnActions_" + sendEMailNotificationeAction.ID, sendEMailNotificationeAction.ID, HttpUtility.HtmlEncode(sendEMailNotificationeAction.Description));

                IList<IReceiver> allReceivers = recipientsManager.GetAllReceivers(base.SessionHelper.LanguageID.Value);

                sbChkTable.Append("<TD></TD><TD>");
                sbChkTable.Append(@"<TABLE class=""optsgroup""><TBODY>");
                foreach (IReceiver receiver in allReceivers)
                {
                    sbChkTable.AppendFormat(receiversFormat, "chkOnReceivers_" + receiver.ID, receiver.ID, HttpUtility.HtmlEncode(receiver.Name));
                }

                sbChkTable.Append(@"</TBODY></TABLE>");
                sbChkTable.Append("</TD>");

            }

            /* --- DIGITAL OUTPUT IS OPTIONAL --- */
            if (hasWriteDigitalOutputActionOption)
            {
                // The digital-output row and the list of all outputs appear only when
                // GetAllActions returned such an action.
                sbChkTable.AppendFormat(actionsFormat, "chkOnActions_" + WriteDigitalOutputeAction.ID, WriteDigitalOutputeAction.ID, HttpUtility.HtmlEncode(WriteDigitalOutputeAction.Description));

                IList<IAlarmClassDigitalOutput> allDigitalOutputs = manager.GetAllDigitalOutputs();              

                sbChkTable.Append("<TD></TD><TD>");
                sbChkTable.Append(@"<TABLE class=""optsgroup""><TBODY>");
                foreach (IAlarmClassDigitalOutput digitalOutput in allDigitalOutputs)
                {
                    sbChkTable.AppendFormat(digitalOutputsFormat, "chkOnDigitalOutputs_" + digitalOutput.ID, digitalOutput.ID, HttpUtility.HtmlEncode(digitalOutput.Description));
                }

                sbChkTable.Append(@"</TBODY></TABLE>");
                sbChkTable.Append("</TD>");

            }

            sbChkTable.Append(@"</TBODY></TABLE>");            
            this.alarmActionCheckListContent.Text = sbChkTable.ToString();
        }
      
        /// <summary>
        /// Set the Labels of labels in the page
        /// </summary>
        protected override void SetLabels()
        {
            AlarmClassesListTitle.InnerText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1066);         
            
            // The details title and the performed-action label share dictionary entry (2, 40).
            AlarmActionDetailsTitle.InnerText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 2, 40);
            AlarmActionPerformedLabel.InnerText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 2, 40);

            colAlarmClassName.HeaderText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 196);
            
            gGridAlarmClasses.EmptyDataMessage = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 192);
        }      

        /// <summary>
        /// Set the Images of the buttons of images in the page
        /// </summary>
        protected override void SetImages()
        {                                   
        }

        /// <summary>
        /// Set the Title of the page
        /// </summary>
        protected override void SetTitle()
        {
            // Adds three title levels in order, the last being the same entry (2, 40) used for the
            // details title.
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1039));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 57));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 2, 40));
        }     
        
        
        #region USERCONTROL SERIALIZATION
        /// <summary>
        /// Creates a new Instance of SerializableAlarmClass with data of IAlarmClass
        /// </summary>
        private static Object AlarmClassActionsToSerialize(Object o)
        {

            // The grid passes each item as object, so the cast fails for any type other than
            // IAlarmClass. Every action, receiver and output the class holds is marked IsSelected;
            // for class 5 with actions 2 and 4, the result has wdeRecordId 5 and chkOnActions
            // entries (2, true) and (4, true).
            IAlarmClass alarmClass = (IAlarmClass)o;
            SerializableAlarmClassForActions newAlarmClass = new SerializableAlarmClassForActions();

            newAlarmClass.wdeRecordId = alarmClass.ID;

            if (alarmClass.Actions.Count > 0) 
            {
                foreach (IAlarmClassAction alarmClassAction in alarmClass.Actions)
                {
                    SerializableChkOnAction serializableAction = new SerializableChkOnAction();
                    serializableAction.ActionID = alarmClassAction.ID;
                    serializableAction.IsSelected = true;

                    newAlarmClass.chkOnActions.Add(serializableAction);
                }
            }

            if (alarmClass.Receivers.Count > 0)
            {
                foreach (IReceiver receiver in alarmClass.Receivers)
                {
                    SerializableChkOnReceiver serializableReceiver = new SerializableChkOnReceiver();
                    serializableReceiver.ReceiverID = receiver.ID;
                    serializableReceiver.IsSelected = true;

                    newAlarmClass.chkOnReceivers.Add(serializableReceiver);
                }
            }
            
            if (alarmClass.DigitalOutputs.Count > 0)
            {
                foreach (IAlarmClassDigitalOutput digitalOutput in alarmClass.DigitalOutputs)
                {
                    SerializableChkOnDigitalOutput serializableDigitalOutput = new SerializableChkOnDigitalOutput();
                    serializableDigitalOutput.DigitalOutputID = digitalOutput.ID;
                    serializableDigitalOutput.IsSelected = true;

                    newAlarmClass.chkOnDigitalOutputs.Add(serializableDigitalOutput);
                }
            }

            return newAlarmClass;
        }
        #endregion
    }
}
