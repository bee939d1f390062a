/*
 * Drives the settings page where each scheduled task is given what it does when it runs: print,
 * export to an XLS or TXT file, or run a global or extended command. Every request first fills the
 * six combo items with localized labels, then writes three HTML fragments into literals, and
 * finally fills the task grid, where TaskToSerialize turns each task into the same field shape the
 * form posts. On postback a running scheduler blocks any change; otherwise ActionProcess maps the
 * posted choices onto the task and saves it. On a refused or failed save, SerializePostedData
 * returns the posted values as JSON with an "error_on_save" tag through gcsConnector.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Text;

using Ixvoto.Business;
using Ixvoto.BusinessObjects;
using Ixvoto.BusinessObjects.Authentication;
using Ixvoto.Business.Interfaces;
using Ixvoto.Enums;
using Ixvoto.Dictionary;
using Ixvoto.Common;
using Ixvoto.Renvora.Scheduler;
using Ixvoto.Trace;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Presentation.Web.UC;

namespace Ixvoto.Presentation.Web.Settings
{
   /// <summary>
   /// The combo values in the _cItem fields are the only link between the rendered selects, the
   /// posted form, ActionProcess and TaskToSerialize, so a value changed in prepareComboItems
   /// changes all four consistently.
   /// </summary>
   public class Scheduler_Actions : WebPage
   {
      #region variables

      /// <summary>
      /// Filled in Page_Load from the session "WebUser" and stays empty when there is none; both
      /// names are passed to activity logging after a successful save.
      /// </summary>
      string _userNameForLogging = string.Empty;
      string _groupNameForLogging = string.Empty;

      /// <summary>
      /// Pairs the numeric value an option posts with its localized label.
      /// </summary>
      struct ComboItemParams
      {
         public short   Value;
         public string  Name;
      }
      /// <summary>
      /// Select (-1) is the placeholder shared by every select and means "nothing chosen"; it is
      /// tested against action, format, global and extended alike.
      /// </summary>
      private ComboItemParams _cItemSelect;
      private ComboItemParams _cItemPrint;
      private ComboItemParams _cItemExport;
      private ComboItemParams _cItemCommand;
      /// <summary>
      /// XLS (0) and TXT (1) reuse the numbers of Print and Export; they are told apart only by
      /// which select posted them, "format" rather than "action".
      /// </summary>
      private ComboItemParams _cItemExportXLS;
      private ComboItemParams _cItemExportTXT;
      #endregion

      #region controls
      protected ToolBar ToolBar1;
      protected GeneralMessage genMessage;

      protected System.Web.UI.HtmlControls.HtmlGenericControl TasksListTitle;
      protected GenericGrid gGridTasks;
      protected GenericText colTaskName;
      protected GenericText colTaskDescription;
      /// <summary>
      /// Carries data to the client side: RecordId, RecordStruct, and after a refused or failed
      /// save, UserAction and the serialized UserActionResult.
      /// </summary>
      protected GenericClientServerConnector gcsConnector;

      protected System.Web.UI.HtmlControls.HtmlGenericControl TaskDetailsTitle;
      protected System.Web.UI.WebControls.Literal litActionTypes;
      protected System.Web.UI.WebControls.Literal litExportToFile;
      protected System.Web.UI.WebControls.Literal litCommands;
      protected Ixvoto.Renvora.Presentation.Web.UC.SubtabMenuScheduler SubtabMenuScheduler1;
      protected PageTitle PageTitle1;
      #endregion

      #region private

      /// <summary>
      /// Writes the "action" select with the placeholder preselected followed by Print, Export and
      /// Command; prepareComboItems must run first or every option would carry a zero value and a
      /// null label.
      /// </summary>
      private void renderActionTypes()
      {
         string currentCulture = SessionHelper.CultureCode;
         StringBuilder builder = new StringBuilder();
         builder.Append("<tr class=\"combomenu\">");
         builder.AppendFormat("<th><label>{0}</label></th><td>", DictionaryFacade.GetDictionaryItem(currentCulture, DictionarySectionID.Shared, 900));
         builder.AppendFormat("<select name=\"{0}\" id=\"{0}\">", "action");
         builder.AppendFormat("<option selected=\"selected\" value=\"{0}\">{1}</option>", _cItemSelect.Value, _cItemSelect.Name);
         builder.AppendFormat("<option value=\"{0}\">{1}</option>", _cItemPrint.Value, _cItemPrint.Name);
         builder.AppendFormat("<option value=\"{0}\">{1}</option>", _cItemExport.Value, _cItemExport.Name);
         builder.AppendFormat("<option value=\"{0}\">{1}</option>", _cItemCommand.Value, _cItemCommand.Name);
         builder.Append("</select></td></tr>");
         this.litActionTypes.Text = builder.ToString();
      }
      /// <summary>
      /// Writes row "opt1": the "format" select (placeholder, XLS, TXT) and a free-text "filename"
      /// input, the two values the Export branch of ActionProcess needs.
      /// </summary>
      private void renderExportToFile()
      {
         string currentCulture = SessionHelper.CultureCode;
         StringBuilder builder = new StringBuilder();
         builder.Append("<tr id=\"opt1\"><td></td><td>");
            builder.Append("<table class=\"optsgroup\">");
               builder.Append("<tbody><tr><th><label>");
                  builder.Append(DictionaryFacade.GetDictionaryItem(currentCulture, DictionarySectionID.Shared, 1198));
                  builder.Append("</label></th><td>");
                     builder.Append("<select name=\"format\" id=\"format\" >");
                     builder.AppendFormat("<option value=\"{0}\" selected=\"selected\">{1}</option>", _cItemSelect.Value, _cItemSelect.Name);
                     builder.AppendFormat("<option value=\"{0}\">{1}</option>", _cItemExportXLS.Value, _cItemExportXLS.Name);
                     builder.AppendFormat("<option value=\"{0}\">{1}</option>", _cItemExportTXT.Value, _cItemExportTXT.Name);
                     builder.Append("</select></td></tr>");
                  builder.Append("<tr><th><label>");
                     builder.Append(DictionaryFacade.GetDictionaryItem(currentCulture, DictionarySectionID.Shared, 384));
         builder.Append("</label></th>");
                  builder.Append("<td><input type=\"text\" name=\"filename\" id=\"filename\" /></td>");
         builder.Append("</tr></tbody></table></td></tr>");
         this.litExportToFile.Text = builder.ToString();
      }
      /// <summary>
      /// Writes row "opt2": two radios sharing the name "radioCommands", so at most one of
      /// "radio_global" or "radio_extended" is posted, each next to its own command select.
      /// </summary>
      private void renderCommands()
      {
         SchedulerManager.Type = ManagerType.Business;
         ISchedulerManager schedulerManager = SchedulerManager.Instance;
         string currentCulture = SessionHelper.CultureCode;
         StringBuilder builder = new StringBuilder();
         // Template for command options, none of which is preselected; the placeholder is added
         // separately with selected set.
         string option = "<option value=\"{0}\" >{1}</option>";

         builder.Append("<tr id=\"opt2\"><td></td><td>");
            builder.Append("<table class=\"optsgroup\">");
               builder.Append("<tbody>");

                  builder.Append("<tr>");
                     builder.Append("<th><input name=\"radioCommands\" id=\"radioGlobal\" type=\"radio\" value=\"radio_global\" />");
                        builder.Append(DictionaryFacade.GetDictionaryItem(currentCulture, DictionarySectionID.Shared, 306));
            builder.Append("</th>");
                     builder.Append("<td>");
                        builder.Append("<select name=\"global\" id=\"global\">");
                        builder.AppendFormat("<option value=\"{0}\" selected=\"selected\">{1}</option>", _cItemSelect.Value, _cItemSelect.Name);

                        List<ISchedulerCommand> SchedulerNetworkcommands = schedulerManager.GetAllSchedulerNetworkCommands();

                        for (int i = 0; i < SchedulerNetworkcommands.Count; i++)
                        {
                           // The cast is needed because InternalValue lives on SchedulerCommand;
                           // it becomes the option value that ActionProcess later matches against
                           // the posted "global" value.
                           SchedulerCommand command = (SchedulerCommand)SchedulerNetworkcommands[i];
                           string networkOptionValue = DictionaryFacade.GetDictionaryItem(currentCulture, DictionarySectionID.Shared, (int)command.DescriptionLocaleID);
                           builder.AppendFormat(option, command.InternalValue, networkOptionValue);
                        }

                        builder.Append("</select>");


                     builder.Append("</td></tr>");
                  builder.Append("<tr>");
                     builder.Append("<th><input name=\"radioCommands\" id=\"radioExtended\" type=\"radio\" value=\"radio_extended\"/>");
                        builder.Append(DictionaryFacade.GetDictionaryItem(currentCulture, DictionarySectionID.Shared, 919));
            builder.Append("</th>");
                     builder.Append("<td>");

                        builder.Append("<select name=\"extended\" id=\"extended\" >");
                        builder.AppendFormat("<option value=\"{0}\" selected=\"selected\">{1}</option>", _cItemSelect.Value, _cItemSelect.Name);

                        List<ISchedulerCommand> SchedulerExtendedCommands = schedulerManager.GetAllSchedulerExtendedCommands();
                        string optionvalue = string.Empty;
                        for (int i = 0; i < SchedulerExtendedCommands.Count; i++)
                        {
                           SchedulerCommand command = (SchedulerCommand)SchedulerExtendedCommands[i];

                           // Extended commands that share one description ID are told apart by
                           // their index: index 0 shows only the label, while index 3 shows the
                           // label followed by " 3".
                           if (command.DescriptionIndex == 0)
                           {
                              optionvalue = DictionaryFacade.GetDictionaryItem(currentCulture, DictionarySectionID.Shared, (int)command.DescriptionLocaleID);
                           }
                           else
                           {
                              optionvalue = DictionaryFacade.GetDictionaryItem(currentCulture, DictionarySectionID.Shared, (int)command.DescriptionLocaleID)
                                 + " " + command.DescriptionIndex.ToString();
                           }
                           builder.AppendFormat(option, command.InternalValue, optionvalue);
                        }
                        builder.Append("</select>");
                     builder.Append("</td></tr>");
               builder.Append("</tbody></table></td></tr>");
         this.litCommands.Text = builder.ToString();
      }

      /// <summary>
      /// Values: Select -1, Print 0, Export 1, Command 2, XLS 0, TXT 1; labels are looked up for
      /// the session culture by numeric dictionary ID. Struct fields start at zero, so this must
      /// run before the render methods, ActionProcess and TaskToSerialize, which all compare
      /// against these values.
      /// </summary>
      private void prepareComboItems()
      {
         string currentCulture = SessionHelper.CultureCode;
         _cItemSelect.Value = -1;
         _cItemSelect.Name = DictionaryFacade.GetDictionaryItem(currentCulture, DictionarySectionID.Shared, 1061);
         _cItemPrint.Value = 0;
         _cItemPrint.Name = DictionaryFacade.GetDictionaryItem(currentCulture, DictionarySectionID.Shared, 901);
         _cItemExport.Value = 1;
         _cItemExport.Name = DictionaryFacade.GetDictionaryItem(currentCulture, DictionarySectionID.Shared, 949);
         _cItemCommand.Value = 2;
         _cItemCommand.Name = DictionaryFacade.GetDictionaryItem(currentCulture, DictionarySectionID.Shared, 1197);
         _cItemExportXLS.Value = 0;
         _cItemExportXLS.Name = DictionaryFacade.GetDictionaryItem(currentCulture, DictionarySectionID.Shared, 902);
         _cItemExportTXT.Value = 1;
         _cItemExportTXT.Name = DictionaryFacade.GetDictionaryItem(currentCulture, DictionarySectionID.Shared, 903);
      }
      #region Serialization
      /// <summary>
      /// method to serialize the data of the form 
      /// </summary>
      /// <param name="message">the message send</param>
      /// <returns>the serialized data</returns>
      private string SerializePostedData(string message)
      {
         // Rebuilds the posted form into a SerializableTaskActions so it can be returned next to
         // the message.
         SerializableTaskActions taskActionsSerializable = new SerializableTaskActions();
         int recordId = -1;
         // A record id that is not a number becomes -1 instead of failing.
         if (!Int32.TryParse(this.Request.Form.Get("wdeRecordId").ToString(), out recordId) )
         {
            recordId = -1;
         }

         taskActionsSerializable.wdeRecordId = recordId;

         short action = Convert.ToInt16(this.Request.Form.Get("Action"));
         short format = Convert.ToInt16(this.Request.Form.Get("format"));
         string filename = this.Request.Form.Get("filename");
         string radioCommands = this.Request.Form.Get("radioCommands");
         short global = Convert.ToInt16(this.Request.Form.Get("global"));
         short extended = Convert.ToInt16(this.Request.Form.Get("extended"));
         
         taskActionsSerializable.action = action;
         taskActionsSerializable.extended = extended;
         taskActionsSerializable.filename = filename;
         taskActionsSerializable.format = format;
         taskActionsSerializable.global = global;
         // The single posted radio value turns into two flags: "radio_global" gives true/false,
         // "radio_extended" gives false/true, and no choice gives false/false.
         taskActionsSerializable.radioGlobal = (radioCommands == "radio_global");
         taskActionsSerializable.radioExtended = (radioCommands == "radio_extended");


         // JavaScriptSerializer writes public fields by name, so the client gets an object with
         // "result" and "submitted_data", whose keys match the field names of
         // SerializableTaskActions.
         System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
         TaskActionsMessageRenderer taskActionsMessageRenderer = new TaskActionsMessageRenderer();
         taskActionsMessageRenderer.result = message;
         taskActionsMessageRenderer.submitted_data = taskActionsSerializable;
         return serializer.Serialize(taskActionsMessageRenderer);
      }

      #endregion

      #region Action processing
      /// <summary>
      /// Handles a postback only when wdeUserAction is "saving", compared after lower-casing and
      /// trimming; any other value does nothing. The task loaded by record id is changed in place,
      /// and canSave records whether the posted choices were complete enough to store.
      /// </summary>
      private void ActionProcess()
      {
         bool canSave = false;
         string result = string.Empty;

         SchedulerManager.Type = ManagerType.Business;
         ISchedulerManager schedulerManager = SchedulerManager.Instance;

         object wdeUserAction = this.Request.Form.Get("wdeUserAction");
         int recordId = int.Parse(this.Request.Form.Get("wdeRecordId").ToString());

         string stringAction = StringHelper.ToLowerInvariant(wdeUserAction.ToString()).Trim();

         // The saving case mutates schedulerTask before checking canSave, but the task is only
         // persisted through SaveTask, so an incomplete choice changes nothing stored.
         switch (stringAction)
         {
            case "saving":
               
               
               ISchedulerTask schedulerTask = schedulerManager.GetScheduledTask(recordId);
               
               short action = Convert.ToInt16(this.Request.Form.Get("Action"));
               short format = Convert.ToInt16(this.Request.Form.Get("format"));
               string filename = this.Request.Form.Get("filename");
               string radioCommands = this.Request.Form.Get("radioCommands");
               short global = Convert.ToInt16(this.Request.Form.Get("global"));
               short extended = Convert.ToInt16(this.Request.Form.Get("extended"));
               
               // Each branch below picks the first action type whose Class matches; if none
               // matches, the task keeps its previous ActionType.
               List<ISchedulerActionType> actionTypes = schedulerManager.GetAllSchedulerActionTypes();

               // Separate ifs rather than else-if, but the four action values differ, so at most
               // one branch runs; an unknown value leaves canSave false.
               if (action == _cItemSelect.Value) // "Select";
               {
                  canSave = false;
               }
               if (action == _cItemPrint.Value) // "Print";
               {
                  canSave = true;
                  foreach (ISchedulerActionType schedulerActionType in actionTypes) 
                  {
                     ISchedulerActionType currentschedulerActionType = (ISchedulerActionType) schedulerActionType;
                     if (currentschedulerActionType.Class == SchedulerActionTypeClass.Print)
                     {
                        schedulerTask.ActionType = currentschedulerActionType;
                        break;
                     }
                  }
               }
               if (action ==_cItemExport.Value) // "Export";
               {
                  // Export needs both a non-blank filename and a real format, with the filename
                  // checked first: "report" with format -1 fails, while "report" with format 1
                  // selects Export_TXT and stores "report" as posted, untrimmed.
                  if (filename == null || filename.Trim().Length == 0)
                  {
                     canSave = false;
                  } 
                  else if (format == _cItemSelect.Value) // "Select";
                  {
                     canSave = false;
                  }
                  else if (format == _cItemExportXLS.Value)
                  {
                     canSave = true;
                     foreach (ISchedulerActionType schedulerActionType in actionTypes) 
                     {
                        ISchedulerActionType currentschedulerActionType = (ISchedulerActionType) schedulerActionType;
                        if (currentschedulerActionType.Class == SchedulerActionTypeClass.Export_XLS)
                        {
                           schedulerTask.ActionType = currentschedulerActionType;
                           break;
                        }
                     }
                     schedulerTask.ExportFileName = filename;
                  }
                  else if (format == _cItemExportTXT.Value)
                  {
                     canSave = true;
                     foreach (ISchedulerActionType schedulerActionType in actionTypes) 
                     {
                        ISchedulerActionType currentschedulerActionType = (ISchedulerActionType) schedulerActionType;
                        if (currentschedulerActionType.Class == SchedulerActionTypeClass.Export_TXT)
                        {
                           schedulerTask.ActionType = currentschedulerActionType;
                           break;
                        }
                     }
                     schedulerTask.ExportFileName = filename;
                  }
               }
               if (action == _cItemCommand.Value) //"command";
               {
                  // get all SchedulerCommand objects
                  List<ISchedulerCommand> SchedulerExtendedCommands = schedulerManager.GetAllSchedulerExtendedCommands();
                  List<ISchedulerCommand> SchedulerNetworkcommands = schedulerManager.GetAllSchedulerNetworkCommands();
                  // Command needs a chosen radio and a non-placeholder value in that radio's
                  // select; only the list belonging to the chosen radio is searched.
                  if (radioCommands == null || radioCommands.Trim().Length == 0) // no option selected
                  {
                     canSave = false;
                  }
                  else if (radioCommands == "radio_global")
                  {
                     if (global ==_cItemSelect.Value) // "Select";
                     {
                        canSave = false;
                     }
                     else
                     {
                        canSave = true;

                        foreach (ISchedulerActionType schedulerActionType in actionTypes)
                        {
                           ISchedulerActionType currentschedulerActionType = (ISchedulerActionType)schedulerActionType;
                           if (currentschedulerActionType.Class == SchedulerActionTypeClass.Command)
                           {
                              schedulerTask.ActionType = currentschedulerActionType;
                              break;
                           }
                        }
                        // search for the equivalent command with the selected value 
                        foreach (ISchedulerCommand schedulerCommand in SchedulerNetworkcommands) 
                        {
                           ISchedulerCommand currentSchedulerNetworkCommand = (ISchedulerCommand)schedulerCommand;
                           // The command is matched by InternalValue, the same value
                           // renderCommands wrote into the option; with no match the task keeps
                           // its previous Command.
                           if (((SchedulerCommand)currentSchedulerNetworkCommand).InternalValue == global)
                           {
                              schedulerTask.Command = currentSchedulerNetworkCommand;
                              break;
                           }
                        }
                     }
                  }
                  else if (radioCommands == "radio_extended")
                  {
                     if (extended == _cItemSelect.Value) // "Select";
                     {
                        canSave = false;
                     }
                     else
                     {
                        canSave = true;

                        foreach (ISchedulerActionType schedulerActionType in actionTypes)
                        {
                           ISchedulerActionType currentschedulerActionType = (ISchedulerActionType)schedulerActionType;
                           if (currentschedulerActionType.Class == SchedulerActionTypeClass.Command_Extended)
                           {
                              schedulerTask.ActionType = currentschedulerActionType;
                              break;
                           }
                        }

                        // search for the equivalent command with the selected value 
                        foreach (ISchedulerCommand schedulerCommand in SchedulerExtendedCommands)
                        {
                           ISchedulerCommand currentSchedulerExtendedCommand = (ISchedulerCommand)schedulerCommand;
                           if (((SchedulerCommand)currentSchedulerExtendedCommand).InternalValue == extended)
                           {
                              schedulerTask.Command = currentSchedulerExtendedCommand;
                              break;
                           }
                        }
                     }
                  }
               }
               
               // Set from the loaded task whether or not the save goes ahead.
               gcsConnector.RecordId = schedulerTask.ID.ToString();

               // Preset to a generic localized message that is shown when the choices were
               // incomplete; an exception from SaveTask or from the logging call replaces it with
               // the exception text and turns the outcome into a failure.
               result = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionarySectionID.Shared, 1146);
               if (canSave)
               {
                  try
                  {
                     schedulerManager.SaveTask(schedulerTask);
                     ActivityLoggingManager.Instance.SaveData(_userNameForLogging, _groupNameForLogging, ActivityFunctionalityEnumeratedAction.Scheduler_Actions, schedulerTask.Name);
                  }
                  catch (System.Exception ex)
                  {
                     canSave = false;
                     result = ex.Message;
                  }
               }
               // Only failures signal the client; after a successful save, the connector carries
               // only the RecordId.
               if (canSave == false) // can't save
               {
                  this.genMessage.Text = result;

                  gcsConnector.UserAction = "saving";
                  gcsConnector.UserActionResult = this.SerializePostedData("error_on_save");
               }
               break;
            default:
               break;
         }
      }
      #endregion
      #endregion


      #region public
      #region event handlers
      /// <summary>
      /// Order matters: the combo values are prepared before rendering and before ActionProcess
      /// reads them, and the grid is filled after the postback is handled, so a task saved in this
      /// request shows its new values.
      /// </summary>
      protected void Page_Load(object sender, EventArgs e)
      {
         IUser user = (IUser)Session["WebUser"];
         if (user != null)
         {
            _userNameForLogging = user.Name;
            _groupNameForLogging = user.UserGroupName;
         }

         this.prepareComboItems();
         this.renderActionTypes();
         this.renderExportToFile();
         this.renderCommands();

         SchedulerManager.Type = ManagerType.Business;
         ISchedulerManager schedulerManager = SchedulerManager.Instance;
         // Maps client record keys to the form field names; recid points at "wdeRecordId", and the
         // other keys match the SerializableTaskActions fields. It is HTML-encoded because the
         // text contains quotes.
         gcsConnector.RecordStruct = Server.HtmlEncode("{ recid:\"wdeRecordId\", action:\"action\", format:\"format\",  filename:\"filename\"  ,  radioGlobal:\"radioGlobal\"  ,  radioExtended:\"radioExtended\"  ,  global:\"global\"  ,  extended:\"extended\" }");
         
         //if the scheduler is running the changes are not saved.
         if (this.IsPostBack)
         {
            // A running scheduler refuses the save in the same way as a failed save: ActionProcess
            // is skipped, a localized message is shown and the posted data is echoed back with
            // "error_on_save".
            if (schedulerManager.IsSchedulerRunning())
            {
               this.genMessage.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionarySectionID.Shared, 1196);
               gcsConnector.UserAction = "saving";
               gcsConnector.UserActionResult = this.SerializePostedData("error_on_save");
            }
            else
            {
               this.ActionProcess();
            }
         }

         
         // The grid gets TaskToSerialize as its converter, so each task in ObjectList is handed
         // over as a SerializableTaskActions.
         GenericGrid.GetObjectToSerialize GetObjectMethod = new GenericGrid.GetObjectToSerialize(this.TaskToSerialize);
         gGridTasks.objectTransformator = GetObjectMethod;

         System.Collections.Generic.IList<object> objectsToList = new System.Collections.Generic.List<object>();
         foreach (ISchedulerTask task in schedulerManager.GetScheduledTasks())
         {
            objectsToList.Add(task);
         }
         gGridTasks.ObjectList = objectsToList;

         SetLabels();
      }
      #endregion
      #region protected methods
      /// <summary>
      /// Sets the grid title, column headers, details title and empty-grid message from the session
      /// culture; it is called at the end of Page_Load.
      /// </summary>
      protected override void SetLabels()
      {
         this.TasksListTitle.InnerText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionarySectionID.Shared, 785);

         this.colTaskName.HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionarySectionID.Shared, 196);
         this.colTaskDescription.HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionarySectionID.Shared, 480);

         this.TaskDetailsTitle.InnerText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionarySectionID.Scheduler, 41);
         this.gGridTasks.EmptyDataMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionarySectionID.Shared, 1158);
      }

      protected override void SetImages() { }

      /// <summary>
      /// Builds the page title from three levels added in order, the last one taken from the
      /// Scheduler dictionary section.
      /// </summary>
      protected override void SetTitle()
      {
         PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionarySectionID.Shared, 1039));
         PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionarySectionID.Shared, 508));
         PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionarySectionID.Scheduler, 40));
      }
      #endregion

      #region private methods
      /// <summary>
      /// Reverses the mapping in ActionProcess, from a task's ActionType class back to the combo
      /// values. For example, Export_TXT gives action 1, format 1, both radios false and
      /// global/extended -1, while Command_Extended with a command whose InternalValue is 7 gives
      /// action 2, format -1, radioExtended true and extended 7. With a null ActionType every value
      /// is -1 and both radios are false, but the filename is still copied. Each object must be a
      /// SchedulerTask for the cast to succeed.
      /// </summary>
      private object TaskToSerialize(object o)
      {
         SchedulerTask schedulerTaskObject = (SchedulerTask)o;
         SerializableTaskActions taskActionsSerializable = new SerializableTaskActions();

         taskActionsSerializable.wdeRecordId = schedulerTaskObject.ID;

         taskActionsSerializable.action = _cItemSelect.Value; // "Select"
         if (schedulerTaskObject.ActionType != null)
         {
            if (schedulerTaskObject.ActionType.Class == SchedulerActionTypeClass.Print)
            {
               taskActionsSerializable.action = _cItemPrint.Value; // "Print"
            }
            else if (schedulerTaskObject.ActionType.Class == SchedulerActionTypeClass.Export_XLS ||
                     schedulerTaskObject.ActionType.Class == SchedulerActionTypeClass.Export_TXT)
            {
               taskActionsSerializable.action = _cItemExport.Value; // "Export"
            }
            else if (schedulerTaskObject.ActionType.Class == SchedulerActionTypeClass.Command ||
               schedulerTaskObject.ActionType.Class == SchedulerActionTypeClass.Command_Extended) // "Command"
            {
               taskActionsSerializable.action = _cItemCommand.Value; // "Command"
            }
         }
         
         taskActionsSerializable.format = _cItemSelect.Value; // "Select"
         if (schedulerTaskObject.ActionType != null)
         {
            if (schedulerTaskObject.ActionType.Class == SchedulerActionTypeClass.Export_XLS)
            {
               taskActionsSerializable.format = _cItemExportXLS.Value;
            }
            else if (schedulerTaskObject.ActionType.Class == SchedulerActionTypeClass.Export_TXT)
            {
               taskActionsSerializable.format = _cItemExportTXT.Value;
            }
         }
         
         taskActionsSerializable.filename = schedulerTaskObject.ExportFileName;

         taskActionsSerializable.radioExtended = false;
         taskActionsSerializable.radioGlobal = false;
         taskActionsSerializable.global = _cItemSelect.Value; // "Select"
         taskActionsSerializable.extended = _cItemSelect.Value; // "Select"
         if (schedulerTaskObject.ActionType != null)
         {
            if (schedulerTaskObject.ActionType.Class == SchedulerActionTypeClass.Command_Extended)
            {
               taskActionsSerializable.radioExtended = true;
               if (schedulerTaskObject.Command != null)
               {
                  taskActionsSerializable.extended = ((SchedulerCommand)schedulerTaskObject.Command).InternalValue;
               }
            }
            else if (schedulerTaskObject.ActionType.Class == SchedulerActionTypeClass.Command)
            {
               taskActionsSerializable.radioGlobal = true;
               if (schedulerTaskObject.Command != null)
               {
                  taskActionsSerializable.global = ((SchedulerCommand)schedulerTaskObject.Command).InternalValue;
               }
            }
         }
         return taskActionsSerializable;
      }

      #endregion



      #endregion
   }
   #region internal classes
   /// <summary>
   /// internal class to serialize the posted form data
   /// </summary>
   internal class SerializableTaskActions
   {
      /// <summary>
      /// Field names become JSON keys for both the grid rows and the echoed form; wdeRecordId is -1
      /// when the posted id was not a number.
      /// </summary>
      public int wdeRecordId;
      public int action;
      public int format;
      public string filename;
      public bool radioGlobal;
      public bool radioExtended;
      public int global;
      public int extended;
   }
   /// <summary>
   /// internal class to return a message and the submitted data
   /// </summary>
   internal class TaskActionsMessageRenderer
   {
      /// <summary>
      /// Holds the message passed to SerializePostedData; both callers pass "error_on_save".
      /// </summary>
      public string result;
      public SerializableTaskActions submitted_data;
   }
   #endregion
}
