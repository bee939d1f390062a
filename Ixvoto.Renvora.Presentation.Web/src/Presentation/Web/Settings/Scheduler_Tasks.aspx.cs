/*
 * Serves a settings page for the tasks of the WAW scheduler manager: each request lists the
 * manager's tasks in a grid, and a postback saves a task's name, description and enabled flag or
 * deletes the task identified by the posted wdeRecordId. Page_Load selects the manager type, then
 * passes a postback to ActionProcess, or, while the scheduler is running, straight to the error
 * echo. SerializePostedData and TaskToSerialize build the same SerializableTask shape, the first
 * from the posted form and the second from a stored task. In both, each line break in the name and
 * description is replaced by a space. A new task gets monthly periodicity and computed print times
 * before its first save.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Ixvoto.BusinessObjects.Authentication;
using Ixvoto.Dictionary;
using System.Collections.Generic;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Presentation.Web.UC;
using Ixvoto.BusinessObjects;
using System.Web.Script.Serialization;
using Ixvoto.Business;
using Ixvoto.Renvora.Scheduler;
using Ixvoto.Enums;
using Ixvoto.Business.Interfaces;
using Ixvoto.Common;
using Ixvoto.Renvora.Presentation.Web.UC;




/// <summary>
/// Manages the interface controls for the tasks scheduler system
/// </summary>

namespace Ixvoto.Presentation.Web.Settings
{
    public partial class Scheduler_Tasks : Common.WebPage
    {
        /// <summary>
        /// Updates the text and values depending on the current culture value
        /// </summary>
        protected override void SetLabels()
        {
            TasksListTitle.InnerText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryModule.Generic, 785);
            colTaskName.HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryModule.Generic, 196);
            colTaskDescription.HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryModule.Generic, 480);

            TaskDetailsTitle.InnerText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryModule.Generic, 556);
            decEnabled.Label = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryModule.Generic, 102);
            lblName.Label = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryModule.Generic, 196) + "*";
            lblDescription.Label = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryModule.Generic, 480);

            gGridTasks.EmptyDataMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryModule.Generic, 1158);
        }

        /// <summary>
        /// Updates the images depending on the current culture value
        /// </summary>
        protected override void SetImages() { }

        /// <summary>
        /// Updates the title
        /// </summary>
        protected override void SetTitle()
        {
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryModule.Generic, 1039));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryModule.Generic, 508));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryModule.Generic, 1195));
        }

        /// <summary>
        /// User name for the logging
        /// </summary>
        private string _userNameForLogging = string.Empty;

        /// <summary>
        /// Group name for the logging
        /// </summary>
        private string _groupNameForLogging = string.Empty;

        /// <summary>
        /// Replaces each Environment.NewLine in names and descriptions, so a multi-line value is
        /// kept on one line; on Windows "a\r\nb" becomes "a b", while a lone "\n" is left as it is.
        /// </summary>
        private static string _correctString = " "; 

        /// <summary>
        /// Loads controls content and configures them
        /// </summary>
        /// <param name="sender">Sender control</param>
        /// <param name="e">Event arguments</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The session entry is cast directly; a missing entry leaves both logging names as
            // empty strings.
            IUser u = (IUser)this.Session["WebUser"];
            if (u != null)
            {
                _userNameForLogging = u.Name;
                _groupNameForLogging = u.UserGroupName;
            }

            //
            //FOR WAW TASKS AND REPORTS CONFIGURATON
            //
            Ixvoto.Business.SchedulerManager.Type = Ixvoto.Enums.ManagerType.WAW;
            // Type is set to WAW before Instance is read, here and again in ActionProcess, so both
            // reads follow the same type selection.
            ISchedulerManager mgr = Ixvoto.Business.SchedulerManager.Instance;

            // Maps each SerializableTask field to the id of its form element; the string is
            // HTML-encoded before it is handed to the connector.
            gcsConnector.RecordStruct = (System.Web.HttpContext.Current.Server.HtmlEncode("{ recid:\"wdeRecordId\", isactive:\"decEnabled\", name:\"decName\", description:\"decDescription\" }"));

            if (IsPostBack)
            {
                // While the scheduler runs, neither save nor delete is attempted: entry 1196 is
                // shown and the posted values are echoed back marked error_on_save.
                if (mgr.IsSchedulerRunning())
                {
                    genMessage.Text = Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode,
                        DictionaryModule.Generic, 1196/*The collection task is in process and cannot be saved the changes. Next time the task is executed automatically the modifications will be applied.*/);
                    gcsConnector.UserAction = "saving";
                    ReadPostedData();
                    gcsConnector.UserActionResult = SerializePostedData("error_on_save");
                }
                else
                {
                    ActionProcess();
                }

            }

            // TaskToSerialize is handed to the grid as its object transformator, giving each task
            // the record shape described by RecordStruct.
            GenericGrid.GetObjectToSerialize gmethod = new GenericGrid.GetObjectToSerialize(TaskToSerialize);
            gGridTasks.objectTransformator = gmethod;
            IList<object> objects = new List<object>();

            // Every task the manager returns is listed, without filtering, after any save or
            // delete in this request.
            foreach (ISchedulerTask task in mgr.GetScheduledTasks())
            {
                objects.Add(task);
            }
            gGridTasks.ObjectList = objects;
            SetLabels();
            // Set after the postback handling has read the posted value, this leaves the enabled
            // checkbox ticked on each render.
            decEnabled.Selected = true;


        }

        /// <summary>
        /// Linked to the grid elements that need the object (hidden field) 
        /// </summary>
        /// <param name="o">Object from grid GenericGrid.GetObjectToSerialize delegate</param>
        /// <returns>Object to be serialized</returns>
        private static object TaskToSerialize(object o)
        {
            // Copies the id, name, description and enabled flag of a stored task. Name and
            // Description must be non-null, because Replace is called on both.
            ISchedulerTask task = (ISchedulerTask)o;
            SerializableTask st = new SerializableTask();
            st.wdeRecordId = task.ID;
            st.decName = task.Name.Replace(Environment.NewLine, _correctString);
            st.decDescription = task.Description.Replace(Environment.NewLine, _correctString);
            st.decEnabled = task.Enabled;

            return st;
        }

        /// <summary>
        /// This method decides what action is performed depending on the action posted such as Save
        /// </summary>
        private void ActionProcess()
        {
            // success starts false and becomes true only when a non-blank name is posted; a failed
            // save resets it, and it then decides whether the form is echoed back.
            bool success = false;
            string message = string.Empty;

            Ixvoto.Business.SchedulerManager.Type = Ixvoto.Enums.ManagerType.WAW;
            ISchedulerManager mgr = Ixvoto.Business.SchedulerManager.Instance;


            string wdeUserAction = Request.Form.Get("wdeUserAction");
            int wdeRecordId = int.Parse(Request.Form.Get("wdeRecordId").ToString());                //If wdeRecordId == -1 it means  add new task


            switch (Ixvoto.Common.StringHelper.ToLowerInvariant(wdeUserAction.ToString()).Trim())
            {
                case "saving":
                    {

                        ReadPostedData();//Fetch data from post

                        SchedulerTask task;

                        // A record id of zero or below creates a task with monthly periodicity,
                        // week/month reporting off, day 1, weekday 1 and print time 0:0.
                        // NextPrintTime is computed from now with those values, and LastPrintTime
                        // from one month ago up to the time parsed from NextPrintTime. Refresh
                        // then runs before the fields are edited.
                        if (wdeRecordId <= 0)
                        {
                            SchedulerTask newSchedulerTask = (SchedulerTask)mgr.CreateNewSchedulerTask();
                            newSchedulerTask.Periodicity.Class = SchedulerPeriodicityClass.Monthly;
                            newSchedulerTask.ReportWeekMonth = false;
                            newSchedulerTask.ReportNWorDay = 1;
                            newSchedulerTask.ReportWeekDay = 1;
                            //
                            //Update fields to OZW Print Time
                            //
                            newSchedulerTask.NextPrintTime0 = "0:0";

                            newSchedulerTask.NextPrintTime = Scheduler_Periodicity.Calcola_NextTime_Month(
                                                            newSchedulerTask, DateTime.Now, newSchedulerTask.ReportNWorDay, newSchedulerTask.ReportWeekDay, 0, 0, false);

                            DateTime nPrevDate = DateTime.Now.AddMonths(-1);
                            DateTime currentDay = Scheduler_Periodicity.getTimeValue(newSchedulerTask.NextPrintTime);

                            newSchedulerTask.LastPrintTime = Scheduler_Periodicity.CalcolaNextTimeFromDB(newSchedulerTask, nPrevDate, currentDay);
                            newSchedulerTask.Refresh();
                            task = newSchedulerTask;
                        }
                        else
                        {
                            task = (SchedulerTask)mgr.GetScheduledTask(wdeRecordId);
                        }

                        // A blank name fails with entry 1146 and leaves the task's fields
                        // unchanged. SelectedKeys[0] must exist for both controls.
                        if (decName.SelectedKeys[0].ToString() != null && decName.SelectedKeys[0].ToString().Trim().Length > 0)
                        {
                            success = true;
                            task.Name = decName.SelectedKeys[0].ToString().Replace(Environment.NewLine, _correctString);
                            task.Description = decDescription.SelectedKeys[0].ToString().Replace(Environment.NewLine, _correctString);

                            // The box counts as ticked when its selected keys contain
                            // "decEnabled".
                            if (decEnabled.SelectedKeys.Contains("decEnabled")) //if autoprint is enabled.
                                task.Enabled = true;
                            else                                            //if autoprint is disabled.
                                task.Enabled = false;
                        }
                        else
                        {
                            success = false;
                            message = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryModule.Generic,
                                            1146);
                        }

                        // Example: a new task with a blank name sends -1, and an existing task
                        // with id 5 sends 5 whatever the outcome.
                        if (wdeRecordId <= 0 && success == false)
                        {
                            gcsConnector.RecordId = "-1";
                        }
                        else
                        {
                            gcsConnector.RecordId = task.ID.ToString();
                        }

                        if (success)
                        {
                            try
                            {
                                // The save is logged only when SaveTask returns without throwing.
                                mgr.SaveTask(task);
                                Ixvoto.Business.ActivityLoggingManager.Instance.SaveData(_userNameForLogging, _groupNameForLogging,
                                    ActivityFunctionalityEnumeratedAction.TasksScheined_Saved, task.Name);
                            }
                            catch (BusinessLayerException businessException)
                            {
                                // Localized text is used only when both dictionary ids have
                                // values; otherwise the exception message is shown.
                                success = false;
                                if (businessException.DictionaryLabelId.HasValue &&
                                    businessException.DictionaryModuleId.HasValue)
                                {
                                    message = DictionaryFacade.GetDictionaryItem(
                                        SessionHelper.CultureCode,
                                        (int)businessException.DictionaryModuleId,
                                        (int)businessException.DictionaryLabelId);
                                }
                                else
                                {
                                    message = businessException.Message;
                                }
                            }
                            catch (Exception exception)
                            {
                                success = false;
                                message = exception.Message;
                            }
                        }

                        // On failure the message is shown and the posted values are echoed back
                        // marked error_on_save, so the client can redisplay the form.
                        if (success == false)
                        {
                            genMessage.Text = message;
                            gcsConnector.UserAction = "saving";
                            gcsConnector.UserActionResult = SerializePostedData("error_on_save");
                        }

                        // The record id is set again after saving, so after adding a task the
                        // client receives the new task id, or -1 when the task was not saved.
                        gcsConnector.RecordId = (wdeRecordId <= 0 && success == false) ? "-1" : task.ID.ToString();
                        break;
                    }

                case "deleting":
                    {
                        try
                        {
                            // The name is kept before deletion for the log entry. Any exception
                            // shows its message and returns the deleting action and record id to
                            // the client.
                            SchedulerTask task = (SchedulerTask)mgr.GetScheduledTask(wdeRecordId);
                            string previousInfo = task.Name;
                            mgr.DeleteTask(task);
                            Ixvoto.Business.ActivityLoggingManager.Instance.SaveData(_userNameForLogging, _groupNameForLogging,
                                ActivityFunctionalityEnumeratedAction.TasksScheined_Saved, previousInfo);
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


        /// <summary>
        /// Switches the three detail controls to their posted values and reloads the detail grid's
        /// rendering structure; both error paths call it before any SelectedKeys read.
        /// </summary>
        private void ReadPostedData()
        {
            decName.ReadFromPost = true;
            decDescription.ReadFromPost = true;
            decEnabled.ReadFromPost = true;

            gGridTaskDetails.LoadRenderingStructure();
        }

        /// <summary>
        /// BuildsJSON formatted, pure string message sent back to browser thought Generic Client Server Connector
        /// </summary>
        /// <param name="message">Message to deliver, for example "Error" or "Sucess"</param>
        /// <returns>A JSON pure string response message to deliver to browser</returns>
        private string SerializePostedData(string message)
        {
            SerializableTask serializableBlock = new SerializableTask();

            int maxIndex = 0;
            bool intParsed = false;

            // A non-numeric id becomes -1, the new-task marker; the field must still be posted,
            // since ToString is called on it.
            intParsed = int.TryParse(Request.Form.Get("wdeRecordId").ToString(), out maxIndex);

            if (!intParsed)
            {
                maxIndex = -1; //pure invented value
            }

            // Name and description are flattened the same way as stored values, and enabled
            // reflects the posted checkbox, so the client gets back the submitted values in stored
            // form.
            string name = decName.SelectedKeys[0].ToString().Replace(Environment.NewLine, _correctString);
            string description = decDescription.SelectedKeys[0].ToString().Replace(Environment.NewLine, _correctString);
            bool enabled = decEnabled.SelectedKeys.Contains("decEnabled");

            serializableBlock.wdeRecordId = maxIndex;
            serializableBlock.decName = name;
            serializableBlock.decDescription = description;
            serializableBlock.decEnabled = enabled;

            // The record and the result string are wrapped in a MessageRenderer and returned as
            // JSON for gcsConnector.UserActionResult.
            JavaScriptSerializer jss = new JavaScriptSerializer();
            MessageRenderer mr = new MessageRenderer();

            mr.result = message;
            mr.submitted_data = serializableBlock;

            return (jss.Serialize(mr));
        }
    }
}
