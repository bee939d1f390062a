/*
 * Serves a settings page where each non-default alarm class is listed in a grid and, for each
 * available alarm, two checkboxes mark whether it triggers at begin, at end or at both. On every
 * request RenderAlarmDetails writes the checkbox table. A postback is then either refused while
 * data acquisition runs or handed to ActionProcess, which rebuilds the selected class's triggered
 * alarms from the posted checkbox lists and saves them. Grid rows are converted by
 * AlarmClassAlarmsToSerialize, and a refused or failed save echoes the posted choices back through
 * SerializePostedData in the same shape, which RecordStruct describes to the client connector.
 */
namespace Ixvoto.Presentation.Web.Settings
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using System.Text;
	using Ixvoto.Business;
	using Ixvoto.Business.Interfaces;
	using Ixvoto.BusinessObjects;
	using Ixvoto.BusinessObjects.Authentication;
	using Ixvoto.Common;
	using Ixvoto.Dictionary;
	using Ixvoto.Enums;
	using Ixvoto.Presentation.Web.Common;
	using Ixvoto.Presentation.Web.UC;
	using System.Web.Script.Serialization;

	public class Alarm_Alarms : Ixvoto.Presentation.Web.Common.WebPage
	{
		/// <summary>
		/// Per-alarm trigger choice, collected from the two posted checkbox lists before the
		/// triggered alarms are built.
		/// </summary>
		private enum TriggerType
		{
			Begin,
			End,
			/// <summary>
			/// Given to an id that appears in both the begin list and the end list.
			/// </summary>
			BeginEnd
		}

		protected ToolBar ToolBar1;
		protected GeneralMessage genMessage;
		protected HtmlGenericControl AlarmClassesListTitle;
		protected GenericGrid gGridAlarmClasses;
		protected GenericContainer GenericContainer0;
		protected GenericText colAlarmClassName;
		protected GenericClientServerConnector gcsConnector;
		protected HtmlGenericControl AlarmAlarmsDetailsTitle;
		protected HtmlGenericControl AlarmsTriggersLabel;
		protected Literal AlarmAlarmsListContent;
		protected Ixvoto.Renvora.Presentation.Web.UC.SubtabMenuAlarms SubtabMenuAlarms1;
		protected PageTitle PageTitle1;

		/// <summary>
		/// Filled from the session user in Page_Load before ActionProcess runs, and passed to the
		/// activity log on save; both stay null when no user is in session.
		/// </summary>
		private string _userNameForLogging = null;
		private string _groupNameForLogging = null;

		#region Actions processing methods

		/// <summary>
		/// Rebuilds what the user posted in the same shape that AlarmClassAlarmsToSerialize gives
		/// grid rows, and wraps it with a result message so the client can restore the checkbox
		/// state. Only checked ids are posted, so every entry here has IsSelected true. Grid rows
		/// differ: they carry both lists for every triggered alarm.
		/// </summary>
		private string SerializePostedData(string message)
		{
			SerializableAlarmClassForAlarms alarmClass = new SerializableAlarmClassForAlarms();

			int wdeRecordId = -1;
			// A record id that doesn't parse is sent back as -1.
			if (!Int32.TryParse(Request.Form.Get("wdeRecordId").ToString(), out wdeRecordId))
			{
				wdeRecordId = -1;
			}
			alarmClass.wdeRecordId = wdeRecordId;

			string checksOnAlarmsBegin = Request.Form["chkOnAlarmsBegin"];
			string[] idAlarms = null;

			SerializableChkOnAlarm chkOnAlarmsBegin;
			if (checksOnAlarmsBegin != null && checksOnAlarmsBegin.Trim().Length > 0)
			{
				// Checkboxes sharing a name post their checked values joined by commas, so "3,5"
				// gives two entries, with AlarmID 3 and AlarmID 5.
				idAlarms = checksOnAlarmsBegin.Split(',');
				for (int idx = 0; idx < idAlarms.Length; idx++)
				{
					chkOnAlarmsBegin = new SerializableChkOnAlarm();
					chkOnAlarmsBegin.AlarmID = int.Parse(idAlarms[idx]);
					chkOnAlarmsBegin.IsSelected = true;
					alarmClass.chkOnAlarmsBegin.Add(chkOnAlarmsBegin);
				}
			}

			string checksOnAlarmsEnd = Request.Form["chkOnAlarmsEnd"];
			if (checksOnAlarmsEnd != null && checksOnAlarmsEnd.Trim().Length > 0)
			{
				idAlarms = checksOnAlarmsEnd.Split(',');
				for (int idx = 0; idx < idAlarms.Length; idx++)
				{
					chkOnAlarmsBegin = new SerializableChkOnAlarm();
					chkOnAlarmsBegin.AlarmID = int.Parse(idAlarms[idx]);
					chkOnAlarmsBegin.IsSelected = true;
					alarmClass.chkOnAlarmsEnd.Add(chkOnAlarmsBegin);
				}
			}

			JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
			AlarmActionAlarmsMessageRenderer wsr = new AlarmActionAlarmsMessageRenderer();
			wsr.result = message;
			wsr.submitted_data = alarmClass;
			return jsSerializer.Serialize(wsr);
		}

		/// <summary>
		/// Acts only on the "saving" action, matched case-insensitively after trimming. It loads
		/// the class named by wdeRecordId, replaces its whole alarm list with the posted selections
		/// and saves it. The connector's record id is set whether or not the save goes ahead.
		/// </summary>
		private void ActionProcess()
		{
			IAlarmClassesManager aManager = AlarmClassesManager.Instance;

			String actionRead = Request.Form.Get("wdeUserAction");
			Int32 recordId = int.Parse(Request.Form.Get("wdeRecordId").ToString());

			IAlarmClass alarmClass = null;

			switch (Ixvoto.Common.StringHelper.ToLowerInvariant(actionRead.ToString()).Trim())
			{
				case "saving":
					String errMessage = String.Empty;

					bool saveData = true;
					if (saveData)
					{
						// A record id of zero or below never loads a class, so nothing is saved
						// and the page reports an error with an empty message.
						if (recordId > 0)
						{
							alarmClass = aManager.GetAlarmClass(recordId, SessionHelper.LanguageID.Value);
						}
						else
						{
							saveData = false;
						}
					}

					if (saveData)
					{
						// The posted lists are the full selection, so existing triggered alarms
						// are dropped first; an unchecked alarm ends up absent rather than stored
						// with both flags false.
						alarmClass.Alarms.Clear();
						// Merges both lists by alarm id: begin "3,5" and end "5,7" give 3 as
						// Begin, 5 as BeginEnd and 7 as End. An id repeated within the begin list
						// makes Add throw.
						Dictionary<int, TriggerType> alarmList = new Dictionary<int, TriggerType>();

						string sChkOnAlarmsBegin = Request.Form["chkOnAlarmsBegin"];
						string sChkOnAlarmsEnd = Request.Form["chkOnAlarmsEnd"];

						string[] ids = null;

						if (sChkOnAlarmsBegin != null && sChkOnAlarmsBegin.Trim() != String.Empty)
						{

							ids = sChkOnAlarmsBegin.Split(',');

							for (int idx = 0; idx < ids.Length; idx++)
							{
								alarmList.Add(Int32.Parse(ids[idx]), TriggerType.Begin);
							}
						}

						if (sChkOnAlarmsEnd != null && sChkOnAlarmsEnd.Trim() != String.Empty)
						{

							ids = sChkOnAlarmsEnd.Split(',');

							for (int idx = 0; idx < ids.Length; idx++)
							{
								if (alarmList.ContainsKey(Int32.Parse(ids[idx])))
								{
									alarmList[Int32.Parse(ids[idx])] = TriggerType.BeginEnd;
								}
								else
								{
									alarmList.Add(Int32.Parse(ids[idx]), TriggerType.End);
								}
							}
						}

						// Each merged id becomes a new triggered alarm built from its available
						// alarm; in the example above, alarm 5 gets Begin and End both true, alarm
						// 3 only Begin and alarm 7 only End.
						foreach (int alarmId in alarmList.Keys)
						{
							IAvailableAlarm alarm = aManager.GetAvailableAlarm(alarmId, SessionHelper.LanguageID.Value);
							ITriggeredAlarm triggeredAlarm = aManager.CreateTriggeredAlarm(alarm);

							TriggerType tType = alarmList[alarmId];
							triggeredAlarm.Begin = (tType == TriggerType.Begin || tType == TriggerType.BeginEnd);
							triggeredAlarm.End = (tType == TriggerType.End	|| tType == TriggerType.BeginEnd);

							alarmClass.Alarms.Add(triggeredAlarm);
						}
					}

					// Both halves of the condition reduce to saveData: a loaded class passes its
					// id to the connector, and otherwise -1 is sent.
					if ((recordId <= 0 && saveData) || (recordId > 0 && saveData))
					{
						gcsConnector.RecordId = alarmClass.ID.ToString();
					}
					else
					{
						gcsConnector.RecordId = "-1";
					}


					if (saveData)
					{
						// A save or logging failure becomes an error result carrying the exception
						// message instead of propagating; logging runs only after the save
						// succeeds.
						try
						{
							aManager.SaveAlarmClass(alarmClass);
							ActivityLoggingManager.Instance.SaveData(_userNameForLogging, _groupNameForLogging, ActivityFunctionalityEnumeratedAction.AlarmClassSaveSettings, alarmClass.Name);
						}
						catch (Exception ex)
						{
							saveData = false;
							errMessage = ex.Message;
						}
					}
					// On failure the posted selections are echoed back with the result
					// "error_on_save", so the client keeps the user's choices.
					if (!saveData)
					{
						genMessage.Text = errMessage;
						gcsConnector.UserAction = "saving";
						gcsConnector.UserActionResult = SerializePostedData("error_on_save");
					}
					break;
			}
		}

		#endregion

		/// <summary>
		/// Runs the request in order: capture the user for logging, render the checkbox table,
		/// process a postback, then fill the grid and the labels. The grid is filled after
		/// ActionProcess, so a successful save shows in the same response.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			IUser wUser = (IUser)Session["WebUser"];
			if (wUser != null)
			{
				_userNameForLogging = wUser.Name;
				_groupNameForLogging = wUser.UserGroupName ;
			}


			RenderAlarmDetails();
			// Tells the client connector which key holds the record id and, for each checkbox
			// group, which properties hold the alarm id and the checked state. These names match
			// the fields of the objects built by SerializePostedData and
			// AlarmClassAlarmsToSerialize.
			gcsConnector.RecordStruct = HttpContext.Current.Server.HtmlEncode("{recid:\"wdeRecordId\", \"chkOnAlarmsBegin\":{subid:\"AlarmID\", subvalue:\"IsSelected\" }, \"chkOnAlarmsEnd\":{subid:\"AlarmID\", subvalue:\"IsSelected\" }}");

			if (IsPostBack)
			{
				// Saving is refused while data acquisition is started: the message is shown and
				// the posted choices are echoed back without touching the stored class.
				if (SupervisorManager.Instance.GetDataAcquisitionStatus() == DataAcquisitionStatus.Started)
				{
					genMessage.Text = DictionaryFacade.GetDictionaryItem(
						SessionHelper.CultureCode, //CultureCode
						DictionaryType.Label,           //Dictionary
						(int)LabelDictionary.CommonMessages.StopDataAcquisitionToAlarmClassSave);      //Value
					gcsConnector.UserAction = "saving";
					gcsConnector.UserActionResult = SerializePostedData("error_on_save");
				}

				else
				{
					ActionProcess();
				}
			}

			GenericGrid.GetObjectToSerialize myGetObjectBehavior = new GenericGrid.GetObjectToSerialize(AlarmClassAlarmsToSerialize);
			gGridAlarmClasses.objectTransformator = myGetObjectBehavior;

			IList<object> returnObjs = new List<object>();

			IAlarmClassesManager aManager = AlarmClassesManager.Instance;
			IList<IAlarmClass> aClasses = aManager.GetAllAlarmClasses(base.SessionHelper.LanguageID.Value);
			foreach (IAlarmClass alarmClass in aClasses)
			{
				// The default alarm class is left out of the grid, so its triggers aren't edited
				// here.
				if (!alarmClass.IsDefaultAlarmClass)
				{
					returnObjs.Add(alarmClass);
				}
			}

			gGridAlarmClasses.ObjectList = returnObjs;
			SetLabels();
		}

		/// <summary>
		/// Builds a table nested inside an outer table, with one row per available alarm. The two
		/// checkboxes share the names chkOnAlarmsBegin and chkOnAlarmsEnd and carry the alarm id as
		/// their value, which ActionProcess splits on postback. For alarm id 4 the element ids are
		/// chkOnAlarmsBegin_4 and chkOnAlarmsEnd_4. No checked attribute is written.
		/// </summary>
		private void RenderAlarmDetails()
		{
			string htmlAlarmsTriggersListItem_Begin = @"<input name=""chkOnAlarmsBegin"" id=""chkOnAlarmsBegin_{0}"" type=""checkbox"" value=""{0}"" />";
			string htmlAlarmsTriggersListItem_End = @"<input name=""chkOnAlarmsEnd"" id=""chkOnAlarmsEnd_{0}"" type=""checkbox"" value=""{0}"" />";
			string htmlAlarmsTriggersListItem = @"<tr><td>" + htmlAlarmsTriggersListItem_Begin + @"</td><td>" + htmlAlarmsTriggersListItem_End + @"</td><td><label>{1}</label></td></tr>";

			string htmlAlarmsTriggersListHeader = @"<THEAD><TR><TH scope=""col"">{0}</TH><TH scope=""col"">{1}</TH><TH scope=""col""></TH></TR></THEAD>";

			IAlarmClassesManager aManager = AlarmClassesManager.Instance;

			StringBuilder sb = new StringBuilder();
			sb.Append(@"<TABLE class=""optsgroup"">");
			sb.Append(@"<TBODY>");
			sb.Append(@"<TR>");
			sb.Append(@"<TD></TD>");
			sb.Append(@"<TD>");


			sb.Append(@"<TABLE class=""optsgroup"">");
			// Headers for the two checkbox columns come from the Message dictionary; the
			// description column gets an empty header.
			sb.AppendFormat(htmlAlarmsTriggersListHeader, DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.Message, (int)LabelDictionary.Generic.Begin), DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.Message, (int)LabelDictionary.Generic.End));
			sb.Append(@"<TBODY>");

			IList<IAvailableAlarm> alarms = aManager.GetAllAvailableAlarms(base.SessionHelper.LanguageID.Value);
			foreach (IAvailableAlarm alarm in alarms)
			{
				// The description is HTML-encoded before it goes into the label.
				sb.AppendFormat(htmlAlarmsTriggersListItem, alarm.ID, HttpUtility.HtmlEncode(alarm.Description));
			}

			sb.Append(@"</TBODY>");
			sb.Append(@"</TABLE>");

			sb.Append(@"</TD>");
			sb.Append(@"</TR>");
			sb.Append(@"</TBODY>");
			sb.Append(@"</TABLE>");
			this.AlarmAlarmsListContent.Text = sb.ToString();
		}

		/// <summary>
		/// Called explicitly at the end of Page_Load. The details title and the triggers label
		/// share one dictionary entry.
		/// </summary>
		protected override void SetLabels()
		{
			// tabs
			this.AlarmClassesListTitle.InnerText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, DictionaryType.Label, (int)LabelDictionary.Generic.AlarmClasses);
			this.AlarmAlarmsDetailsTitle.InnerText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, DictionaryType.Label, (int)LabelDictionary.Generic.AlarmsTriggersLabel);

			// Column headers
			this.AlarmsTriggersLabel.InnerText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, DictionaryType.Label, (int)LabelDictionary.Generic.AlarmsTriggersLabel);

			this.colAlarmClassName.HeaderText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, DictionaryType.Label, (int)LabelDictionary.Generic.AlarmClass);
			this.gGridAlarmClasses.EmptyDataMessage = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, DictionaryType.Label, (int)MessageDictionary.Lists.AlarmClasses);
		}

		protected override void SetImages()
		{
		}

		/// <summary>
		/// Adds three title levels in order: settings, alarm classes, then alarms triggers.
		/// </summary>
		protected override void SetTitle()
		{
			this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, DictionaryType.Label, (int)LabelDictionary.Generic.Settings));
			this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, DictionaryType.Label, (int)LabelDictionary.Generic.AlarmClasses));
			this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, DictionaryType.Label, (int)LabelDictionary.Generic.AlarmsTriggersLabel));
		}


		#region Object To Serialize Behaviors
		/// <summary>
		/// Converts an alarm class into a grid row. For every triggered alarm it adds one begin
		/// entry and one end entry with the same AlarmID, taking IsSelected from the Begin and End
		/// flags. A class with no triggered alarms gets only its record id.
		/// </summary>
		private static object AlarmClassAlarmsToSerialize(object o)
		{
			IAlarmClass alarmClass = (IAlarmClass)o;

			SerializableAlarmClassForAlarms objAux = new SerializableAlarmClassForAlarms();
			objAux.wdeRecordId = alarmClass.ID;

			if (alarmClass.Alarms.Count > 0)
			{
				SerializableChkOnAlarm chkOnAlarm = null;
				foreach (ITriggeredAlarm alarm in alarmClass.Alarms)
				{
					chkOnAlarm = new SerializableChkOnAlarm();
					chkOnAlarm.AlarmID = alarm.ID;
					chkOnAlarm.IsSelected = alarm.Begin;
					objAux.chkOnAlarmsBegin.Add(chkOnAlarm);

					chkOnAlarm = new SerializableChkOnAlarm();
					chkOnAlarm.AlarmID = alarm.ID;
					chkOnAlarm.IsSelected = alarm.End;
					objAux.chkOnAlarmsEnd.Add(chkOnAlarm);
				}
			}

			return objAux;
		}
		#endregion
	}

	/// <summary>
	/// Record shape holding a record id, name, description, enabled flag and a permission list.
	/// </summary>
	internal class SerializableGroup
	{
		public int wdeRecordId;
		public string decName;
		public string decDescription;
		public bool decEnabled;
		public IList<SerializablePermission> decPermissions;

		public SerializableGroup()
		{
			// The permission list starts empty rather than null, so entries can be added to it
			// directly.
			this.decPermissions = new List<SerializablePermission>();
		}
	}

	internal class SerializablePermission
	{
		public int PermissionDictionaryID;
		public int GroupPermissionID;
		public bool IsEnabled;
	}
}
