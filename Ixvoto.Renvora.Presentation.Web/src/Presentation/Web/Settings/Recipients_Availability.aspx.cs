/*
 * Serves a page that lists recipient availabilities in a grid and creates, edits or deletes them
 * through form posts. Page_Load first records the session user for activity logging. On a postback
 * it either refuses while data acquisition is running or hands the request to ActionProcess, which
 * dispatches on wdeUserAction. Saving validates the posted description, time range, week-day flags
 * and calendar days and turns them into an availability with date intervals; on failure
 * SerializePostedData echoes the submitted values back through gcsConnector. Afterwards the grid
 * is rebuilt from all non-technical availabilities, converted by AvailabilityToSerialize, and the
 * detail form HTML is regenerated with the field names that the posting code reads back.
 */
namespace Ixvoto.Presentation.Web.Settings
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Ixvoto.BusinessObjects;
    using Ixvoto.BusinessObjects.Authentication;
    using Ixvoto.Common;
    using Ixvoto.Business;
    using Ixvoto.Business.Interfaces;
    using Ixvoto.Dictionary;
    using Ixvoto.Enums;
    using Ixvoto.Presentation.Web.Common;
    using Ixvoto.Presentation.Web.UC;
    using Ixvoto.Presentation.Common;
    using Ixvoto.Renvora.Presentation.Common;
    using Ixvoto.Renvora.Presentation.Web.UC;
    using System.Web.Script.Serialization;

    /// <summary>
    /// The protected control fields are bound to the markup by their names, so each name must match
    /// a control id on the page.
    /// </summary>
    public class Recipients_Availability : WebPage
    {        
        #region Variable declarations
        protected ToolBar ToolBar1;
        protected GeneralMessage genMessage;
        protected System.Web.UI.HtmlControls.HtmlGenericControl AvailabilitiesListTitle;                
        protected GenericGrid gGridAvailabilities;
        protected GenericText colAvailabilityName;
        protected GenericClientServerConnector gcsConnector;        
        protected System.Web.UI.HtmlControls.HtmlGenericControl AvailabilityDetailsTitle;
        protected Literal availabilityDatailsNameTexBox;
        protected Literal availabilityDatailsHoursFromTo;
        protected Literal availabilityDetailsDaysOfWeek;
        protected Literal availabilityDetailsDaysOfYear;
        protected Ixvoto.Renvora.Presentation.Web.UC.SubtabMenuRecipients SubtabMenuRecipients1;
        /// <summary>
        /// These are filled from the session user in Page_Load before any action runs and are
        /// passed to both activity-log calls; they stay empty when no user is in session.
        /// </summary>
        private string _userNameForLogging = string.Empty;
        private string _groupNameForLogging = string.Empty;
        #region PageTitle
        protected Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;
        #endregion
        #endregion

        // This is the return class for the render to SerializablePost to the client
        private string SerializePostedData(string message)
        {
            // Rebuilds the submitted form as a SerializableAvailability, wraps it with a result
            // code in an AvailabilityActionsMessageRenderer and returns it as JSON, so the client
            // gets back exactly what the user entered after a failed save.
            SerializableAvailability postedData = new SerializableAvailability();
            int temp = -1;
            // A non-numeric record id becomes -1, which ActionProcess's test for a positive id
            // would treat as a new record.
            if (Int32.TryParse(Request.Form.Get("wdeRecordId").ToString(), out temp))
            {
                postedData.wdeRecordId = temp;
            }
            else
            {
                postedData.wdeRecordId = -1;
            }
            postedData.decDescription = Request.Form["decDescription"];
            string txtHour = Request.Form["fromHour"];
            string txtMinutes = Request.Form["fromMinutes"];
            string txtHourTo = Request.Form["toHour"];
            string txtMinutesTo = Request.Form["toMinutes"];
            int hour = -1;
            int minutes = -1;
            int hourTo = -1;
            int minutesTo = -1;
            // Each time part is copied only when it is present and numeric; otherwise the field
            // keeps the value SerializableAvailability gives it.
            if (txtHour != null && txtHour.Trim().Length > 0 && Int32.TryParse(txtHour, out hour))
            {
                postedData.fromHour = hour;
            }
            if (txtMinutes != null && txtMinutes.Trim().Length > 0 && Int32.TryParse(txtMinutes, out minutes))
            {
                postedData.fromMinutes = minutes;
            }
            if (txtHourTo != null && txtHourTo.Trim().Length > 0 && Int32.TryParse(txtHourTo, out hourTo))
            {
                postedData.toHour = hourTo;
            }
            if (txtMinutesTo != null && txtMinutesTo.Trim().Length > 0 && Int32.TryParse(txtMinutesTo, out minutesTo))
            {
                postedData.toMinutes = minutesTo;
            }
            // Each radio group posts a single value, so at most one flag of each pair is true, and
            // both are false when the group was not posted.
            postedData.radioAny = (Request.Form["radioDaysOfYear"] == "radio_any");
            postedData.radioCustom = (Request.Form["radioDaysOfYear"] == "radio_custom");
            postedData.radioAllTheDay = (Request.Form["radioHours"] == "radio_alltheday");
            postedData.radioPartialDay = (Request.Form["radioHours"] == "radio_partialday");
            string chkOnWeekDays = Request.Form["chkOnWeekDays"];            
            // The checkboxes share the name chkOnWeekDays, so the checked values arrive
            // comma-joined. For example, "2,8" yields two entries with IsSelected true, and
            // unchecked days are not listed.
            if (chkOnWeekDays != null && chkOnWeekDays != string.Empty)
            {
                string[] chkDays = chkOnWeekDays.Split(',');
                for (int i = 0; i < chkDays.Length; i++)
                {
                    // int.Parse throws on a non-numeric entry; the expected values are the
                    // checkbox keys written by RenderAvailabilityDetailsDaysOfWeek.
                    int dayOfWeekId = int.Parse(chkDays[i]);
                    SerializableAvailabilityDaysOfWeek serializableDayOfWeek = new SerializableAvailabilityDaysOfWeek();
                    serializableDayOfWeek.DayOfWeekID = dayOfWeekId;
                    serializableDayOfWeek.IsSelected = true;
                    postedData.chkOnWeekDays.Add(serializableDayOfWeek);
                }
            }
            // The comma-separated day numbers are passed back unchanged.
            postedData.hiddenCalendarDays = Request.Form["hiddenCalendarDays"];
            JavaScriptSerializer serializer_posted = new JavaScriptSerializer();
            AvailabilityActionsMessageRenderer resultForJSsave = new AvailabilityActionsMessageRenderer();
            resultForJSsave.result = message;
            resultForJSsave.submitted_data = postedData;
            return serializer_posted.Serialize(resultForJSsave);
        }

        #region Private methods
        /// <summary>
        /// Groups day numbers, which are offsets from 1999-12-31 so that 1 is 2000-01-01, into runs
        /// of consecutive dates and appends one interval per run. For example, "1,2,3,10" gives
        /// 2000-01-01..2000-01-03 and 2000-01-10..2000-01-10. The numbers are expected in ascending
        /// order, and the caller only passes a non-empty array.
        /// </summary>
        private void fillIntervalsFromCalendar(string[] chosenCalendarDates, IList<IAvailabilityInterval> intervals)
        {
            // Starting from DateTime.MinValue makes the first date's gap larger than one day, so
            // the first iteration always opens an interval before StopDate is written.
            DateTime previousSelectedDate = DateTime.MinValue;
            DateTime currentDate;
            DateTime firstDateInTheYear = new DateTime(1999, 12, 31); 
            IAvailabilityInterval actualInterval = null;

            for (int i = 0; i < chosenCalendarDates.Length; i++)
            {
                currentDate = firstDateInTheYear.AddDays(int.Parse(chosenCalendarDates[i]));
                // A gap of more than one day closes the current run and opens a new one; a gap of
                // exactly one day, or a repeated day, only extends the current run.
                if (currentDate.Subtract(previousSelectedDate).Days > 1)
                {
                    if (actualInterval != null)
                    {
                        intervals.Add(actualInterval);
                    }
                    // Each run gets a fresh interval from the manager, and that interval joins the
                    // list only once the run is closed.
                    actualInterval = RecipientsManager.Instance.CreateNewAvailabilityInterval();                    
                    actualInterval.StartDate = currentDate;
                }
                previousSelectedDate = currentDate;
                // StopDate follows every date, so a single isolated day gives an interval whose
                // start and stop are equal.
                actualInterval.StopDate = currentDate;                
            }
            // The last run is never closed inside the loop, so it is added here.
            intervals.Add(actualInterval);
        }

        /// <summary>
        /// Handles the one postback action named by wdeUserAction: "saving" validates and stores an
        /// availability, "deleting" removes one, and any other value does nothing. Results reach
        /// the client through genMessage and gcsConnector.
        /// </summary>
        private void ActionProcess()
        {            
            IRecipientsManager recipientsManager = RecipientsManager.Instance;
            object wdeUserAction = Request.Form.Get("wdeUserAction");
            // int.Parse throws if wdeRecordId is missing or non-numeric, and both actions depend
            // on this value.
            int wdeRecordId = int.Parse(Request.Form.Get("wdeRecordId").ToString());
            IAvailability editingOrNewAvailability = null;
            string errorMessage = string.Empty;
            // The action name is compared lower-cased and trimmed, so "Saving " also matches.
            switch (StringHelper.ToLowerInvariant(wdeUserAction.ToString()).Trim())
            {
                case "saving":
                    #region Saving
                    bool correctData = true;
                    // A positive id loads the existing record; zero or -1 creates a new one, which
                    // gets its ID when it is saved.
                    if (wdeRecordId > 0)
                    {
                        editingOrNewAvailability = recipientsManager.GetAvailability(wdeRecordId);
                    }
                    else
                    {
                        editingOrNewAvailability = recipientsManager.CreateNewAvailability();
                    }
                    string description = Request.Form["decDescription"];
                    // Each later check runs only while correctData is still true, so errorMessage
                    // keeps the first failure found.
                    if (description != null && description.Trim().Length > 0)
                    {
                        editingOrNewAvailability.Description = description;
                    }
                    else
                    {
                        correctData = false;
                        errorMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1146);
                    }
                    int fromHour = -1;
                    int fromMinutes = -1;
                    int toHour = -1;
                    int toMinutes = -1;
                    string daysOfDayRadioValue = Request.Form["radioHours"];
                    // All the day is stored as 00:00 to 23:59, the same pair that
                    // AvailabilityToSerialize recognizes when it ticks the all-the-day radio
                    // again.
                    if (daysOfDayRadioValue == "radio_alltheday")
                    {
                        fromHour = 0;
                        fromMinutes = 0;
                        toHour = 23;
                        toMinutes = 59;
                    }
                    else
                    {
                        if (correctData)
                        {
                            string txtHour = Request.Form["fromHour"];
                            // A missing or blank hour leaves -1, which fails the 0..23 range
                            // check; a non-numeric hour makes TryParse write 0, which passes.
                            if (txtHour != null && txtHour.Trim().Length > 0 && Int32.TryParse(txtHour, out fromHour))
                            {
                            }
                            if (fromHour < 0 || fromHour > 23)
                            {
                                correctData = false;
                                errorMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1285);
                            }
                        }
                        if (correctData)
                        {
                            string txtMinutes = Request.Form["fromMinutes"];
                            if (txtMinutes != null && txtMinutes.Trim().Length > 0 && Int32.TryParse(txtMinutes, out fromMinutes))
                            {
                                // Start minutes round down to the 5-minute grid of the select
                                // lists, so 17 becomes 15 and 59 becomes 55.
                                if (fromMinutes % 5 != 0)
                                {
                                    fromMinutes = fromMinutes - fromMinutes % 5;
                                }
                            }
                            // The 0..59 check still applies after rounding, so a posted 75 stays
                            // 75 (it is already a multiple of 5) and fails.
                            if (fromMinutes < 0 || fromMinutes > 59)
                            {
                                correctData = false;
                                errorMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1285);
                            }
                        }
                        if (correctData)
                        {
                            string txtHourTo = Request.Form["toHour"];
                            if (txtHourTo != null && txtHourTo.Trim().Length > 0 && Int32.TryParse(txtHourTo, out toHour))
                            {
                            }
                            // The end hour is validated the same way as the start hour, but with
                            // its own dictionary message.
                            if (toHour < 0 || toHour > 23)
                            {
                                correctData = false;
                                errorMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1286);
                            }
                        }
                        if (correctData)
                        {
                            string txtMinutesTo = Request.Form["toMinutes"];
                            if (txtMinutesTo != null && txtMinutesTo.Trim().Length > 0 && Int32.TryParse(txtMinutesTo, out toMinutes))
                            {
                                if (fromMinutes % 5 != 0)
                                {
                                    fromMinutes = fromMinutes + (5 - fromMinutes % 5);
                                }
                            }
                            // The end minute is kept as posted, so 59 from the select list stays
                            // 59 and can close a range at 23:59.
                            if (toMinutes < 0 || toMinutes > 59)
                            {
                                correctData = false;
                                errorMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1286);
                            }
                        }
                    }
                    if (correctData)
                    {
                        // Both times are pinned to 2001-01-01, so the values carry only the chosen
                        // time of day.
                        editingOrNewAvailability.StartTime = new DateTime(2001, 1, 1, fromHour, fromMinutes, 0);
                        editingOrNewAvailability.StopTime = new DateTime(2001, 1, 1, toHour, toMinutes, 0);
                    }
                    if (correctData)
                    {
                        string chkOnWeekDays = Request.Form["chkOnWeekDays"];
                        // DaysOfWeek is reset to the None value first, converted through int, so
                        // days ticked in an earlier save are cleared. Each posted checkbox value
                        // is then ORed in, so "2,8" gives 10.
                        editingOrNewAvailability.DaysOfWeek = (AvailabilityDaysOfWeek)(int)(ResponsivityPeriodDaysOfWeek.None);
                        if (chkOnWeekDays != null && chkOnWeekDays.Length > 0)
                        {
                            string[] chkDays = chkOnWeekDays.Split(',');
                            for (int i = 0; i < chkDays.Length; i++)
                            {
                                int selected_day = int.Parse(chkDays[i]);
                                editingOrNewAvailability.DaysOfWeek = (AvailabilityDaysOfWeek)((int)editingOrNewAvailability.DaysOfWeek | selected_day);
                            }
                        }
                    }
                    if (correctData)
                    {
                        string daysOfYearRadioValue = Request.Form["radioDaysOfYear"];
                        string hiddenCalendarDays = Request.Form["hiddenCalendarDays"];
                        // A missing days-of-year choice is reported with the same dictionary
                        // message as a missing description.
                        if (daysOfYearRadioValue == null)
                        {
                            correctData = false;
                            errorMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1146);
                        }
                        if (correctData)
                        {
                            // The existing intervals are cleared so that an edit replaces the date
                            // ranges instead of adding to them.
                            editingOrNewAvailability.Intervals.Clear();
                            // Custom with at least one day selected is turned into runs of dates.
                            // "Any", or custom with no days, stores one interval from 2000-01-01
                            // to 2000-12-31, the year in which day numbers 1 to 366 fall.
                            if (daysOfYearRadioValue != "radio_any" && hiddenCalendarDays != null && hiddenCalendarDays.Trim().Length > 0)
                            {
                                string[] chosenCalendarDates = hiddenCalendarDays.Split(',');                                
                                fillIntervalsFromCalendar(chosenCalendarDates, editingOrNewAvailability.Intervals);
                            }
                            else
                            {
                                IAvailabilityInterval interval = recipientsManager.CreateNewAvailabilityInterval();
                                interval.StartDate = new DateTime(2000, 1, 1);
                                interval.StopDate = new DateTime(2000, 12, 31);
                                editingOrNewAvailability.Intervals.Add(interval);
                            }
                        }
                    }
                    // RecordId stays -1 unless the save succeeds, and then it becomes the stored
                    // ID.
                    gcsConnector.RecordId = "-1";
                    if (correctData)
                    {
                        try
                        {
                            // Any exception from saving or logging becomes the error message
                            // instead of failing the request.
                            recipientsManager.SaveAvailability(editingOrNewAvailability);
                            gcsConnector.RecordId = editingOrNewAvailability.ID.ToString();
                            ActivityLoggingManager.Instance.SaveData(_userNameForLogging, _groupNameForLogging, ActivityFunctionalityEnumeratedAction.SystemSettings_Recipient_Availability_ModifyExistingAvailability, editingOrNewAvailability.Description);
                        }
                        catch (Exception ex)
                        {
                            correctData = false;
                            errorMessage = ex.Message;
                        }
                    }
                    // On any failure the client gets the submitted values back under
                    // "error_on_save", together with the message text.
                    if (!correctData)
                    {
                        genMessage.Text = errorMessage;
                        gcsConnector.UserAction = "saving";
                        gcsConnector.UserActionResult = SerializePostedData("error_on_save");
                    }
                    break;
                #endregion
                case "deleting":
                    #region Deleting
                    bool deleted = true;
                    try
                    {
                        // The description is read before deleting so that the log entry can still
                        // name the removed availability.
                        IAvailability availabilityToDelete = recipientsManager.GetAvailability(wdeRecordId);
                        string availableAvailabilityToDeleteDescription = availabilityToDelete.Description;
                        recipientsManager.DeleteAvailability(wdeRecordId);
                        ActivityLoggingManager.Instance.SaveData(_userNameForLogging, _groupNameForLogging, ActivityFunctionalityEnumeratedAction.SystemSettings_Recipient_Availability_DeleteAnAvailability, availableAvailabilityToDeleteDescription);
                    }
                    catch (Ixvoto.Common.BusinessLayerException ex)
                    {
                        deleted = false;
                        // A business error that carries a dictionary label is shown in the user's
                        // language; otherwise the raw exception message is used.
                        if (ex.DictionaryLabelId.HasValue)
                        {
                            errorMessage = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, ex.DictionaryModuleId.Value, ex.DictionaryLabelId.Value);
                        }
                        else
                        {
                            errorMessage = ex.Message;
                        }
                    }
                    catch (Exception ex)
                    {
                        deleted = false;
                        errorMessage = ex.Message;
                    }
                    // On failure the action name and record id are handed back through
                    // gcsConnector with the message.
                    if (!deleted)
                    {
                        genMessage.Text = errorMessage;
                        gcsConnector.UserAction = "deleting";
                        gcsConnector.RecordId = wdeRecordId.ToString();
                    }
                    break;
                #endregion
            }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // The logging names are read before any action runs, so both the saving and the
            // deleting log entries carry them.
            IUser editingUser = (IUser)Session["WebUser"];
            if (editingUser != null)
            {
                _userNameForLogging = editingUser.Name;
                _groupNameForLogging = editingUser.UserGroupName;
            }
            // Tells the connector which form fields make up a record, including the week-day list
            // whose items use DayOfWeekID and IsSelected. The names match the
            // SerializableAvailability fields and the posted form fields, and the string is
            // HTML-encoded before it is assigned.
            this.gcsConnector.RecordStruct = HttpContext.Current.Server.HtmlEncode("{recid:\"wdeRecordId\", description:\"decDescription\",hiddenCalendarDays:\"hiddenCalendarDays\",fromHour:\"fromHour\",fromMinutes:\"fromMinutes\",toHour:\"toHour\",toMinutes:\"toMinutes\", radioAllTheDay:\"radioAllTheDay\", radioPartialDay:\"radioPartialDay\",radioAny:\"radioAny\", radioCustom:\"radioCustom\", \"chkOnWeekDays\":{subid:\"DayOfWeekID\", subvalue:\"IsSelected\" }}");
            if (IsPostBack)
            {
                // While data acquisition is running no change is processed; the posted values are
                // sent back as a failed save with a dictionary message.
                if (SupervisorManager.Instance.GetDataAcquisitionStatus() == DataAcquisitionStatus.Running)
                {
                    genMessage.Text = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 431);
                    gcsConnector.UserAction = "saving";
                    gcsConnector.UserActionResult = SerializePostedData("error_on_save");
                }
                else
                {
                    ActionProcess();
                }
            }

            #region Availabilities list
            // The grid is given AvailabilityToSerialize as its converter for the availability
            // objects listed below.
            GenericGrid.GetObjectToSerialize myGcon = AvailabilityToSerialize;
            this.gGridAvailabilities.objectTransformator = myGcon;
            IList<object> valuesForGrid = new List<object>();
            IRecipientsManager recipientsManager = RecipientsManager.Instance;
            // The list is read after ActionProcess, so a save or delete from this postback is
            // already reflected.
            IList<IAvailability> availabilities = recipientsManager.GetAllAvailabilities();
            foreach (IAvailability availability in availabilities)
            {
                // Never technical routes available selectable for editing
                if (availability.Type != RouteAvailabilityType.Technical)
                    valuesForGrid.Add(availability);
            }
            this.gGridAvailabilities.ObjectList = valuesForGrid;
            #endregion
            // The detail inputs are rebuilt on every request, postback or not, and the labels are
            // set afterwards.
            RenderAvailabilityDetails();
            SetLabels();
        }

        /// <summary>
        /// Builds each table row of the detail form as HTML text in its own Literal; the name
        /// attributes emitted here are the keys that ActionProcess and SerializePostedData read
        /// from Request.Form.
        /// </summary>
        protected void RenderAvailabilityDetails()
        {
            RenderAvailabilityDetailsInputName();
            RenderAvailabilityDetailsHoursFromTo();
            RenderAvailabilityDetailsDaysOfWeek();
            RenderAvailabilityDetailsDaysOfYear();
        }

        protected void RenderAvailabilityDetailsInputName()
        {
            StringBuilder strb = new StringBuilder();
            strb.Append(@"<tr class=""inputtext"">");
            strb.Append(string.Format(@"<th><label>{0}</label></th>", DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode,1,196)));
            // decDescription is the field that must be non-blank when saving.
            strb.Append(@"<td><input id=""decDescription"" name=""decDescription"" type=""text""  /></td>");
            strb.Append(@"</tr>");
            availabilityDatailsNameTexBox.Text = strb.ToString();
        }

        protected void RenderAvailabilityDetailsHoursFromTo()
        {
            StringBuilder strb = new StringBuilder();
            strb.Append(@"<tr>");
            strb.Append(string.Format(@"<th><label>{0}</label></th>", DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode,0,222)));
            strb.Append(@"<td>");
            strb.Append(@"<table class=""timefromto"">");
            // The radioHours values radio_alltheday and radio_partialday are the strings that
            // ActionProcess and SerializePostedData compare against, and all the day is checked by
            // default.
            String availabilityDatailsHoursFromTo = @"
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
            // This fills the two radio labels. {0} and {1} are the template's only braces, so any
            // brace added to the template would break string.Format.
            availabilityDatailsHoursFromTo = string.Format(availabilityDatailsHoursFromTo, DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 1311), DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 177));
            strb.Append(availabilityDatailsHoursFromTo);
            strb.Append(@"<tr><td>");
            strb.Append(string.Format(@"<label>{0}:</label>", DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode,0,10)));
            strb.Append(GetHtmlSelectForHoursSelection("fromHour"));
            strb.Append(" : ");
            strb.Append(GetHtmlSelectForMinutesSelection("fromMinutes"));
            strb.Append(@"</td></tr>");
            strb.Append("<tr><td>");
            strb.Append(string.Format(@"<label>{0}:</label>", DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode,0,11)));
            strb.Append(GetHtmlSelectForHoursSelection("toHour"));
            strb.Append(" : ");
            strb.Append(GetHtmlSelectForMinutesSelection("toMinutes"));
            strb.Append(@"</td></tr>");
            availabilityDatailsHoursFromTo = @"
            </TBODY></TABLE>         
            </TD>
            </TR>
            </TBODY>
            </TABLE>
            </td></tr>";
            strb.Append(availabilityDatailsHoursFromTo);
            strb.Append(@"</table>");
            strb.Append(@"</td>");
            strb.Append(@"</tr>");
            this.availabilityDatailsHoursFromTo.Text = strb.ToString();
        }

        /// <summary>
        /// Emits a select of 24 options with values 0 to 23 and two-digit text such as 07, with 0
        /// preselected.
        /// </summary>
        protected string GetHtmlSelectForHoursSelection(string SelectHtmlAttributeName)
        {
            StringBuilder strb=new StringBuilder();
            strb.Append(string.Format(@"<select id=""{0}"" name=""{0}"">",SelectHtmlAttributeName));
            strb.Append(string.Format(@"<option value=""{0}"" selected>{1:00}</option>",0, 0));
            for (int i=1;i<24;i++)
            {
                strb.Append(string.Format(@"<option value=""{0}"">{1:00}</option>", i, i));
            }
            strb.Append(@"</select>");
            return strb.ToString();
        }

        /// <summary>
        /// Emits 13 options, 00 to 55 in steps of 5 and then 59, which lets an end time of 23:59
        /// match the all-the-day range.
        /// </summary>
        protected string GetHtmlSelectForMinutesSelection(string SelectHtmlAttributeName)
        {
            StringBuilder strb=new StringBuilder();
            strb.Append(string.Format(@"<select id=""{0}"" name=""{0}"">",SelectHtmlAttributeName));
            strb.Append(string.Format(@"<option value=""{0}"" selected>{1:00}</option>",0, 0));
            for (int minute=5;minute<60;minute+=5)
            {
                strb.Append(string.Format(@"<option value=""{0}"">{1:00}</option>", minute, minute));
            }
            strb.Append(string.Format(@"<option value=""{0}"">{1:00}</option>",59, 59));
            strb.Append(@"</select>");
            return strb.ToString();
        }
                
        protected void RenderAvailabilityDetailsDaysOfWeek()
        {
            // Each key is a single-bit value that becomes a checkbox value and is ORed into
            // DaysOfWeek on save; the labels come from dictionary items.
            Dictionary<int, string> daysOfWeek = new Dictionary<int, string>();
            daysOfWeek.Add(2, DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode,0,13));
            daysOfWeek.Add(4, DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode,0,14));
            daysOfWeek.Add(8, DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode,0,15));
            daysOfWeek.Add(16, DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode,0,16));
            daysOfWeek.Add(32, DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode,0,17));
            daysOfWeek.Add(64, DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode,0,18));
            daysOfWeek.Add(1, DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode,0,12));
            

            StringBuilder strb = new StringBuilder();
            strb.Append(@"<tr>");
            strb.Append(string.Format(@"<th><label>{0}</label></th>", DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 793)));
            strb.Append(@"<td>");
            strb.Append(@"<table class=""optsgroup""><tbody>");
            foreach (KeyValuePair<int, string> kvp in daysOfWeek)
            {
                // All checkboxes share the name chkOnWeekDays, so the browser posts the checked
                // keys comma-joined; the key suffix keeps each id distinct.
                strb.AppendFormat(@"<tr><td><input name=""chkOnWeekDays"" id=""chkOnWeekDays_{0}"" type=""checkbox"" value=""{0}"" /></td><td><label>{1}</label></td></tr>", kvp.Key, kvp.Value);
            }
            strb.Append(@"</tbody></table>");
            strb.Append(@"</td>");
            strb.Append(@"</tr>");
            this.availabilityDetailsDaysOfWeek.Text = strb.ToString();
        }

        /// <summary>
        /// Renders the any/custom radio pair and, for custom, an image button that opens
        /// YearCalendar.aspx in a new window and returns false so the form is not submitted. It
        /// also renders the hidden field hiddenCalendarDays, which is read on save as
        /// comma-separated day numbers.
        /// </summary>
        protected void RenderAvailabilityDetailsDaysOfYear()
        {
            string anyDaysLabel = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 0, 202);
            string daysLabel = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 177);
            StringBuilder strb = new StringBuilder();
            strb.Append(@"<tr>");
            strb.Append(string.Format(@"<th><label>{0}</label></th>", DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 1327)));
            strb.Append(@"<td>");
            strb.Append(@"<table class=""optsgroup""><tbody>");
            // radio_any is checked by default, which saves as the whole-year interval.
            strb.Append(string.Format(@"<tr><td><input name=""radioDaysOfYear"" id=""radioAny"" type=""radio""  checked  value=""radio_any"" /></td><td><label>{0}</label></td></tr>", anyDaysLabel));
            strb.Append(string.Format(@"<tr><td><input name=""radioDaysOfYear"" id=""radioCustom"" type=""radio"" value=""radio_custom"" /></td><td><label>{0}</label></td>
                    <td>
                    <input name=""popupCalendarDays"" id=""popupCalendarDays"" type=""image"" src=""/media/img/Entities/Items/Task.gif"" 
                      value="""" onclick=""javascript: var popupCalendarWindow = window.open('YearCalendar.aspx', '_blank', 'width=750, height=325, resizable=yes, scrollbars=auto, status=no'); 
                      popupCalendarWindow.focus(); return false;""/>
                      <input name=""hiddenCalendarDays"" id=""hiddenCalendarDays"" type=""hidden"" value="""" />  
                    </td>
                    </tr>", daysLabel));
            strb.Append(@"</tbody></table>");
            strb.Append(@"</td>");
            strb.Append(@"</tr>");
            this.availabilityDetailsDaysOfYear.Text = strb.ToString();
        }
        #region SetLabels
        /// <summary>
        /// Settings of Labels and Titles
        /// </summary>
        protected override void SetLabels()
        {
            // Called explicitly at the end of Page_Load, after the grid's object list has been
            // assigned.
            this.AvailabilitiesListTitle.InnerText = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode,1,1191);
            this.colAvailabilityName.HeaderText = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode,1,196);            
            this.AvailabilityDetailsTitle.InnerText = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 556);
            this.gGridAvailabilities.EmptyDataMessage = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 1158);
        }
        #endregion

        #region SetImages
        /// <summary>
        /// Settings of Images. It is called from the function SetLabels of the class WebPage.
        /// </summary>
        protected override void SetImages()
        {            
        }
        #endregion
      
        #region SetTitle
        /// <summary>
        /// Method to set the Title of the page
        /// </summary>
        protected override void SetTitle()
        {
            // Reads the culture code straight from Session["UserCultureCode"] and adds three
            // levels and no step.
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], 1, 1039));
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], 1, 49));
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], 1, 1190));
        }
        #endregion

        /// <summary>
        /// Converts one IAvailability, passed as object, into the SerializableAvailability shape
        /// that the form fields use; the cast throws for any other type.
        /// </summary>
        private static object AvailabilityToSerialize(object o)
        {
            IAvailability original = (IAvailability)o;
            #region Converting
            SerializableAvailability result = new SerializableAvailability();

            result.wdeRecordId = original.ID;
            result.decDescription = original.Description;
            // FitsAllTheYear decides the days-of-year radio, and radioCustom is always its
            // opposite.
            result.radioAny = original.FitsAllTheYear;
            result.radioCustom = !result.radioAny;
            // 00:00 to 23:59 is the all-the-day pair written by ActionProcess, so it sets
            // radioAllTheDay and zeroes the time fields. Any other range keeps its hours and
            // minutes and sets radioPartialDay.
            if (original.StartTime.Hour == 00 && original.StartTime.Minute == 00 && original.StopTime.Hour == 23 && original.StopTime.Minute == 59)
            {
                result.fromHour = 0;
                result.fromMinutes = 0;
                result.toHour = 0;
                result.toMinutes = 0;
                result.radioAllTheDay = true;
                result.radioPartialDay = false;
            }
            else
            {
                result.fromHour = original.StartTime.Hour;
                result.fromMinutes = original.StartTime.Minute;
                result.toHour = original.StopTime.Hour;
                result.toMinutes = original.StopTime.Minute;
                result.radioAllTheDay = false;
                result.radioPartialDay = true;
            }
            result.hiddenCalendarDays = string.Empty;
            // Custom years are expanded back into day numbers counted from 1999-12-31, the reverse
            // of fillIntervalsFromCalendar; an interval 2000-01-01..2000-01-03 gives "1,2,3".
            if (!result.radioAny)
            {
                DateTime firstDateInTheYear = new DateTime(1999, 12, 31);
                int intervalLenghtInDays = 0;
                int dayInTheYear;
                for (int i = 0; i < original.Intervals.Count; i++)
                {
                    // Days is the whole-day difference, so the inner loop runs Days+1 times to
                    // include both the start date and the stop date.
                    intervalLenghtInDays = (original.Intervals[i].StopDate.Subtract(original.Intervals[i].StartDate)).Days;
                    for (int x = 0; x <= intervalLenghtInDays; x++)
                    {
                        // Each day's number is its offset from 1999-12-31, so 2000-02-01 becomes
                        // 32.
                        dayInTheYear = (original.Intervals[i].StartDate.AddDays(x)).Subtract(firstDateInTheYear).Days;
                        result.hiddenCalendarDays = result.hiddenCalendarDays + "," + dayInTheYear.ToString();
                    }
                }
                if (result.hiddenCalendarDays.Length > 0)
                {
                    // Every number is appended with a leading comma, so the first character is
                    // dropped.
                    result.hiddenCalendarDays = result.hiddenCalendarDays.Substring(1);
                }
            }

            SerializableAvailabilityDaysOfWeek convertedDaysOfWeek;
            // Every AvailabilityDaysOfWeek value is listed, with IsSelected true when all of its
            // bits are set in DaysOfWeek. With DaysOfWeek 10, a member of value 2 or 8 is selected
            // and one of value 4 is not.
            foreach (int dayOfWeek in Enum.GetValues(typeof(AvailabilityDaysOfWeek)))
            {
                convertedDaysOfWeek = new SerializableAvailabilityDaysOfWeek();
                convertedDaysOfWeek.DayOfWeekID = dayOfWeek;
                if (((int)original.DaysOfWeek & dayOfWeek) == dayOfWeek)
                {
                    convertedDaysOfWeek.IsSelected = true;
                }
                else
                {
                    convertedDaysOfWeek.IsSelected = false;
                }
                // Members whose value equals Every or None of ResponsivityPeriodDaysOfWeek are
                // left out, so those two values never appear in the list.
                if ((convertedDaysOfWeek.DayOfWeekID != Convert.ToInt32(ResponsivityPeriodDaysOfWeek.Every)) 
                    && (convertedDaysOfWeek.DayOfWeekID != Convert.ToInt32(ResponsivityPeriodDaysOfWeek.None)))
                        result.chkOnWeekDays.Add(convertedDaysOfWeek);
            }
            return result;
            #endregion
        }
    }

}
