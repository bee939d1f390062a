/*
 * Code-behind for a settings page where users list, create, edit and delete alarm timeframes
 * (responsivity periods). Page_Load runs a posted "saving" or "deleting" action through
 * ActionProcess, but only while data acquisition is running. It then rebuilds the grid from every
 * non-class period and writes the detail form as raw HTML into Literal controls. The form field
 * names written by the Render methods are the same keys that ActionProcess and SerializePostedData
 * read from Request.Form. Data goes back to the client as JSON through gcsConnector:
 * ResponsivityPeriodToSerialize shapes grid rows, and SerializePostedData echoes a rejected
 * submission so the form can be refilled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Ixvoto.BusinessObjects;
using Ixvoto.BusinessObjects.Authentication;
using Ixvoto.Business;
using Ixvoto.Common;
using Ixvoto.Dictionary;
using Ixvoto.Presentation.Web.UC;
using Ixvoto.Enums;
using Ixvoto.Business.Interfaces;
using System.Web.Script.Serialization;
using Ixvoto.Presentation.Web.Common;




namespace Ixvoto.Presentation.Web.Settings
{
    /// <summary>
    /// The page relies on the WebPage base for SessionHelper and for calling the SetLabels,
    /// SetImages and SetTitle overrides.
    /// </summary>
    public class AlarmTimeframes : WebPage
    {
        protected ToolBar ToolBar1;
        protected GeneralMessage genMessage;
        protected HtmlGenericControl AlarmsTimingListTitle;
        protected GenericGrid gGridAlarmsTiming;
        protected GenericContainer GenericContainer1;
        protected GenericText colTimeFrameName;
        /// <summary>
        /// Carries state to client script: RecordStruct maps JSON keys to form fields, while
        /// RecordId, UserAction and UserActionResult report the outcome of a postback.
        /// </summary>
        protected GenericClientServerConnector gcsConnector;
        protected HtmlGenericControl AlarmsTimingDetailTitle;
        protected Literal alarmsTimingDatailsNameTexBox;
        protected Literal alarmsTimingDatailsHoursFromTo;
        protected Literal alarmsTimingDetailsDaysOfWeek;
        protected Literal alarmsTimingDetailsDaysOfYear;
        protected Ixvoto.Renvora.Presentation.Web.UC.SubtabMenuAlarms SubtabMenuAlarms1;
        protected PageTitle PageTitle1;

        /// <summary>
        /// Filled from the session user in Page_Load and passed to activity logging on save and
        /// delete. Both stay null when no user is in session.
        /// </summary>
        string _userNameForLogging = null;
        string _groupNameForLogging = null;
        /// <summary>
        /// Rebuilds a SerializableTimeFrame from the raw form values without validating them, then
        /// wraps it with the given result message and returns it as JSON. An unparseable record id
        /// becomes -1. A blank or non-numeric hour or minute field is left unassigned rather than
        /// set to -1. Each radio pair becomes two booleans compared against the literal option
        /// values.
        /// </summary>
        private string SerializePostedData(string message)
        {
            SerializableTimeFrame submittedDataToSerialize = new SerializableTimeFrame();
            int parsedId = -1;
            if (!int.TryParse(Request.Form.Get("wdeRecordId").ToString(), out parsedId))
                parsedId = -1;
            submittedDataToSerialize.wdeRecordId = parsedId;
            submittedDataToSerialize.decDescription = Request.Form["decDescription"];

            string fromHourString = Request.Form["fromHour"];
            string fromMinutesString = Request.Form["fromMinutes"];
            string toHourString = Request.Form["toHour"];
            string toMinutesString = Request.Form["toMinutes"];

            int fromHour = -1;
            int fromMinutes = -1;
            int toHour = -1;
            int toMinutes = -1;

            if (fromHourString != null && fromHourString.Trim().Length > 0 && int.TryParse(fromHourString, out fromHour))
            {
                submittedDataToSerialize.fromHour = fromHour;
            }
            if (fromMinutesString != null && fromMinutesString.Trim().Length > 0 && int.TryParse(fromMinutesString, out fromMinutes))
            {
                submittedDataToSerialize.fromMinutes = fromMinutes;
            }
            if (toHourString != null && toHourString.Trim().Length > 0 && int.TryParse(toHourString, out toHour))
            {
                submittedDataToSerialize.toHour = toHour;
            }
            if (toMinutesString != null && toMinutesString.Trim().Length > 0 && int.TryParse(toMinutesString, out toMinutes))
            {
                submittedDataToSerialize.toMinutes = toMinutes;
            }
            submittedDataToSerialize.radioAny = Request.Form["radioDaysOfYear"] == "radio_any";
            submittedDataToSerialize.radioCustom = Request.Form["radioDaysOfYear"] == "radio_custom";

            submittedDataToSerialize.radioAllTheDay = Request.Form["radioHours"] == "radio_alltheday";
            submittedDataToSerialize.radioPartialDay = Request.Form["radioHours"] == "radio_partialday";


            // Checkboxes sharing the name chkOnWeekDays arrive as one comma-separated string of
            // the checked values, for example "2,8". Only checked days appear, so every entry is
            // marked selected. A non-numeric entry makes int.Parse throw.
            string currentDayOfWeekId = Request.Form["chkOnWeekDays"];

            if (currentDayOfWeekId != null && currentDayOfWeekId != string.Empty)
            {
                string[] selectedDaysOfTheWeek = currentDayOfWeekId.Split(',');

                for (int index = 0; index < selectedDaysOfTheWeek.Length; index++)
                {
                    int intCurrentDayOfWeekId = int.Parse(selectedDaysOfTheWeek[index]);
                    SerializableTimeframeDaysOfWeek currentDayOfWeek = new SerializableTimeframeDaysOfWeek();
                    currentDayOfWeek.DayOfWeekID = intCurrentDayOfWeekId;
                    currentDayOfWeek.IsSelected = true;
                    submittedDataToSerialize.chkOnWeekDays.Add(currentDayOfWeek);
                }
            }

            // The day-of-year selection is passed back as the same comma-separated offset string
            // that was posted.
            submittedDataToSerialize.hiddenCalendarDays = Request.Form["hiddenCalendarDays"];

            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();

            // The client receives an object with a result string and a submitted_data object whose
            // field names match the RecordStruct keys set in Page_Load.
            TimframeActionsMessageRenderer actionMessageRenderer = new TimframeActionsMessageRenderer();
            actionMessageRenderer.result = message;
            actionMessageRenderer.submitted_data = submittedDataToSerialize;


            return serializer.Serialize(actionMessageRenderer);

        }

        /// <summary>
        /// Groups day offsets (days after the reference day) into runs of consecutive days and
        /// appends one interval per run. Offsets must be in ascending order. For "1,2,3,10", offset
        /// 1 opens an interval. Offsets 2 and 3 are one day apart and only extend StopDate. Offset
        /// 10 is seven days on, so it closes that run and opens a one-day interval. The final run
        /// is added after the loop.
        /// </summary>
        private void fillIntervalsFromCalendar(string[] chosenCalendarDates, IList<IResponsivityPeriodInterval> intervals)
        {
            // Starting previousDay at DateTime.MinValue makes the first offset always exceed the
            // one-day gap, so currentInterval is created before StopDate is first assigned.
            DateTime previousDay = DateTime.MinValue;
            DateTime consideredDay;
            DateTime referenceDay = new DateTime(1999, 12, 31);
            IResponsivityPeriodInterval currentInterval = null;
            for (int k = 0; k < chosenCalendarDates.Length; k++)
            {
                consideredDay = referenceDay.AddDays(Int32.Parse(chosenCalendarDates[k]));
                // A gap of more than one day means unselected days lie between the two offsets, so
                // the run ends here.
                if (consideredDay.Subtract(previousDay).Days > 1)
                {
                    //means we have stopped UNselected days
                    if (currentInterval != null)
                    {
                        intervals.Add(currentInterval);
                    }
                    currentInterval = AlarmClassesManager.Instance.CreateNewResponsivityPeriodInterval();
                    currentInterval.StartDate = consideredDay;
                }
                previousDay = consideredDay;
                currentInterval.StopDate = consideredDay;

            }
            // Without this the last open run would be lost. The single caller only calls this with
            // at least one offset, so currentInterval is set by then.
            intervals.Add(currentInterval);
        }

        /// <summary>
        /// Handles a postback according to the wdeUserAction form field. "saving" validates the
        /// form, fills a new or existing period and saves it. "deleting" removes the period named
        /// by wdeRecordId. Any other value does nothing. Failures are reported through genMessage
        /// and gcsConnector, not by throwing.
        /// </summary>
        private void ActionProcess()
        {
            IAlarmClassesManager alarmClassesManager = AlarmClassesManager.Instance;

            string wdeUserAction = Request.Form.Get("wdeUserAction");
            // An id greater than zero means editing an existing period. Zero or less means
            // creating a new one.
            int wdeRecordId = int.Parse(Request.Form.Get("wdeRecordId").ToString());
            bool result;
            IResponsivityPeriod currentTimeFrame = null;
            string actionResultMessage = string.Empty;


            switch (StringHelper.ToLowerInvariant(wdeUserAction.ToString()).Trim())
            {
                case "saving":
                    // The result flag gates each later step. Once a check fails, the remaining
                    // checks and the save are skipped, and actionResultMessage keeps the message
                    // from the first failure.
                    result = true;
                    if (wdeRecordId > 0)
                    {
                        // obtain alarm class for editing
                        currentTimeFrame = alarmClassesManager.GetResponsivityPeriod(wdeRecordId);
                    }
                    else
                    {
                        // Add new timeFrame
                        currentTimeFrame = alarmClassesManager.CreateNewResponsivityPeriod();
                    }

                    string description = Request.Form["decDescription"];

                    if (description != null && description.Trim().Length > 0)
                        currentTimeFrame.Description = description;
                    else
                    {
                        result = false;
                        actionResultMessage = "Timeframe description is mandatory";
                    }


                    //defaults
                    int fromHour = -1;
                    int fromMinutes = -1;
                    int toHour = -1;
                    int toMinutes = -1;

                    // With "all the day" the form's hour selects are ignored and the period spans
                    // 00:00 to 23:59. That exact span is what ResponsivityPeriodToSerialize treats
                    // as all day when reading it back.
                    string radioHours = Request.Form["radioHours"];
                    if (radioHours == "radio_alltheday")
                    {
                        fromHour = 00;
                        fromMinutes = 00;
                        toHour = 23;
                        toMinutes = 59;
                    }
                    else
                    {
                        if (result)
                        {
                            string fromHourString = Request.Form["fromHour"];

                            // A blank field leaves the -1 default, so the range check below
                            // rejects it. A non-numeric value makes TryParse write 0, which passes
                            // the range check.
                            if (fromHourString != null && fromHourString.Trim().Length > 0)
                            {
                                if (int.TryParse(fromHourString, out fromHour)) { }
                            }
                            if (fromHour < 0 || fromHour > 23)
                            {
                                result = false;
                                actionResultMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1285);
                            }
                        }

                        if (result)
                        {
                            string fromMinutesString = Request.Form["fromMinutes"];

                            if (fromMinutesString != null && fromMinutesString.Trim().Length > 0)
                            {
                                if (int.TryParse(fromMinutesString, out fromMinutes))
                                {
                                    // Start minutes are rounded down to a multiple of five,
                                    // matching the select options. For example, 37 becomes 35, and
                                    // the 59 option becomes 55 when used as a start.
                                    if (fromMinutes % 5 != 0)
                                    {
                                        fromMinutes -= (fromMinutes % 5);
                                    }
                                }
                            }
                            if (fromMinutes < 0 || fromMinutes > 59)
                            {
                                result = false;
                                actionResultMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1285);
                            }
                        }

                        if (result)
                        {
                            string toHourString = Request.Form["toHour"];

                            if (toHourString != null && toHourString.Trim().Length > 0)
                            {
                                if (int.TryParse(toHourString, out toHour)) { }
                            }
                            if (toHour < 0 || toHour > 23)
                            {
                                result = false;
                                actionResultMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1286);
                            }
                        }

                        if (result)
                        {
                            string toMinutesString = Request.Form["toMinutes"];

                            if (toMinutesString != null && toMinutesString.Trim().Length > 0)
                            {
                                if (int.TryParse(toMinutesString, out toMinutes))
                                {
                                    if (fromMinutes % 5 != 0)
                                    {
                                        fromMinutes += (5 - fromMinutes % 5);
                                    }
                                }
                            }
                            // End minutes are not rounded, so the 59 option lets a range end at
                            // 23:59.
                            if (toMinutes < 0 || toMinutes > 59)
                            {
                                result = false;
                                actionResultMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1286);
                            }
                        }
                    }
                    if (result)
                    {
                        // Only the time of day matters here. Both values share one fixed calendar
                        // day so that hour and minute are their only meaningful parts.
                        currentTimeFrame.StartTime = new DateTime(2001, 1, 1, fromHour, fromMinutes, 0);
                        currentTimeFrame.StopTime = new DateTime(2001, 1, 1, toHour, toMinutes, 0);
                    }



                    if (result)
                    {
                        string currentDayOfWeekId = Request.Form["chkOnWeekDays"];
                        // Resetting to NoDay before OR-ing means the posted checkboxes fully
                        // replace the saved days. With no box checked the period keeps NoDay.
                        currentTimeFrame.DaysOfWeek = ResponsivityPeriodDaysOfWeek.NoDay;
                        if (currentDayOfWeekId != null && currentDayOfWeekId.Length > 0)
                        {
                            string[] elements = currentDayOfWeekId.Split(',');
                            for (int index = 0; index < elements.Length; index++)
                            {
                                int intCurrentDayOfWeekId = int.Parse(elements[index]);
                                // Each checkbox value is the integer of one
                                // ResponsivityPeriodDaysOfWeek member, so OR-ing them builds the
                                // flag combination. For example, values 2 and 8 give 10.
                                currentTimeFrame.DaysOfWeek |= (ResponsivityPeriodDaysOfWeek)intCurrentDayOfWeekId;


                            }

                        }
                    }

                    if (result)
                    {
                        String radioDaysOfYear = Request.Form["radioDaysOfYear"];
                        String hiddenCalendarDays = Request.Form["hiddenCalendarDays"];
                        if (radioDaysOfYear == null)
                        {
                            result = false;
                            actionResultMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1146);
                        }
                        if (result)
                        {
                            // Intervals are rebuilt from scratch on every save, so days removed in
                            // the calendar do not survive.
                            currentTimeFrame.Intervals.Clear();
                            // The calendar offsets are used only when the custom option is chosen
                            // and the hidden field holds at least one offset. Otherwise a single
                            // interval covering the whole year 2000 is stored.
                            if (radioDaysOfYear != "radio_any" && hiddenCalendarDays != null && hiddenCalendarDays.Trim().Length > 0)
                            {
                                string[] chosenCalendarDates = hiddenCalendarDays.Split(',');
                                fillIntervalsFromCalendar(chosenCalendarDates, currentTimeFrame.Intervals);

                            }
                            else
                            {
                                IResponsivityPeriodInterval defaultInterval = alarmClassesManager.CreateNewResponsivityPeriodInterval();
                                defaultInterval.StartDate = new DateTime(2000, 1, 1);
                                defaultInterval.StopDate = new DateTime(2000, 12, 31);
                                currentTimeFrame.Intervals.Add(defaultInterval);
                            }

                        }
                    }

                    // Reset before saving so a failed save never reports a record id. On success
                    // it carries the id of the saved period, which is new when one was created.
                    gcsConnector.RecordId = "-1";

                    if (result)
                    {
                        try
                        {
                            alarmClassesManager.SaveResponsivityPeriod(currentTimeFrame);
                            gcsConnector.RecordId = "" + currentTimeFrame.ID;
                            ActivityLoggingManager.Instance.SaveData(_userNameForLogging, _groupNameForLogging, ActivityFunctionalityEnumeratedAction.SaveCreateTimeframe, currentTimeFrame.Description);
                        }
                        catch (Exception exc)
                        {
                            result = false;
                            actionResultMessage = exc.Message;
                        }

                    }

                    if (!result)
                    {
                        // The form is not rebuilt from the period on failure. Instead the posted
                        // values are echoed back as JSON marked "error_on_save" so client script
                        // can refill the form next to the message.
                        genMessage.Text = actionResultMessage;

                        gcsConnector.UserAction = "saving";

                        gcsConnector.UserActionResult = SerializePostedData("error_on_save");
                    }

                    break;

                case "deleting":
                    bool deleteResult = true;
                    try
                    {
                        // The description is read before deleting, because it is needed for the
                        // activity log entry afterwards.
                        IResponsivityPeriod currentTimeframe = alarmClassesManager.GetResponsivityPeriod(wdeRecordId);
                        string timeFrameName = currentTimeframe.Description;
                        alarmClassesManager.DeleteResponsivityPeriod(wdeRecordId);
                        ActivityLoggingManager.Instance.SaveData(_userNameForLogging, _groupNameForLogging, ActivityFunctionalityEnumeratedAction.DeleteTimeFrame, timeFrameName);
                    }
                    catch (BusinessLayerException blExc)
                    {
                        deleteResult = false;
                        // Business-layer errors that carry dictionary ids are shown translated
                        // into the session culture. Other errors show their raw message.
                        if (blExc.DictionaryLabelId != null)
                        {
                            actionResultMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode,
                                                                                     (int)blExc.DictionaryModuleId,
                                                                                     (int)blExc.DictionaryLabelId);
                        }
                        else
                        {
                            actionResultMessage = blExc.Message;
                        }
                    }
                    catch (Exception exc)
                    {
                        deleteResult = false;
                        actionResultMessage = exc.Message;
                    }
                    if (!deleteResult)
                    {
                        genMessage.Text = actionResultMessage;

                        gcsConnector.UserAction = "deleting";

                        // On failure the client is told which record the delete was attempted on.
                        gcsConnector.RecordId = wdeRecordId.ToString();

                    }
                    break;
            }
        }
        /// <summary>
        /// Order matters: the posted action runs before the grid is loaded, so a save or delete
        /// made in this request already appears in the list. The grid and the detail HTML are
        /// rebuilt on every request, postback or not.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            IUser user = (IUser)Session["WebUser"];

            if (user != null)
            {
                _userNameForLogging = user.Name;
                _groupNameForLogging = user.UserGroupName;
            }
            // Maps the client's JSON keys to form field ids. The chkOnWeekDays entry describes a
            // sub-list of DayOfWeekID and IsSelected pairs, matching the objects built by
            // SerializePostedData and ResponsivityPeriodToSerialize. It is HTML-encoded because it
            // is written into page markup.
            gcsConnector.RecordStruct = HttpContext.Current.Server.HtmlEncode("{recid:\"wdeRecordId\", description:\"decDescription\",hiddenCalendarDays:\"hiddenCalendarDays\",fromHour:\"fromHour\",fromMinutes:\"fromMinutes\",toHour:\"toHour\",toMinutes:\"toMinutes\", radioAllTheDay:\"radioAllTheDay\", radioPartialDay:\"radioPartialDay\",radioAny:\"radioAny\", radioCustom:\"radioCustom\", \"chkOnWeekDays\":{subid:\"DayOfWeekID\", subvalue:\"IsSelected\" }}");
            if (Page.IsPostBack)
            {
                //Modificações para que senão houver aquisição de dados não podem ser salvos nenhuns dados
                if (SupervisorManager.Instance.GetDataAcquisitionStatus() == DataAcquisitionStatus.Stopped)
                {
                    //Define e Exibe a Mensagem
                    genMessage.Text = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 431);

                    //Define que a Operação vai ser de Gravação
                    gcsConnector.UserAction = "saving";

                    //Define o Resultado da Operação
                    gcsConnector.UserActionResult = SerializePostedData("error_on_save");
                }
                else
                {
                    ActionProcess();
                }
            }

            // The grid calls ResponsivityPeriodToSerialize on each object in ObjectList to get the
            // JSON shape the client expects.
            GenericGrid.GetObjectToSerialize serializer = new GenericGrid.GetObjectToSerialize(ResponsivityPeriodToSerialize);
            gGridAlarmsTiming.objectTransformator = serializer;
            IList<object> myObjectList = new List<object>();
            IAlarmClassesManager alarmClassesManager = AlarmClassesManager.Instance;
            IList<IResponsivityPeriod> allPeriods = alarmClassesManager.GetAllResponsivityPeriods();
            foreach (IResponsivityPeriod period in allPeriods)
            {
                // Periods of type CLASS are left out of this list.
                if (period.Type != AlarmClassResponsivityPeriodType.CLASS)
                {
                    myObjectList.Add(period);
                }
            }
            gGridAlarmsTiming.ObjectList = myObjectList;
            RenderTimeFrameDetails();
            SetLabels();
        }
        protected void RenderTimeFrameDetails()
        {
            RenderTimeFrameDetailsInputName();
            RenderTimeframeDetailsHoursFromTo();
            RenderTimeframesDetailsDaysOfWeek();
            RenderTimeframesDetailsDaysOfYear();
        }
        /// <summary>
        /// The input id and name decDescription are the form key read by ActionProcess and
        /// SerializePostedData.
        /// </summary>
        protected void RenderTimeFrameDetailsInputName()
        {
            StringBuilder htmlText = new StringBuilder();
            htmlText.Append("<tr class=\"inputtext\">");
            htmlText.Append(String.Format("<th><label>{0}</label></th>", DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 196)));
            htmlText.Append("<td><input id=\"decDescription\" name=\"decDescription\" type=\"text\"  /></td>");
            htmlText.Append("</tr>");
            alarmsTimingDatailsNameTexBox.Text = htmlText.ToString();
        }
        /// <summary>
        /// Writes the all-day and partial-day radio pair, posted as radioHours, followed by the
        /// from and to hour/minute selects. The {0} and {1} placeholders in the first literal are
        /// filled by the String.Format call that follows it.
        /// </summary>
        protected void RenderTimeframeDetailsHoursFromTo()
        {
            StringBuilder htmlText = new StringBuilder();

            htmlText.Append("<tr>");
            htmlText.Append(String.Format("<th><label>{0}</label></th>", DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 222)));
            htmlText.Append("<td>");

            htmlText.Append("<table class=\"timefromto\">");

            string formatString = @"
            <tr><td>                                  
             <TABLE class=""optsgroup"">
            <TBODY>
            <TR>
            <TD><INPUT id=""radioAllTheDay"" type=""radio"" checked name=""radioHours"" value=""radio_alltheday"" /></TD>
            <TD><LABEL>{0}</LABEL></TD>
            </TR>
            <TR>
            <TD><INPUT id=""radioPartialDay"" type=""radio"" name=""radioHours"" value=""radio_partialday"" /></TD>
            <TD><LABEL>{1}</LABEL></TD>
            </TR>
            <TR>
            <TD></TD>
            <TD>
            <TABLE class=""timefromto""><TBODY>";

            formatString = String.Format(formatString, DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1311),
                                                 DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 177));
            htmlText.Append(formatString);

            htmlText.Append("<tr><td>");

            htmlText.Append(String.Format("<label>{0}:</label>", DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 10)));

            htmlText.Append(GetHtmlSelectForHoursSelection("fromHour"));

            htmlText.Append(" : ");

            htmlText.Append(GetHtmlSelectForMinutesSelection("fromMinutes"));

            htmlText.Append("</td></tr>");


            htmlText.Append("<tr><td>");

            htmlText.Append(String.Format("<label>{0}:</label>", DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 11)));

            htmlText.Append(GetHtmlSelectForHoursSelection("toHour"));

            htmlText.Append(" : ");

            htmlText.Append(GetHtmlSelectForMinutesSelection("toMinutes"));

            htmlText.Append("</td></tr>");

            formatString = @"
            </TBODY></TABLE>         
            </TD>
            </TR>
            </TBODY>
            </TABLE>
            </td></tr>";

            htmlText.Append(formatString);
            htmlText.Append("</table>");

            htmlText.Append("</td>");
            htmlText.Append("</tr>");
            alarmsTimingDatailsHoursFromTo.Text = htmlText.ToString();
        }
        /// <summary>
        /// Builds a select whose option values are the plain numbers 0 to 23 and whose visible text
        /// is zero-padded, for example value 7 shown as "07". Hour 0 is preselected.
        /// </summary>
        protected string GetHtmlSelectForHoursSelection(string SelectHtmlAttributeName)
        {
            StringBuilder htmlText = new StringBuilder();
            htmlText.Append(String.Format("<select id=\"{0}\" name=\"{0}\">", SelectHtmlAttributeName));
            htmlText.Append(String.Format("<option value=\"{0}\" selected>{1:00}</option>", 0, 0));
            for (int loopHour = 1; loopHour < 24; loopHour++)
            {
                htmlText.Append(String.Format("<option value=\"{0}\">{1:00}</option>", loopHour, loopHour));
            }
            htmlText.Append("</select>");
            return htmlText.ToString();
        }
        /// <summary>
        /// Offers 0, 5, …, 55 and then 59, so every option except 59 is a multiple of five. That
        /// extra option lets an end time reach 23:59. Minute 0 is preselected.
        /// </summary>
        protected string GetHtmlSelectForMinutesSelection(string SelectHtmlAttributeName)
        {
            StringBuilder htmlText = new StringBuilder();
            htmlText.Append(String.Format("<select id=\"{0}\" name=\"{0}\">", SelectHtmlAttributeName));
            htmlText.Append(String.Format("<option value=\"{0}\" selected>{1:00}</option>", 0, 0));

            for (int loopMins = 5; loopMins < 60; loopMins += 5)
            {
                htmlText.Append(String.Format("<option value=\"{0}\">{1:00}</option>", loopMins, loopMins));
            }
            htmlText.Append(String.Format("<option value=\"{0}\">{1:00}</option>", 59, 59));

            htmlText.Append("</select>");
            return htmlText.ToString();
        }
        protected void RenderTimeframesDetailsDaysOfWeek()
        {
            // Keys are the integer values of the day flags. Each key becomes a checkbox value, so
            // the posted list can be OR-ed straight back into ResponsivityPeriodDaysOfWeek.
            Dictionary<int, string> possibleDayOfWeekValues = new Dictionary<int, string>();
            possibleDayOfWeekValues.Add((int)ResponsivityPeriodDaysOfWeek.Thursday, DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 13));
            possibleDayOfWeekValues.Add((int)ResponsivityPeriodDaysOfWeek.Wednesday, DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 14));
            possibleDayOfWeekValues.Add((int)ResponsivityPeriodDaysOfWeek.Tuesday, DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 15));
            possibleDayOfWeekValues.Add((int)ResponsivityPeriodDaysOfWeek.Monday, DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 16));
            possibleDayOfWeekValues.Add((int)ResponsivityPeriodDaysOfWeek.Sunday, DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 17));
            possibleDayOfWeekValues.Add((int)ResponsivityPeriodDaysOfWeek.Saturday, DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 18));
            possibleDayOfWeekValues.Add((int)ResponsivityPeriodDaysOfWeek.Friday, DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 12));


            StringBuilder htmlText = new StringBuilder();

            htmlText.Append("<tr>");
            htmlText.Append(String.Format("<th><label>{0}</label></th>", DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 793)));
            htmlText.Append("<td>");

            htmlText.Append("<table class=\"optsgroup\"><tbody>");

            foreach (KeyValuePair<int, string> kvpair in possibleDayOfWeekValues)
            {
                // Every checkbox shares the name chkOnWeekDays, which makes the browser post the
                // checked values as one comma-separated field. Each box gets a unique id from the
                // flag value.
                htmlText.AppendFormat("<tr><td><input name=\"chkOnWeekDays\" id=\"chkOnWeekDays_{0}\" type=\"checkbox\" value=\"{0}\" /></td><td><label>{1}</label></td></tr>", kvpair.Key, kvpair.Value);
            }

            htmlText.Append("</tbody></table>");

            htmlText.Append("</td>");
            htmlText.Append("</tr>");

            alarmsTimingDetailsDaysOfWeek.Text = htmlText.ToString();
        }
        protected void RenderTimeframesDetailsDaysOfYear()
        {
            string radioAnyText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 202);
            string radioCustomText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 177);

            StringBuilder htmlText = new StringBuilder();

            htmlText.Append("<tr>");

            htmlText.Append(String.Format("<th><label>{0}</label></th>", DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1205)));
            htmlText.Append("<td>");

            htmlText.Append("<table class=\"optsgroup\"><tbody>");

            // "Any" is preselected. Choosing it makes ActionProcess store a single whole-year
            // interval and ignore the hidden calendar field.
            htmlText.Append(String.Format("<tr><td><input name=\"radioDaysOfYear\" id=\"radioAny\" checked type=\"radio\" value=\"radio_any\" /></td><td><label>{0}</label></td></tr>", radioAnyText));
            // The image button opens YearCalendar.aspx in a new window and returns false so the
            // click does not submit the form. The hidden field holds the comma-separated day
            // offsets read on save.
            htmlText.Append(String.Format(@"<tr><td><input name=""radioDaysOfYear"" id=""radioCustom"" type=""radio"" value=""radio_custom"" /></td><td><label>{0}</label></td>
                    <td>
                    <input name=""popupCalendarDays"" id=""popupCalendarDays"" type=""image"" src=""/media/img/Entities/Items/Task.gif"" 
                      value="""" onclick=""javascript: var popupCalendarWindow = window.open('YearCalendar.aspx', '_blank', 'width=750, height=325, resizable=yes, scrollbars=auto, status=no'); 
                      popupCalendarWindow.focus(); return false;""/>
                      <input name=""hiddenCalendarDays"" id=""hiddenCalendarDays"" type=""hidden"" value="""" />  
                    </td>
                    </tr>", radioCustomText));

            htmlText.Append("</tbody></table>");

            htmlText.Append("</td>");
            htmlText.Append("</tr>");

            alarmsTimingDetailsDaysOfYear.Text = htmlText.ToString();
        }
        protected override void SetLabels()
        {
            AlarmsTimingListTitle.InnerText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 2, 49); // TITLE
            colTimeFrameName.HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 196);

            AlarmsTimingDetailTitle.InnerText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 556);
            gGridAlarmsTiming.EmptyDataMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1158);

        }
        protected override void SetImages()
        {

        }
        protected override void SetTitle()
        {
            // Adds the three breadcrumb levels in order, using the culture code stored in the
            // session.
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], 1, 1039));

            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], 1, 57));

            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], 2, 49));


        }
        /// <summary>
        /// Converts a period into the grid's JSON object using the same field names as
        /// SerializePostedData, so client script can fill the form from either source. The
        /// day-of-year offsets are rebuilt against the same reference day used by
        /// fillIntervalsFromCalendar, which keeps the conversion round-trip consistent.
        /// </summary>
        private static object ResponsivityPeriodToSerialize(object o)
        {
            IResponsivityPeriod period = (IResponsivityPeriod)o;
            SerializableTimeFrame stFrame = new SerializableTimeFrame();
            stFrame.wdeRecordId = period.ID;
            stFrame.decDescription = period.Description;
            stFrame.radioAny = period.FitsAllTheYear;
            stFrame.radioCustom = !stFrame.radioAny;

            // A period spanning exactly 00:00 to 23:59 is shown as all day, with all four hour and
            // minute fields set to zero.
            if (period.StartTime.Hour == 00 && period.StartTime.Minute == 00 &&
                period.StopTime.Hour == 23 && period.StopTime.Minute == 59)
            {

                stFrame.fromHour = 00;
                stFrame.fromMinutes = 00;
                stFrame.toHour = 00;
                stFrame.toMinutes = 00;
                stFrame.radioAllTheDay = true;
                stFrame.radioPartialDay = false;
            }
            else
            {
                stFrame.fromHour = period.StartTime.Hour;
                stFrame.fromMinutes = period.StartTime.Minute;

                stFrame.toHour = period.StopTime.Hour;
                stFrame.toMinutes = period.StopTime.Minute;

                stFrame.radioAllTheDay = false;
                stFrame.radioPartialDay = true;
            }

            stFrame.hiddenCalendarDays = string.Empty;

            if (!stFrame.radioAny)
            {
                DateTime referenceDate = new DateTime(1999, 12, 31);
                int expected_values;
                int consideredValue;

                for (int intervalCounter = 0; intervalCounter < period.Intervals.Count; intervalCounter++)
                {
                    // Every interval is expanded into one offset per day, bounds included. For an
                    // interval from offset 1 to offset 3, Days is 2, the loop runs three times,
                    // and it appends ",1,2,3".
                    expected_values = period.Intervals[intervalCounter].StopDate.Subtract(period.Intervals[intervalCounter].StartDate).Days;
                    for (int intervalLoop = 0; intervalLoop <= expected_values; intervalLoop++)
                    {
                        consideredValue = period.Intervals[intervalCounter].StartDate.AddDays(intervalLoop).Subtract(referenceDate).Days;
                        stFrame.hiddenCalendarDays += "," + consideredValue;
                    }

                }
                if (stFrame.hiddenCalendarDays.Length > 0)
                {
                    // Removes the leading comma added before the first offset.
                    stFrame.hiddenCalendarDays = stFrame.hiddenCalendarDays.Substring(1);
                }

            }



            foreach (int currentValue in Enum.GetValues(typeof(ResponsivityPeriodDaysOfWeek)))
            {

                SerializableTimeframeDaysOfWeek currentDayOfWeek = new SerializableTimeframeDaysOfWeek();
                currentDayOfWeek.DayOfWeekID = currentValue;
                // A member counts as selected only when all of its bits are set in DaysOfWeek.
                if ((((int)period.DaysOfWeek) & currentValue) == (currentValue))
                {
                    currentDayOfWeek.IsSelected = true;
                }
                else
                {
                    currentDayOfWeek.IsSelected = false;
                }
                // The All and NoDay members are left out, so the list has one entry for each day
                // checkbox rendered by RenderTimeframesDetailsDaysOfWeek.
                if (currentDayOfWeek.DayOfWeekID != Convert.ToInt32(ResponsivityPeriodDaysOfWeek.All) &&
                    currentDayOfWeek.DayOfWeekID != Convert.ToInt32(ResponsivityPeriodDaysOfWeek.NoDay))
                {
                    stFrame.chkOnWeekDays.Add(currentDayOfWeek);
                }
            }

            return stFrame;
        }
    }
}
