/*
 * Builds the scheduler periodicity editor. On each request it fills five option values with
 * localized names, writes the periodicity selector and one HTML fragment per periodicity into page
 * literals, and hands the task list to a grid through TaskToSerialize, which turns each stored
 * task back into form field values. On a postback when the scheduler is not running, a "saving"
 * action loads the posted task, copies the form into it with assignValues and saves it. A failed
 * save returns a JSON message. Next and last print times are unpadded "day/month/year hour:minute"
 * strings from per-periodicity routines that share a days-per-month table and a Monday-first
 * weekday number. The form field names written by the render methods, read by assignValues and
 * CalcolaNextTimeFromGUI, and listed in the connector's field map must stay identical.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Web.Script.Serialization;
using Ixvoto.Business;
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Dictionary;
using Ixvoto.Enums;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Presentation.Web.UC;

using Ixvoto.BusinessObjects.Authentication;
using Ixvoto.Renvora;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Scheduler;
using Ixvoto.Renvora.Presentation.Web.UC;
 

namespace Ixvoto.Presentation.Web.Settings
{
    public class Scheduler_Periodicity : WebPage
    {
        /// <summary>
        /// Pairs the numeric value posted by the recurrence select with its localized label. The
        /// five instances below are filled again by prepareComboItems on every request, because
        /// page fields do not survive between requests.
        /// </summary>
        private struct ComboItemParams
        {
            public short Value;
            public string Name;
        };

        /// <summary>
        /// Values 0 to 4, in the order monthly by day, monthly by weekday, weekly, daily and
        /// hourly. assignValues compares the posted recurrence with these values and
        /// TaskToSerialize writes them back, so both rely on prepareComboItems having run earlier
        /// in the same request.
        /// </summary>
        ComboItemParams _cItem_Periodicity_Monthly_DayOfMonth;
        ComboItemParams _cItem_Periodicity_Monthly_DayOfWeek;
        ComboItemParams _cItem_Periodicity_Weekly;
        ComboItemParams _cItem_Periodicity_Daily;
        ComboItemParams _cItem_Periodicity_Hourly;

        protected ToolBar ToolBar1;
        protected Ixvoto.Presentation.Web.UC.GeneralMessage genMessage;
        protected System.Web.UI.HtmlControls.HtmlGenericControl TasksListTitle;
        protected Ixvoto.Presentation.Web.UC.GenericGrid gGridTasks;
        protected Ixvoto.Presentation.Web.UC.GenericText colTaskName;
        protected Ixvoto.Presentation.Web.UC.GenericText colTaskDescription;
        /// <summary>
        /// Receives the field map set in Page_Load and the id of the task being saved. When a save
        /// fails, it also receives the action name and the JSON result built by
        /// SerializePostedData.
        /// </summary>
        protected Ixvoto.Presentation.Web.UC.GenericClientServerConnector gcsConnector;
        protected System.Web.UI.HtmlControls.HtmlGenericControl TaskDetailsTitle;
        protected System.Web.UI.WebControls.Literal litPeriodicityTypes;
        protected System.Web.UI.WebControls.Literal litMonthly_DayOfMonth;
        protected System.Web.UI.WebControls.Literal litMonthly_DayOfWeek;
        protected System.Web.UI.WebControls.Literal litWeekly;
        protected System.Web.UI.WebControls.Literal litDaily;
        protected System.Web.UI.WebControls.Literal litHourly;
        protected Ixvoto.Renvora.Presentation.Web.UC.SubtabMenuScheduler SubtabMenuScheduler1;
        protected Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;

        // User and Group Name for LOGGING
        string _userNameForLogging = string.Empty;
        string _groupNameForLogging = string.Empty;

        #region RenderHTML

        /// <summary>
        /// Visualizza due combo con la scelta delle Ore e Minuti sotto il titolo 'Ore'
        /// </summary>
        /// <param name="sbBuild"></param>
        /// <param name="suffix"></param>
        private void renderHours(StringBuilder sbBuild, string suffix)
        {
            // Delegates with no checkbox, so the title is a plain label. The monthly, weekly and
            // daily sections use this form.
            renderHours(sbBuild, false, suffix);
        }

        /// <summary>
        /// Visualizza due combo con la scelta delle Ore e Minuti sotto il titolo 'Ore'
        /// </summary>
        /// <param name="sbBuild"></param>
        private void renderHours(StringBuilder sbBuild, bool renderCheckBox, string suffix)
        {

            string cultureCode = SessionHelper.CultureCode;

            // Apertura tag TH
            sbBuild.Append("<tr><th>");

            // Visualizzazione Titolo 'Ore'
            string s = DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TTaskParameter, (int)RenvoraPropertyEnumeratedType.TPrSettingsSchedulerHour);

            // The checkbox form is used only by the hourly section. assignValues and
            // CalcolaNextTimeFromGUI test only whether the field named selectHour plus the suffix
            // is present, because an unchecked box is not posted.
            if (renderCheckBox)
            {
                string chk = "";
                
                //Per la prima ora di stampa non si prevede la sua rimozione.
                if (suffix == "_4a") chk = "disabled=disabled checked=checked";

                // Browsers do not submit disabled inputs, so selectHour_4a never reaches the
                // server even though it is shown checked. The save path treats slot a as always
                // enabled and does not read this field.
                sbBuild.AppendFormat("<input name=\"{0}\" id=\"{0}\" type=\"checkbox\" {1} /> ", "selectHour" + suffix, chk);

                sbBuild.Append(s);
                sbBuild.Append("</th><td>");
            }
            else
            {
                sbBuild.Append("<label>");
                sbBuild.Append(s);
                sbBuild.Append("</label></th>");

                sbBuild.Append("<td style=\"white-space: nowrap\">");
            }

            // Combo Ore
            sbBuild.AppendFormat("<select name=\"{0}\" id=\"{0}\">", "hour" + suffix);
            sbBuild.Append("<option selected=\"selected\" value=\"0\">00</option>");
            // Hour options run from 0 to 23. Values are unpadded numbers while the visible text is
            // zero padded, so value 7 shows as 07 and posts as 7.
            for (int i = 1; i < 24; i++)
            {
                sbBuild.AppendFormat("<option value=\"{0}\">{1}</option>", i, i.ToString("00"));
            }
            sbBuild.Append("</select>");

            // Inserimento separatore ':'
            sbBuild.Append("&nbsp;:&nbsp;");

            // Combo Minuti
            sbBuild.AppendFormat("<select name=\"{0}\" id=\"{0}\">", "mins" + suffix);
            sbBuild.Append("<option value=\"0\" selected = \"selected\">00</option>");
            // Minute options are the twelve multiples of five from 0 to 55 (i = 1 gives 5, i = 11
            // gives 55), so only those minutes can be posted and stored.
            for (int i = 1; i < 12; i++)
            {
                sbBuild.AppendFormat("<option value=\"{0}\">{1}</option>", i * 5, (i * 5).ToString("00"));
            }
            sbBuild.Append("</select>");


            sbBuild.Append("</td>");
            sbBuild.Append("</tr>");
        }

        /// <summary>
        /// Visualizza la combo contenente le possibili Periodicita'
        /// </summary>
        private void renderPeriodicityTypes()
        {
            string cultureCode = SessionHelper.CultureCode;

            StringBuilder sbBuild = new StringBuilder();

            sbBuild.Append("<tr id=\"selector\" name=\"selector\" class=\"combomenu\">");
            sbBuild.AppendFormat("<th><label>{0}</label></th><td>", DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TTaskParameter, (int)RenvoraPropertyEnumeratedType.TPrSettingsSchedulerPeriodicity));
            // The select named recurrence posts the chosen _cItem value, 0 to 4, and assignValues
            // branches on it. The first option, monthly by day of month, is preselected and is
            // also what TaskToSerialize reports when a task has no periodicity.
            sbBuild.AppendFormat("<select name=\"{0}\" id=\"{0}\">", "recurrence");

            sbBuild.AppendFormat("<option  selected=\"selected\"  value=\"{0}\">{1}</option>", _cItem_Periodicity_Monthly_DayOfMonth.Value, _cItem_Periodicity_Monthly_DayOfMonth.Name);
            sbBuild.AppendFormat("<option value=\"{0}\">{1}</option>", _cItem_Periodicity_Monthly_DayOfWeek.Value, _cItem_Periodicity_Monthly_DayOfWeek.Name);
            sbBuild.AppendFormat("<option value=\"{0}\">{1}</option>", _cItem_Periodicity_Weekly.Value, _cItem_Periodicity_Weekly.Name);
            sbBuild.AppendFormat("<option value=\"{0}\">{1}</option>", _cItem_Periodicity_Daily.Value, _cItem_Periodicity_Daily.Name);
            sbBuild.AppendFormat("<option value=\"{0}\">{1}</option>", _cItem_Periodicity_Hourly.Value, _cItem_Periodicity_Hourly.Name);

            sbBuild.Append("</select></td></tr>");

            litPeriodicityTypes.Text = sbBuild.ToString();
        }

        /// <summary>
        /// Visualizza la comba contenente le opzioni per la stampa Mensile Giorno del Mese.
        /// </summary>
        private void renderMonthlyDayOfMonthSection()
        {
            string cultureCode = SessionHelper.CultureCode;

            StringBuilder sbBuild = new StringBuilder();

            // Row ids opt0 to opt4 use the same number as their section's recurrence value, and
            // the control suffixes _0 to _4 follow the same numbering. Keep ids, suffixes and
            // _cItem values aligned when adding a section.
            sbBuild.Append("<tr id=\"opt0\" name=\"opt0\"><td></td><td>");

            sbBuild.Append("<table class=\"optsgroup\">");
            sbBuild.Append("<tbody><tr><th><label>");
            sbBuild.Append(DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TTaskParameter, (int)RenvoraPropertyEnumeratedType.TPrSettingsSchedulerDay));
            sbBuild.Append("</label></th>");

            // Select box for DayOfMonth
            sbBuild.Append("<td style=\"white-space: nowrap;\">");
            sbBuild.Append("<select name=\"weekday_0\" id=\"weekday_0\" >");
            sbBuild.Append("<option value=\"1\" selected=\"selected\">1&deg;</option>");
            // Days 2 to 31 follow the preselected 1 for every month. A day beyond the length of
            // the month being scheduled is clamped later by Calcola_NextTime_Month.
            for (int i = 2; i < 32; i++)
            {
                sbBuild.AppendFormat("<option value=\"{0}\" >{0}&deg;</option>", i);
            }
            sbBuild.Append("</select>");

            sbBuild.AppendFormat("&nbsp; {0}", DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TTaskParameter, (int)RenvoraPropertyEnumeratedType.TPrSettingsSchedulerPrintTime));
            sbBuild.Append("</td></tr>");

            // Visualizzazione Ore e Minuti
            renderHours(sbBuild, "_0");

            sbBuild.Append("</tbody></table></td></tr>");

            litMonthly_DayOfMonth.Text = sbBuild.ToString();

        }

       /// <summary>
       /// Visualizza la comba contenente le opzioni per la stampa Mensile Giorno della Settimana.
       /// </summary>
        private void renderMonthlyDayOfWeekSection()
        {
            string cultureCode = SessionHelper.CultureCode;

            StringBuilder sbBuild = new StringBuilder();

            sbBuild.Append("<tr id=\"opt1\" name=\"opt1\"><td></td><td>");

            sbBuild.Append("<table class=\"optsgroup\">");
            sbBuild.Append("<tbody><tr><th><label>");
            sbBuild.Append(DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TTaskParameter, (int)RenvoraPropertyEnumeratedType.TPrSettingsSchedulerDay));
            sbBuild.Append("</label></th>");

            // Select box for DayOfWeek 
            sbBuild.Append("<td style=\"white-space: nowrap;\">");
            // weekday_1a is the ordinal, first to fifth. weekday_1b is the weekday, 1 for Monday
            // to 7 for Sunday, matching the numbers returned by Weekday, which
            // Calcola_NextTime_Month compares against.
            sbBuild.Append("<select name=\"weekday_1a\" id=\"weekday_1a\" >");
            sbBuild.Append("<option value=\"1\" selected=\"selected\">1&deg;</option>");
            sbBuild.Append("<option value=\"2\" >2&deg;</option>");
            sbBuild.Append("<option value=\"3\" >3&deg;</option>");
            sbBuild.Append("<option value=\"4\" >4&deg;</option>");
            sbBuild.Append("<option value=\"5\" >5&deg;</option>");
            sbBuild.Append("</select>&nbsp;");
            sbBuild.Append("<select name=\"weekday_1b\" id=\"weekday_1b\" >");
            sbBuild.AppendFormat("<option value=\"1\" selected=\"selected\">{0}</option>", DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TLogicalWeek, (int)RenvoraPropertyEnumeratedType.TLPrMONDAY));
            sbBuild.AppendFormat("<option value=\"2\">{0}</option>", DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TLogicalWeek, (int)RenvoraPropertyEnumeratedType.TLPrTUESDAY));
            sbBuild.AppendFormat("<option value=\"3\">{0}</option>", DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TLogicalWeek, (int)RenvoraPropertyEnumeratedType.TLPrWEDNESDAY));
            sbBuild.AppendFormat("<option value=\"4\">{0}</option>", DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TLogicalWeek, (int)RenvoraPropertyEnumeratedType.TLPrTHURSDAY));
            sbBuild.AppendFormat("<option value=\"5\">{0}</option>", DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TLogicalWeek, (int)RenvoraPropertyEnumeratedType.TLPrFRIDAY));
            sbBuild.AppendFormat("<option value=\"6\">{0}</option>", DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TLogicalWeek, (int)RenvoraPropertyEnumeratedType.TLPrSATURDAY));
            sbBuild.AppendFormat("<option value=\"7\">{0}</option>", DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TLogicalWeek, (int)RenvoraPropertyEnumeratedType.TLPrSUNDAY));
            sbBuild.Append("</select>");

            sbBuild.AppendFormat("&nbsp; {0}", DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TTaskParameter, (int)RenvoraPropertyEnumeratedType.TPrSettingsSchedulerPrintTime));
            sbBuild.Append("</td></tr>");

            // Visualizzazione Ore e Minuti
            renderHours(sbBuild, "_1");

            sbBuild.Append("</tbody></table></td></tr>");

            litMonthly_DayOfWeek.Text = sbBuild.ToString();
        }

        /// <summary>
        /// Visualizza la comba contenente le opzioni per la stampa Settimanale.
        /// </summary>
        private void renderWeeklySection()
        {   
            string cultureCode = SessionHelper.CultureCode;

            StringBuilder sbBuild = new StringBuilder();

            sbBuild.Append("<tr id=\"opt2\" name=\"opt2\"><td></td><td>");

            sbBuild.Append("<table class=\"optsgroup\">");
            sbBuild.Append("<tbody><tr><th><label>");
            sbBuild.Append(DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TTaskParameter, (int)RenvoraPropertyEnumeratedType.TPrSettingsSchedulerDay));
            sbBuild.Append("</label></th>");

            // Select box for DayOfWeek 
            sbBuild.Append("<td>");
            // Uses the same Monday-first numbering as Weekday. Calcola_NextTime_Week takes this
            // posted value, stored in ReportWeekDay, as its target weekday.
            sbBuild.Append("<select name=\"weekday_2\" id=\"weekday_2\" >");
            sbBuild.AppendFormat("<option value=\"1\" selected=\"selected\">{0}</option>", DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TLogicalWeek, (int)RenvoraPropertyEnumeratedType.TLPrMONDAY));
            sbBuild.AppendFormat("<option value=\"2\">{0}</option>", DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TLogicalWeek, (int)RenvoraPropertyEnumeratedType.TLPrTUESDAY));
            sbBuild.AppendFormat("<option value=\"3\">{0}</option>", DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TLogicalWeek, (int)RenvoraPropertyEnumeratedType.TLPrWEDNESDAY));
            sbBuild.AppendFormat("<option value=\"4\">{0}</option>", DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TLogicalWeek, (int)RenvoraPropertyEnumeratedType.TLPrTHURSDAY));
            sbBuild.AppendFormat("<option value=\"5\">{0}</option>", DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TLogicalWeek, (int)RenvoraPropertyEnumeratedType.TLPrFRIDAY));
            sbBuild.AppendFormat("<option value=\"6\">{0}</option>", DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TLogicalWeek, (int)RenvoraPropertyEnumeratedType.TLPrSATURDAY));
            sbBuild.AppendFormat("<option value=\"7\">{0}</option>", DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TLogicalWeek, (int)RenvoraPropertyEnumeratedType.TLPrSUNDAY));
            sbBuild.Append("</select>");

            sbBuild.Append("</td></tr>");

            // Visualizzazione Ore e Minuti
            renderHours(sbBuild, "_2");

            sbBuild.Append("</tbody></table></td></tr>");

            litWeekly.Text = sbBuild.ToString();
        }
        
        /// <summary>
        /// Visualizza la comba contenente le opzioni per la stampa Giornaliera.
        /// </summary>
        private void renderDailySection()
        {
            string cultureCode = SessionHelper.CultureCode;

            StringBuilder sbBuild = new StringBuilder();

            // Daily has no day choice, only one time row with suffix _3, which is read back as
            // hour_3 and mins_3.
            sbBuild.Append("<tr id=\"opt3\" name=\"opt3\"><td></td><td>");

            sbBuild.Append("<table class=\"optsgroup\">");
            sbBuild.Append("<tbody>");

            // Visualizzazione Ore e Minuti
            renderHours(sbBuild, "_3");

            sbBuild.Append("</tbody></table></td></tr>");

            litDaily.Text = sbBuild.ToString();
        }

        /// <summary>
        /// Visualizza la comba contenente le opzioni per la stampa Lampeggiante.
        /// </summary>
        private void renderHourlySection()
        {
            string cultureCode = SessionHelper.CultureCode;

            StringBuilder sbBuild = new StringBuilder();

            sbBuild.Append("<tr id=\"opt4\"><td></td><td>");

            sbBuild.Append("<table class=\"optsgroup\">");
            sbBuild.Append("<tbody>");

            // Visualizzazione Ore e Minuti
            renderHours(sbBuild, true, "_4a");
            // Four time rows, a to d. Row a is fixed on, and rows b to d count in the schedule
            // only when their checkbox is posted on save.
            renderHours(sbBuild, true, "_4b");
            renderHours(sbBuild, true, "_4c");
            renderHours(sbBuild, true, "_4d");

            sbBuild.Append("</tbody></table></td></tr>");

            litHourly.Text = sbBuild.ToString();
        }

        # endregion

        /// <summary>
        /// Inizializza la struttura con i dati delle periodicita'
        /// </summary>
        private void prepareComboItems()
        {
            // All rendering, assignValues and TaskToSerialize read these values, so this runs
            // first in Page_Load. The numbers are fixed, while the names come from the dictionary
            // for the session culture.
            string cultureCode = SessionHelper.CultureCode;

            _cItem_Periodicity_Monthly_DayOfMonth.Value = 0;
            _cItem_Periodicity_Monthly_DayOfMonth.Name = DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TTaskParameter, (int)RenvoraPropertyEnumeratedType.TPrSettingsSchedulerMonthly);

            _cItem_Periodicity_Monthly_DayOfWeek.Value = 1;
            _cItem_Periodicity_Monthly_DayOfWeek.Name = DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TTaskParameter, (int)RenvoraPropertyEnumeratedType.TPrSettingsSchedulerMonthlyWD);

            _cItem_Periodicity_Weekly.Value = 2;
            _cItem_Periodicity_Weekly.Name = DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TTaskParameter, (int)RenvoraPropertyEnumeratedType.TPrSettingsSchedulerWeekly);

            _cItem_Periodicity_Daily.Value = 3;
            _cItem_Periodicity_Daily.Name = DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TTaskParameter, (int)RenvoraPropertyEnumeratedType.TPrSettingsSchedulerDaily);

            _cItem_Periodicity_Hourly.Value = 4;
            _cItem_Periodicity_Hourly.Name = DictionaryFacade.GetDictionaryItem(cultureCode, (int)Ixvoto.Renvora.Presentation.Common.RenvoraObjectFamilyEnumeratedType.TTaskParameter, (int)RenvoraPropertyEnumeratedType.TPrSettingsSchedulerHourly);
        }

        /// <summary>
        /// Carica nell'oggetto 'theTask' i dati ricevuti dalla presentazione web.
        /// </summary>
        /// <param name="theTask"></param>
        private void assignValues(SchedulerTask theTask)
        {
            // Convert.ToInt16 returns 0 for a missing field and throws FormatException for
            // non-numeric text. Every field is read whatever the chosen periodicity, and a throw
            // here is caught by ActionProcess and reported as a save error.
            short intRecurrence = Convert.ToInt16(Request.Form.Get("recurrence"));
            short intWeekDay_0 = Convert.ToInt16(Request.Form.Get("weekday_0"));
            short intHour_0 = Convert.ToInt16(Request.Form.Get("hour_0"));
            short intMins_0 = Convert.ToInt16(Request.Form.Get("mins_0"));
            short intWeekDay_1_a = Convert.ToInt16(Request.Form.Get("weekday_1a"));
            short intWeekDay_1_b = Convert.ToInt16(Request.Form.Get("weekday_1b"));
            short intHour_1 = Convert.ToInt16(Request.Form.Get("hour_1"));
            short intMins_1 = Convert.ToInt16(Request.Form.Get("mins_1"));
            short intWeekDay_2 = Convert.ToInt16(Request.Form.Get("weekday_2"));
            short intHour_2 = Convert.ToInt16(Request.Form.Get("hour_2"));
            short intMins_2 = Convert.ToInt16(Request.Form.Get("mins_2"));
            short intHour_3 = Convert.ToInt16(Request.Form.Get("hour_3"));
            short intMins_3 = Convert.ToInt16(Request.Form.Get("mins_3"));

            // An unchecked checkbox is not posted, so the presence of the field is the whole test.
            bool blnSelectHour_4_a= null != Request.Form.Get("selectHour_4a");
            short intHour_4_a = Convert.ToInt16(Request.Form.Get("hour_4a"));
            short intMins_4_a = Convert.ToInt16(Request.Form.Get("mins_4a"));

            bool blnSelectHour_4_b = null != Request.Form.Get("selectHour_4b");
            short intHour_4_b = Convert.ToInt16(Request.Form.Get("hour_4b"));
            short intMins_4_b = Convert.ToInt16(Request.Form.Get("mins_4b"));

            bool blnSelectHour_4_c = null != Request.Form.Get("selectHour_4c");
            short intHour_4_c = Convert.ToInt16(Request.Form.Get("hour_4c"));
            short intMins_4_c = Convert.ToInt16(Request.Form.Get("mins_4c"));

            bool blnSelectHour_4_d = null != Request.Form.Get("selectHour_4d");
            short intHour_4_d = Convert.ToInt16(Request.Form.Get("hour_4d"));
            short intMins_4_d = Convert.ToInt16(Request.Form.Get("mins_4d"));
            
            // Previeni da falsi valori.
            theTask.NextPrintTime1 = string.Empty;
            // The extra times, their flags and the recovery flag are cleared first, so only the
            // hourly branch can leave them set. A task switched away from hourly drops its extra
            // times.
            theTask.NextPrintTime2 = string.Empty;
            theTask.NextPrintTime3 = string.Empty;
 
            theTask.ReportEnableTime1= false;
            theTask.ReportEnableTime2 = false;
            theTask.ReportEnableTime3 = false;

            theTask.RerortRecoveryLost = false;

            // The five tests compare against distinct values, so at most one branch runs. An
            // unmatched recurrence leaves the task with only the resets above and keeps its
            // previous class and times.
            if (intRecurrence == _cItem_Periodicity_Monthly_DayOfMonth.Value) // 0
            {
                theTask.Periodicity.Class = SchedulerPeriodicityClass.else_PeriodicityClass;
                theTask.ReportWeekMonth = false;
                theTask.ReportNWorDay = intWeekDay_0;
                theTask.ReportWeekDay = 1;
                // Times are stored unpadded as hour:minute, so 9 and 5 give 9:5, which
                // getTimeValue parses back into hour and minute.
                theTask.NextPrintTime0 = String.Format("{0}:{1}", intHour_0, intMins_0);

                // CalcolaNextTimeFromGUI reads the class, ReportNWorDay and ReportWeekDay from the
                // task, so they must be assigned before this call. CalcolaLastTimeFromDB then
                // reads the NextPrintTime set here, so the order of these two calls matters.
                theTask.NextPrintTime = CalcolaNextTimeFromGUI(theTask);
                // An existing last print time is kept. Only a null or blank one is derived, by
                // stepping back one period from now.
                if (theTask.LastPrintTime == null || theTask.LastPrintTime.Trim().Length == 0)
                {
                    theTask.LastPrintTime = CalcolaLastTimeFromDB(theTask);
                }
            }
            // Monthly by weekday stores the ordinal in ReportNWorDay and the weekday in
            // ReportWeekDay. The second Monday, for example, is stored as 2 and 1.
            if (intRecurrence == _cItem_Periodicity_Monthly_DayOfWeek.Value) // 1
            {
                theTask.Periodicity.Class = SchedulerPeriodicityClass.PeriodicityClass_Monthly;
                theTask.ReportWeekMonth = true;
                theTask.ReportNWorDay = intWeekDay_1_a;
                theTask.ReportWeekDay = intWeekDay_1_b;
                theTask.NextPrintTime0 = String.Format("{0}:{1}", intHour_1, intMins_1);

                theTask.NextPrintTime = CalcolaNextTimeFromGUI(theTask);
                if (theTask.LastPrintTime == null || theTask.LastPrintTime.Trim().Length == 0)
                {
                    theTask.LastPrintTime = CalcolaLastTimeFromDB(theTask);
                }
            }
            // Weekly uses only the weekday. ReportNWorDay is set to 0 and is not read by the
            // weekly calculation.
            if (intRecurrence == _cItem_Periodicity_Weekly.Value) // 2
            {
                theTask.Periodicity.Class = SchedulerPeriodicityClass.PeriodicityClass_WeekDay;
                theTask.ReportWeekMonth = true;
                theTask.ReportNWorDay = 0;
                theTask.ReportWeekDay = intWeekDay_2;
                theTask.NextPrintTime0 = String.Format("{0}:{1}", intHour_2, intMins_2);
                theTask.NextPrintTime = CalcolaNextTimeFromGUI(theTask);
                if (theTask.LastPrintTime == null || theTask.LastPrintTime.Trim().Length == 0)
                {
                    theTask.LastPrintTime = CalcolaLastTimeFromDB(theTask);
                }
            }
            // Daily sets both day fields to 1. Only the time from hour_3 and mins_3 affects the
            // schedule.
            if (intRecurrence == _cItem_Periodicity_Daily.Value) // 3
            {
                theTask.Periodicity.Class = SchedulerPeriodicityClass.PeriodicityClass_TimeOfDay;
                theTask.ReportWeekMonth = true;
                theTask.ReportNWorDay = 1;
                theTask.ReportWeekDay = 1;
                theTask.NextPrintTime0 = String.Format("{0}:{1}", intHour_3, intMins_3);

                theTask.NextPrintTime = CalcolaNextTimeFromGUI(theTask); 
                if (theTask.LastPrintTime == null || theTask.LastPrintTime.Trim().Length == 0)
                {
                    theTask.LastPrintTime = CalcolaLastTimeFromDB(theTask);
                }
            }
            if (intRecurrence == _cItem_Periodicity_Hourly.Value) // 4
            {
                // Hourly always stores slot a in NextPrintTime0. Each of slots b to d goes to
                // NextPrintTime1 to 3 with its flag set to true, or an empty string and false when
                // its box was not posted.
                theTask.Periodicity.Class = SchedulerPeriodicityClass.PeriodicityClass_Twice;
                theTask.ReportWeekMonth = true;
                theTask.ReportNWorDay = (short)1;
                theTask.ReportWeekDay = (short)1;
                theTask.NextPrintTime0 = String.Format("{0}:{1}", intHour_4_a, intMins_4_a);

                if (blnSelectHour_4_b)
                {
                    theTask.ReportEnableTime1 = true;

                    theTask.NextPrintTime1 = String.Format("{0}:{1}", intHour_4_b, intMins_4_b);
                }
                else
                {
                    theTask.ReportEnableTime1 = false;
                    theTask.NextPrintTime1 = "";

                }

                if (blnSelectHour_4_c)
                {
                    theTask.ReportEnableTime2 = true;
                    theTask.NextPrintTime2 = String.Format("{0}:{1}", intHour_4_c, intMins_4_c);
                }
                else
                {
                    theTask.ReportEnableTime2 = false;
                    theTask.NextPrintTime2 = "";
                }

                if (blnSelectHour_4_d)
                {
                    theTask.ReportEnableTime3 = true;
                    theTask.NextPrintTime3 = String.Format("{0}:{1}", intHour_4_d, intMins_4_d);
                }
                else
                {
                    theTask.ReportEnableTime3 = false;
                    theTask.NextPrintTime3 = "";
                }

                // The next time is computed only after all four slots are stored. It is the first
                // enabled slot still ahead today, otherwise the earliest slot on the next day. For
                // this class CalcolaLastTimeFromDB returns an empty string.
                theTask.NextPrintTime = CalcolaNextTimeFromGUI(theTask);
                if (theTask.LastPrintTime == null || theTask.LastPrintTime.Trim().Length == 0)
                {
                    theTask.LastPrintTime = CalcolaLastTimeFromDB(theTask);
                }
            }
        }

        /// <summary>
        /// Ritorna un vettore con i giorni per mese
        /// </summary>
        /// <param name="DayOfMonth"></param>
        private static void InitDayOfMonth(int[] DayOfMonth)
        {
            //31 28 31 30 31 30 31 31 30 31 30 31
            DayOfMonth[0] = 31;
            DayOfMonth[1] = 28;
            DayOfMonth[2] = 31;
            DayOfMonth[3] = 30;
            DayOfMonth[4] = 31;
            DayOfMonth[5] = 30;
            DayOfMonth[6] = 31;
            DayOfMonth[7] = 31;
            DayOfMonth[8] = 30;
            DayOfMonth[9] = 31;
            DayOfMonth[10] = 30;
            DayOfMonth[11] = 31;
            // The leap test uses the year of the system clock, not a year supplied by the caller.
            // Every routine here therefore sizes February by the current year, even when computing
            // dates in the next or previous year.
            if (System.DateTime.IsLeapYear(System.DateTime.Now.Year))
                DayOfMonth[1] = 29;
        }

        /// <summary>
        /// Converts DayOfWeek to Monday = 1 through Sunday = 7, the numbering used by every weekday
        /// select in this page. The final -1 is reached only for a value outside the seven named
        /// days.
        /// </summary>
        private static int Weekday(DateTime theTime)
        {
            if (theTime.DayOfWeek == DayOfWeek.Monday) return 1;
            if (theTime.DayOfWeek == DayOfWeek.Tuesday) return 2;
            if (theTime.DayOfWeek == DayOfWeek.Wednesday) return 3;
            if (theTime.DayOfWeek == DayOfWeek.Thursday) return 4;
            if (theTime.DayOfWeek == DayOfWeek.Friday) return 5;
            if (theTime.DayOfWeek == DayOfWeek.Saturday) return 6;
            if (theTime.DayOfWeek == DayOfWeek.Sunday) return 7;
            return(-1);
        }


        /// <summary>
        /// Routine mensile.
        /// </summary>
        /// <param name="theTask"></param>
        /// <param name="dteNow"></param>
        /// <param name="intDay"></param>
        /// <param name="intWeekDay"></param>
        /// <param name="intHour"></param>
        /// <param name="intMinute"></param>
        /// <param name="blnTypeWMont"></param>
        /// <returns></returns>
        internal static string Calcola_NextTime_Month(SchedulerTask theTask, DateTime dteNow, int intDay, int intWeekDay, int intHour, int intMinute, bool blnTypeWMont)
        {
            // Returns the next run as an unpadded "day/month/year hour:minute" string. When
            // blnTypeWMont is false, intDay is a day of the month clamped to the month's length.
            // When it is true, intDay is an ordinal from 1 to 5 and intWeekDay a Monday-first
            // weekday. theTask is not read.
            string strRet;
            int ai, wi = 1, ci, mi, wd, hi, mn, wdi;
            int[] DayOfMonth = new int[12];
            InitDayOfMonth(DayOfMonth);
            int intWeekDayTmp;

            wi = 1;

            intWeekDayTmp = intDay;
            ai = dteNow.Year;
            mi = dteNow.Month;
            wd = Weekday(dteNow);
            ci = dteNow.Day;
            hi = dteNow.Hour;
            mn = dteNow.Minute;

            // When the target time has been reached or passed today (minutes compared with >=),
            // the search starts from tomorrow, rolling over the month and then the year. For
            // example, 31 December at 23:00 with a 22:00 target starts from 1 January of the next
            // year.
            if (hi > intHour || (hi == intHour && mn >= intMinute))
            {
                ci++;
                if (ci > DayOfMonth[mi - 1])
                {
                    ci = 1;
                    mi++;
                }

                wd++;
                if (wd > 7)
                    wd = 1;

                if (mi > 12)
                {
                    mi = 1;
                    ai++;
                }
            }

            if (blnTypeWMont)
            {
                // intWeekDayTmp becomes the number of whole weeks to add to the first occurrence,
                // so the first occurrence gets 0 and the third gets 2.
                intWeekDayTmp = intDay - 1;
                strRet = "01/" + mi.ToString() + "/" + ai.ToString();
                // wi becomes the day of the month of the first intWeekDay. A month starting on
                // Wednesday (3) with Monday (1) wanted gives 1 + 7 - 2 = 6. When the two weekdays
                // are equal, wi stays 1.
                wdi = Weekday(new DateTime(ai, mi, 1));
                if (wdi > intWeekDay)
                    wi = wi + 7 - (wdi - intWeekDay);
                else
                    if (wdi < intWeekDay)
                        wi = wi + intWeekDay - wdi;

                // An ordinal that would fall past the month end drops back one week. For the fifth
                // Monday with wi = 6 in a 30-day month, 4 * 7 + 6 = 34, so 27, the fourth Monday,
                // is used. The second Monday gives 7 + 6 = 13.
                if (((intWeekDayTmp) * 7 + wi) > DayOfMonth[mi - 1])
                    intWeekDayTmp = (intWeekDayTmp - 1) * 7 + wi;
                else intWeekDayTmp = (intWeekDayTmp) * 7 + wi;

                // The occurrence has already gone by this month, so the calculation moves to the
                // next month, rolling the year after December, and repeats the steps with the
                // weekday of that month's first day.
                if (intWeekDayTmp < ci)
                {

                    wi = 1;
                    intWeekDayTmp = intDay - 1;
                    mi++;
                    if (mi > 12)
                    {
                        mi = 1;
                        ai++;
                    }
                    wdi = Weekday(new DateTime(ai, mi, 1));

                    if (wdi > intWeekDay)
                        wi = wi + 7 - (wdi - intWeekDay);
                    else
                        if (wdi < intWeekDay)
                            wi = wi + intWeekDay - wdi;
                    if (((intWeekDayTmp) * 7 + wi) > DayOfMonth[mi - 1])
                        intWeekDayTmp = (intWeekDayTmp - 1) * 7 + wi;
                    else intWeekDayTmp = (intWeekDayTmp) * 7 + wi;
                }
            }
            else
            {
                // A day past the month end is clamped to the month's last day, so 31 in a 30-day
                // April becomes 30.
                if (intWeekDayTmp > DayOfMonth[mi - 1])
                {
                    intWeekDayTmp = DayOfMonth[mi - 1];
                }
                // If the day has already passed this month, the month and year advance and the
                // day is clamped again to the new month's length, for example 30 becomes 28 in
                // February.
                if (ci > intWeekDayTmp)
                {
                    mi++;
                    if (mi > 12)
                    {
                        mi = 1;
                        ai++;
                    }
                    if (intWeekDayTmp > DayOfMonth[mi - 1])
                    {
                        intWeekDayTmp = DayOfMonth[mi - 1];
                    }
                }
            }
            // Fields are not zero padded and the order is day/month/year. For example, 5 March
            // 2024 at 09:05 comes out as 5/3/2024 9:5, a format getTimeValue can read back.
            return String.Format("{0}/{1}/{2} {3}:{4}", new object[] { intWeekDayTmp, mi, ai, intHour, intMinute });
        }

        /// <summary>
        /// Routine periodico.
        /// </summary>
        /// <param name="theTask"></param>
        /// <param name="dteNow"></param>
        /// <param name="intH"></param>
        /// <param name="intM"></param>
        /// <param name="blnE"></param>
        /// <returns></returns>
        private static string Calcola_NextTime_Flash(SchedulerTask theTask, DateTime dteNow, int[] intH, int[] intM, bool[] blnE)
        {
            // Returns the next of up to four daily times as "day/month/year hour:minute". The
            // year, month and day come from dteNow, while the hour and minute compared come from
            // the system clock. The intH and intM arrays passed in are reordered in place.
            string strRet = string.Empty;

            int ai, mi, ci, hi, mn, hh, mm, i, j;
            int[] DayOfMonth = new int[12];
            InitDayOfMonth(DayOfMonth);

            ai = dteNow.Year;
            mi = dteNow.Month;
            ci = dteNow.Day;
            hi = System.DateTime.Now.Hour;
            mn = System.DateTime.Now.Minute;

            // Sorts the times ascending by hour, then minute, with nested passes. A pair is
            // swapped only when slot j is enabled and earlier in the day than slot i. The blnE
            // flags stay at their positions.
            for (i = 0; i < 3; i++)
            {
                for (j = i; j < 4; j++)
                {
                    if (blnE[j])
                    {
                        if ((intH[j] < intH[i]) || (intH[j] == intH[i] && intM[j] < intM[i]))
                        {
                            hh = intH[j];
                            mm = intM[j];
                            intH[j] = intH[i];
                            intM[j] = intM[i];
                            intH[i] = hh;
                            intM[i] = mm;
                        }
                    }
                }
            }

            // Takes the first enabled time strictly later than now, so a time equal to the current
            // minute counts as passed. With 8:0 and 20:0 enabled and the clock at 14:30, the
            // result is today at 20:0.
            for (i = 0; i < 4; i++)
            {
                if (blnE[i])
                {
                    if (intH[i] > hi || (intH[i] == hi && intM[i] > mn))
                    {
                        strRet = String.Format("{0}/{1}/{2} {3}:{4}", new object[] { ci, mi, ai, intH[i], intM[i] });
                        break;
                    }
                }
            }

            // When no enabled time is left today, the run moves to the next day at slot 0, which
            // after sorting holds the earliest time. In the example above, at 21:00 the result is
            // tomorrow at 8:0.
            if (strRet == "")
            {
                ci++;
                if (ci > DayOfMonth[mi - 1])
                {
                    ci = 1;
                    mi++;
                }
                if (mi > 12)
                {
                    mi = 1;
                    ai++;
                }
                strRet = String.Format("{0}/{1}/{2} {3}:{4}", new object[] { ci, mi, ai, intH[0], intM[0] });
            }
            return strRet;
        }

        /// <summary>
        /// Routine giornaliero.
        /// </summary>
        /// <param name="theTask"></param>
        /// <param name="dteNow"></param>
        /// <param name="intHour"></param>
        /// <param name="intMinute"></param>
        /// <returns></returns>
        private static string Calcola_NextTime_Daily(SchedulerTask theTask, DateTime dteNow, int intHour, int intMinute)
        {
            // Returns today at the given time, or tomorrow once that time has been reached (>=).
            // The date comes from dteNow while the hour and minute compared come from the system
            // clock. This is how CalcolaLastTimeFromDB passes yesterday's date and gets today's
            // occurrence back.
            int ai, mi, ci, hi, mn;
            int[] DayOfMonth = new int[12];
            InitDayOfMonth(DayOfMonth);

            ai = dteNow.Year;
            mi = dteNow.Month;
            ci = dteNow.Day;
            hi = System.DateTime.Now.Hour;
            mn = System.DateTime.Now.Minute;

            if (hi > intHour || (hi == intHour && mn >= intMinute))
            {
                ci++;
                if (ci > DayOfMonth[mi - 1])
                {
                    ci = 1;
                    mi++;
                }
                if (mi > 12)
                {
                    mi = 1;
                    ai++;
                }
            }
            return String.Format("{0}/{1}/{2} {3}:{4}", new object[] { ci, mi, ai, intHour, intMinute });
        }

        /// <summary>
        /// Routine settimanale.
        /// </summary>
        /// <param name="theTask"></param>
        /// <param name="dteNow"></param>
        /// <param name="intWeekDay"></param>
        /// <param name="intHour"></param>
        /// <param name="intMinute"></param>
        /// <returns></returns>
        private static string Calcola_NextTime_Week(SchedulerTask theTask, DateTime dteNow, int intWeekDay, int intHour, int intMinute)
        {
            // Finds the next intWeekDay (Monday = 1) at the given time. Like
            // Calcola_NextTime_Daily, it takes the date from dteNow and the compared hour and
            // minute from the system clock. theTask is not read.
            int ai, mi, wi, ci, ri, hi, mn;
            int[] DayOfMonth = new int[12];
            InitDayOfMonth(DayOfMonth);

            ai = dteNow.Year;
            mi = dteNow.Month;
            wi = Weekday(dteNow);
            ci = dteNow.Day;
            hi = System.DateTime.Now.Hour;
            mn = System.DateTime.Now.Minute;

            // A passed time moves the starting day and its weekday forward by one before the
            // distance to the target weekday is added.
            if (hi > intHour || (hi == intHour && mn >= intMinute))
            {
                ci++;
                if (ci > DayOfMonth[mi - 1])
                {
                    ci = 1;
                    mi++;
                }
                wi++;
                if (wi > 7)
                    wi = 1;

                if (mi > 12)
                {
                    mi = 1;
                    ai++;
                }
            }
            // ri is the starting day plus the days until the target weekday. Thursday the 10th,
            // once its time has passed, becomes Friday the 11th, and with Tuesday wanted ri = 11 +
            // 7 - 3 = 15. The same weekday gives ri = ci.
            if (wi > intWeekDay)
            {
                ri = ci + (7 - (wi - intWeekDay));
            }
            else
            {
                ri = ci + (intWeekDay - wi);
            }
            // ri is at most six days beyond a valid day, so at most one month of overflow is
            // possible. For example, 33 in a 31-day month becomes the 2nd of the next month, and
            // December rolls into January below.
            if (ri > DayOfMonth[mi - 1])
            {
                ri = ri - DayOfMonth[mi - 1];
                mi++;
            }
            if (mi > 12)
            {
                mi = 1;
                ai++;
            }
            return String.Format("{0}/{1}/{2} {3}:{4}", new object[] { ri, mi, ai, intHour, intMinute });
        }

        /// <summary>
        /// A partire dai dati dal form web, calcola 'NextTime'
        /// </summary>
        /// <param name="theTask"></param>
        private string CalcolaNextTimeFromGUI(SchedulerTask theTask)
        {
            // Every value starts at -1. The fields for sections 0 to 3 are read only when their
            // first field is posted, while the hourly fields are always read and become 0 when
            // absent.
            short intWeekDay_0 = -1;
            short intHour_0 = -1;
            short intMins_0 = -1;
            short intWeekDay_1_a = -1;
            short intWeekDay_1_b = -1;
            short intHour_1 = -1;
            short intMins_1 = -1;
            short intWeekDay_2 = -1;
            short intHour_2 = -1;
            short intMins_2 = -1;
            short intHour_3 = -1;
            short intMins_3 = -1;
            bool blnSelectHour_4_a = false;
            short intHour_4_a = -1;
            short intMins_4_a = -1;
            bool blnSelectHour_4_b = false;
            short intHour_4_b = -1;
            short intMins_4_b = -1;
            bool blnSelectHour_4_c = false;
            short intHour_4_c = -1;
            short intMins_4_c = -1;
            bool blnSelectHour_4_d = false;
            short intHour_4_d = -1;
            short intMins_4_d = -1;

            if (Request.Form.Get("weekday_0") != null)
            {
                intWeekDay_0 = Convert.ToInt16(Request.Form.Get("weekday_0"));
                intHour_0 = Convert.ToInt16(Request.Form.Get("hour_0"));
                intMins_0 = Convert.ToInt16(Request.Form.Get("mins_0"));
            }
            if (Request.Form.Get("weekday_1a") != null)
            {
                intWeekDay_1_a = Convert.ToInt16(Request.Form.Get("weekday_1a"));
                intWeekDay_1_b = Convert.ToInt16(Request.Form.Get("weekday_1b"));
                intHour_1 = Convert.ToInt16(Request.Form.Get("hour_1"));
                intMins_1 = Convert.ToInt16(Request.Form.Get("mins_1"));
            }
            if (Request.Form.Get("weekday_2") != null)
            {
                intWeekDay_2 = Convert.ToInt16(Request.Form.Get("weekday_2"));
                intHour_2 = Convert.ToInt16(Request.Form.Get("hour_2"));
                intMins_2 = Convert.ToInt16(Request.Form.Get("mins_2"));
            }

            if (Request.Form.Get("hour_3") != null)
            {
                intHour_3 = Convert.ToInt16(Request.Form.Get("hour_3"));
                intMins_3 = Convert.ToInt16(Request.Form.Get("mins_3"));
            }

            blnSelectHour_4_a = null != Request.Form.Get("selectHour_4a");
            intHour_4_a = Convert.ToInt16(Request.Form.Get("hour_4a"));
            intMins_4_a = Convert.ToInt16(Request.Form.Get("mins_4a"));

            blnSelectHour_4_b = null != Request.Form.Get("selectHour_4b");
            intHour_4_b = Convert.ToInt16(Request.Form.Get("hour_4b"));
            intMins_4_b = Convert.ToInt16(Request.Form.Get("mins_4b"));

            blnSelectHour_4_c = null != Request.Form.Get("selectHour_4c");
            intHour_4_c = Convert.ToInt16(Request.Form.Get("hour_4c"));
            intMins_4_c = Convert.ToInt16(Request.Form.Get("mins_4c"));

            blnSelectHour_4_d = null != Request.Form.Get("selectHour_4d");
            intHour_4_d = Convert.ToInt16(Request.Form.Get("hour_4d"));
            intMins_4_d = Convert.ToInt16(Request.Form.Get("mins_4d"));

            // The day choices come from the task, which assignValues has already filled, and only
            // the time comes from the form. An unknown class gives an empty string.
            if (theTask.Periodicity.Class == SchedulerPeriodicityClass.else_PeriodicityClass)
            {
                return Calcola_NextTime_Month(theTask, System.DateTime.Now, theTask.ReportNWorDay, theTask.ReportWeekDay, intHour_0, intMins_0, false);
            }
            else if (theTask.Periodicity.Class == SchedulerPeriodicityClass.PeriodicityClass_Monthly)
            {
                return Calcola_NextTime_Month(theTask, System.DateTime.Now, theTask.ReportNWorDay, theTask.ReportWeekDay, intHour_1, intMins_1, true);
            }
            else if (theTask.Periodicity.Class == SchedulerPeriodicityClass.PeriodicityClass_WeekDay)
            {
                return Calcola_NextTime_Week(theTask, System.DateTime.Now, theTask.ReportWeekDay, intHour_2, intMins_2);
            }
            else if (theTask.Periodicity.Class == SchedulerPeriodicityClass.PeriodicityClass_TimeOfDay)
            {
                return Calcola_NextTime_Daily(theTask, System.DateTime.Now, intHour_3, intMins_3);
            }
            else if (theTask.Periodicity.Class == SchedulerPeriodicityClass.PeriodicityClass_Twice)
            {
                // Slot 0 is always enabled. A slot whose box was not posted keeps hour and minute
                // 0 from the array defaults, and Calcola_NextTime_Flash skips it through its false
                // flag.
                int[] intHours = new int[4];
                int[] intMins = new int[4];
                bool[] blnEnable = new bool[4];

                intHours[0] = intHour_4_a;
                intMins[0] = intMins_4_a;
                blnEnable[0] = true;

                blnEnable[1] = blnSelectHour_4_b;
                if (blnSelectHour_4_b)
                {
                    intHours[1] = intHour_4_b;
                    intMins[1] = intMins_4_b;
                }

                blnEnable[2] = blnSelectHour_4_c;
                if (blnSelectHour_4_c)
                {
                    intHours[2] = intHour_4_c;
                    intMins[2] = intMins_4_c;
                }

                blnEnable[3] = blnSelectHour_4_d;

                if (blnSelectHour_4_d)
                {
                    intHours[3] = intHour_4_d;
                    intMins[3] = intMins_4_d;
                }

                return Calcola_NextTime_Flash(theTask, System.DateTime.Now, intHours, intMins, blnEnable);
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Ricava un oggetto DateTime a partire da una stringa passata nel formato
        /// hh:mm / yyyy-MM-dd hh:mm:ss
        /// </summary>
        /// <param name="nextPrintTime"></param>
        /// <returns></returns>
        internal static DateTime getTimeValue(string nextPrintTime)
        {
            // Returns 1 January of year 1 at the parsed hour and minute, or at midnight for a null
            // or blank string. Callers use only the Hour and Minute of the result.
            DateTime dteTime = new DateTime(1, 1, 1, 0, 0, 0);

            if (nextPrintTime != null && nextPrintTime.Trim().Length > 0)
            {
                string tmp = string.Empty;
                // For a full date string, only the part from the first space onward is kept, so
                // 5/3/2024 9:5 becomes 9:5.
                if (nextPrintTime.IndexOf('/') > (-1))
                {
                    int i = nextPrintTime.IndexOf(' ');
                    nextPrintTime = nextPrintTime.Substring(i);
                }
                // Spaces are removed and a dot is accepted as the separator, so 09.30 parses the
                // same as 09:30.
                nextPrintTime = nextPrintTime.Replace(" ", string.Empty);
                nextPrintTime = nextPrintTime.Replace('.', ':');

                int hr = 0;
                int mi = 0;

                tmp = nextPrintTime.Split(':')[0];
                if (tmp != null && tmp.Length > 0)
                {
                    hr = int.Parse(tmp);
                }
                // A string with no colon or dot has no second part, and this index throws. An
                // empty part on either side leaves that value at 0, so 9: gives 09:00. Non-numeric
                // parts, or an hour above 23, also throw.
                tmp = nextPrintTime.Split(':')[1];
                if (tmp != null && tmp.Length > 0)
                {
                    mi = int.Parse(tmp);
                }

                dteTime = new DateTime(1, 1, 1, hr, mi, 0);
            }
            return dteTime;
        }

        /// <summary>
        /// A partire dai dati presenti su DB, calcola 'NextTime'
        /// </summary>
        /// <param name="theTask"></param>
        /// <param name="dteNow"></param>
        /// <param name="dteTime"></param>
        /// <returns></returns>
        internal static string CalcolaNextTimeFromDB(SchedulerTask theTask, DateTime dteNow, DateTime dteTime)
        {
            // Uses the same dispatch as CalcolaNextTimeFromGUI, but all input comes from the task
            // and the passed times. dteNow sets the date and dteTime the hour and minute for the
            // single-time classes. An unknown class gives null.
            if (theTask.Periodicity.Class == SchedulerPeriodicityClass.else_PeriodicityClass)
            {
                return Calcola_NextTime_Month(theTask, dteNow, theTask.ReportNWorDay, theTask.ReportWeekDay, dteTime.Hour, dteTime.Minute, false);
            }
            else if (theTask.Periodicity.Class == SchedulerPeriodicityClass.PeriodicityClass_Monthly)
            {
                return Calcola_NextTime_Month(theTask, dteNow, theTask.ReportNWorDay, theTask.ReportWeekDay, dteTime.Hour, dteTime.Minute, true);
            }
            else if (theTask.Periodicity.Class == SchedulerPeriodicityClass.PeriodicityClass_WeekDay)
            {
                return Calcola_NextTime_Week(theTask, dteNow, theTask.ReportWeekDay, dteTime.Hour, dteTime.Minute);
            }
            else if (theTask.Periodicity.Class == SchedulerPeriodicityClass.PeriodicityClass_TimeOfDay)
            {
                return Calcola_NextTime_Daily(theTask, dteNow, dteTime.Hour, dteTime.Minute);
            }
            else if (theTask.Periodicity.Class == SchedulerPeriodicityClass.PeriodicityClass_Twice)
            {
                int[] intHours = new int[4];
                int[] intMins = new int[4];
                bool[] blnEnable = new bool[4];

                // The hourly class ignores dteTime and parses NextPrintTime0 to NextPrintTime3.
                // Slot 0 is always enabled, and the other slots follow ReportEnableTime1 to 3.
                intHours[0] = (short)getTimeValue(theTask.NextPrintTime0).Hour;
                intMins[0] = (short)getTimeValue(theTask.NextPrintTime0).Minute;
                blnEnable[0] = true;

                blnEnable[1] = theTask.ReportEnableTime1;               
                if (blnEnable[1])                
                {
                    intHours[1] = (short)getTimeValue(theTask.NextPrintTime1).Hour;
                    intMins[1] = (short)getTimeValue(theTask.NextPrintTime1).Minute;                    
                } 

                blnEnable[2] = theTask.ReportEnableTime2;                
                if (blnEnable[2])                
                {
                    intHours[2] = (short)getTimeValue(theTask.NextPrintTime2).Hour;
                    intMins[2] = (short)getTimeValue(theTask.NextPrintTime2).Minute;                    
                }
                blnEnable[3] = theTask.ReportEnableTime3;                
                if (blnEnable[3])                
                {
                    intHours[3] = (short)getTimeValue(theTask.NextPrintTime3).Hour;
                    intMins[3] = (short)getTimeValue(theTask.NextPrintTime3).Minute;                    
                }

                return Calcola_NextTime_Flash(theTask, dteNow, intHours, intMins, blnEnable);
            }
            else
                return null;
        }
      
        /// <summary>
        /// A partire dai dati presenti su DB, calcola il campo 'LastTime'
        /// </summary>
        /// <param name="theTask"></param>
        /// <returns></returns>
        internal static string CalcolaLastTimeFromDB(SchedulerTask theTask)
        {
            DateTime dteNow;
            // The hour and minute come from NextPrintTime. getTimeValue drops the date part that
            // precedes the time.
            DateTime dteTime = getTimeValue(theTask.NextPrintTime);

            dteNow = System.DateTime.Now;
            // Moving now back one period and asking for the next run gives the latest run not
            // after now. For daily at 9:00 with the clock at the 10th 14:00, now steps back to the
            // 9th, the clock hour 14 is past 9, and the result is the 10th at 9:0.
            if (theTask.Periodicity.Class == SchedulerPeriodicityClass.PeriodicityClass_Monthly
                || theTask.Periodicity.Class == SchedulerPeriodicityClass.else_PeriodicityClass)
            {
                // AddMonths keeps the day where the earlier month has it and otherwise uses that
                // month's last day, so 31 March becomes the last day of February.
                dteNow = dteNow.AddMonths(-1);
            }
            else if (theTask.Periodicity.Class == SchedulerPeriodicityClass.PeriodicityClass_WeekDay)
            {
                dteNow = dteNow.AddDays(-7);
            }
            else if (theTask.Periodicity.Class == SchedulerPeriodicityClass.PeriodicityClass_TimeOfDay)
            {
                dteNow = dteNow.AddDays(-1);
            }
            else if (theTask.Periodicity.Class == SchedulerPeriodicityClass.PeriodicityClass_Twice)
            {
                // No last time is derived for the hourly class, and assignValues stores this empty
                // string as is.
                return string.Empty;
            }

            // An unrecognized class leaves now unchanged, and CalcolaNextTimeFromDB returns null
            // for it.
            return CalcolaNextTimeFromDB(theTask, dteNow, dteTime);
        }
       

        #region "Ajax 'slide show' operations"

        /// <summary>
        /// Builds the JSON reply for the connector. The task is fetched again by the posted
        /// wdeRecordId, converted with TaskToSerialize, and paired with the result text passed in.
        /// </summary>
        private string SerializePostedData(string message)
        {
            // Type is set to Remote before Instance is read, as it is everywhere this page uses
            // the manager.
            SchedulerManager.Type = ManagerType.Remote;
            ISchedulerManager iManager = SchedulerManager.Instance; 

            int taskIdPosted = int.Parse(Request.Form.Get("wdeRecordId").ToString());
            SchedulerTask task = (SchedulerTask)iManager.GetScheduledTask(taskIdPosted);

            JavaScriptSerializer ser = new JavaScriptSerializer();

            TaskPeriodicityMessageRenderer messageStructure = new TaskPeriodicityMessageRenderer();

            // Actual Operation Result and Changed Data
            messageStructure.result = message;
            messageStructure.submitted_data = (SerializableTaskPeriodicity)TaskToSerialize(task);

            return ser.Serialize(messageStructure);
        }       

        /// <summary>
        /// Called on saving event...
        /// </summary>
        private void ActionProcess()
        {
            SchedulerManager.Type = ManagerType.Remote;
            ISchedulerManager iManager = SchedulerManager.Instance;
           
            string action = Request.Form.Get("wdeUserAction");
            // The action and record id are read outside the try. A missing wdeUserAction, or a
            // missing or non-numeric wdeRecordId, throws out of this method instead of producing
            // an error_on_save reply.
            int taskIdPosted = int.Parse(Request.Form.Get("wdeRecordId").ToString());
            SchedulerTask task;

            // The action is matched after lower-casing and trimming. Any value other than saving
            // does nothing.
            switch (StringHelper.ToLowerInvariant(action.ToString()).Trim())
            {
                case "saving":
                    try
                    {
                        task = (SchedulerTask)iManager.GetScheduledTask(taskIdPosted); // Ensure here the task to fetch...
                        
                        // Informazioni sul Task da Serializzare per GenericClientServerConnector
                        gcsConnector.RecordId = task.ID.ToString();

                        // Aggiorna le informazioni sul task caricato
                        assignValues(task);

                        // assignValues fills this same task object from the form, and then Refresh
                        // and SaveTask run on it. The activity log entry, keyed by task name, is
                        // written only after SaveTask returns.
                        task.Refresh();
                        iManager.SaveTask(task);

                        // Activity Logging
                        ActivityLoggingManager.Instance.SaveData(_userNameForLogging, _groupNameForLogging, ActivityFunctionalityEnumeratedAction.SaveTask, task.Name);
                    }
                    catch (Exception te)
                    {
                        // Any exception from loading, assigning, saving or logging ends here. Its
                        // message is shown, and the connector gets the saving action with an
                        // error_on_save result. The success path leaves UserAction and
                        // UserActionResult unset.
                        genMessage.Text = te.Message;
                        gcsConnector.UserAction = "saving";
                        gcsConnector.UserActionResult = SerializePostedData("error_on_save");
                    }

                    break;

                default:
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Process 'Form' Data posted by the client on subtitutions to tabs and "grids" div's
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //Activity Logging User Name
            Ixvoto.BusinessObjects.Authentication.IUser user = (Ixvoto.BusinessObjects.Authentication.IUser)Session["WebUser"];
            // Without a WebUser in session, the logging names stay empty strings.
            if (user != null)
            {
                _userNameForLogging = user.Name;
                _groupNameForLogging = user.UserGroupName;
            }

            // Preparo la struttura in un Array
            prepareComboItems();

            // Compongo la tabella delle periodicità
            renderPeriodicityTypes();
            // Each render method writes only its own literal. All of them, and later assignValues
            // and TaskToSerialize, depend on prepareComboItems having filled the _cItem values
            // just before.
            renderMonthlyDayOfMonthSection();
            renderMonthlyDayOfWeekSection();
            renderWeeklySection();
            renderDailySection();
            renderHourlySection();

            // The field map assigned next lists wdeRecordId and every form field name used by
            // assignValues and CalcolaNextTimeFromGUI. A renamed control must be renamed in that
            // map as well.
            SchedulerManager.Type = ManagerType.Remote;
            ISchedulerManager iManager = SchedulerManager.Instance;

            // Per serializzazione dati in GenericClientServerConnector
            gcsConnector.RecordStruct = Server.HtmlEncode
                ("{ " +
                     "recid:\"wdeRecordId\",   " +
                     "recurrence:\"recurrence\",   " +
                     "weekday_0:\"weekday_0\",   " +
                     "hour_0:\"hour_0\",   " +
                     "mins_0:\"mins_0\",   " +
                     "weekday_1a:\"weekday_1a\",   " +
                     "weekday_1b:\"weekday_1b\",   " +
                     "hour_1:\"hour_1\",   " +
                     "mins_1:\"mins_1\",   " +
                     "weekday_2:\"weekday_2\",   " +
                     "hour_2:\"hour_2\",   " +
                     "mins_2:\"mins_2\",   " +
                     "hour_3:\"hour_3\",   " +
                     "mins_3:\"mins_3\"," +
                     "selectHour_4a:\"selectHour_4a\"," +
                     "hour_4a:\"hour_4a\"," +
                     "mins_4a:\"mins_4a\"," +
                     "selectHour_4b:\"selectHour_4b\"," +
                     "hour_4b:\"hour_4b\"," +
                     "mins_4b:\"mins_4b\"," +
                     "selectHour_4c:\"selectHour_4c\"," +
                     "hour_4c:\"hour_4c\"," +
                     "mins_4c:\"mins_4c\"," +
                     "selectHour_4d:\"selectHour_4d\"," +
                     "hour_4d:\"hour_4d\"," +
                     "mins_4d:\"mins_4d\"" +
                " }"
                );

            // In caso di POSTBACK ...
            if (IsPostBack)
            {
                // Verifica se lo Schedulatore e' attivo. 
                if (iManager.IsSchedulerRunning())
                {
                    // While the scheduler is running, a postback only shows this message and the
                    // task is not saved.
                    genMessage.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)Ixvoto.Common.DictionaryObjectFamilyEnumeratedType.Property,
                     (int)RenvoraPropertyEnumeratedType.TPrSettingsInfoSchedulerRunning);
                }
                else
                {
                    // When the scheduler is idle, the posted action is processed before the grid's
                    // task list is read below.
                    ActionProcess();
                }
            }

            // The grid converts each task through TaskToSerialize, which relies on the _cItem
            // values filled at the start of this method.
            GenericGrid.GetObjectToSerialize otsTask = new GenericGrid.GetObjectToSerialize(TaskToSerialize);
            gGridTasks.objectTransformator = otsTask;

            IList<object> taskList = new List<object>();
            foreach (ISchedulerTask task in iManager.GetScheduledTasks())
            {
                taskList.Add(task);
            }
            gGridTasks.ObjectList = taskList;

            // Assegna alle label il loro valore in lingua
            SetLabels();
        }

        /// <summary>
        /// Set all label values with dictionary items according to current language
        /// </summary>
        protected override void SetLabels()
        {
            // Each text comes from the dictionary for the session culture under the Property
            // family.
            TasksListTitle.InnerText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)Ixvoto.Common.DictionaryObjectFamilyEnumeratedType.Property,
                (int)RenvoraPropertyEnumeratedType.TPrSettingsSchedulerTasks);

            colTaskName.HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)Ixvoto.Common.DictionaryObjectFamilyEnumeratedType.Property,
               (int)RenvoraPropertyEnumeratedType.TPrKeyName);

            colTaskDescription.HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)Ixvoto.Common.DictionaryObjectFamilyEnumeratedType.Property,
               (int)RenvoraPropertyEnumeratedType.TPrDescription);

            TaskDetailsTitle.InnerText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)Ixvoto.Common.DictionaryObjectFamilyEnumeratedType.Property,
                (int)RenvoraPropertyEnumeratedType.TPrSettingsSchedulerTasksDetails);

            gGridTasks.EmptyDataMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)Ixvoto.Common.DictionaryObjectFamilyEnumeratedType.Property,
                (int)RenvoraPropertyEnumeratedType.TPrNoExistingSchedulerTasks);
        }

        /// <summary>
        /// Set all image values according to current language and/or theme
        /// </summary>
        protected override void SetImages()
        {
        }

        /// <summary>
        /// Setta il titolo della pagina corrente, 
        /// includendo eventualmente i padri
        /// </summary>
        protected override void SetTitle()
        {
            // Levels are added from the outermost to the current page: settings, then scheduler,
            // then task details.
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)Ixvoto.Common.DictionaryObjectFamilyEnumeratedType.Property,
               (int)RenvoraPropertyEnumeratedType.TPrSettingsPageTitle));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)Ixvoto.Common.DictionaryObjectFamilyEnumeratedType.Property,
               (int)RenvoraPropertyEnumeratedType.TPrSettingsSchedulerPageTitle));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)Ixvoto.Common.DictionaryObjectFamilyEnumeratedType.Property,
               (int)RenvoraPropertyEnumeratedType.TPrSettingsSchedulerTasksDetails)); 
        }

        /// <summary>
        /// Crea un oggetto da caricare nel grid, a partire da un DB
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private object TaskToSerialize(object o)
        {
            // Maps a stored task to the form's field names, for the grid and for
            // SerializePostedData. The cast requires every item passed in to be a SchedulerTask.
            SchedulerTask task = (SchedulerTask)o;
            SerializableTaskPeriodicity qReport = new SerializableTaskPeriodicity();

            // Metti i dati dell'oggetto di persistenza settings 'generale' nel serializable
            qReport.wdeRecordId = task.ID;

            // Set Default
            qReport.recurrence = _cItem_Periodicity_Monthly_DayOfMonth.Value;

            // A task with no periodicity returns with only its id and recurrence 0 set.
            if (task.Periodicity != null)
            {
                // Each class maps back to the recurrence value that assignValues maps to it, so a
                // task reloads into the same section it was saved from. A class outside the five
                // keeps recurrence 0.
                if (task.Periodicity.Class == SchedulerPeriodicityClass.else_PeriodicityClass)
                {
                    qReport.recurrence = _cItem_Periodicity_Monthly_DayOfMonth.Value;
                }
                else if (task.Periodicity.Class == SchedulerPeriodicityClass.PeriodicityClass_Monthly)
                {
                    qReport.recurrence = _cItem_Periodicity_Monthly_DayOfWeek.Value;
                }
                else if (task.Periodicity.Class == SchedulerPeriodicityClass.PeriodicityClass_WeekDay)
                {
                    qReport.recurrence = _cItem_Periodicity_Weekly.Value;
                }
                else if (task.Periodicity.Class == SchedulerPeriodicityClass.PeriodicityClass_TimeOfDay)
                {
                    qReport.recurrence = _cItem_Periodicity_Daily.Value;
                }
                else if (task.Periodicity.Class == SchedulerPeriodicityClass.PeriodicityClass_Twice)
                {
                    qReport.recurrence = _cItem_Periodicity_Hourly.Value;                                   
                }
            }
            else
            {
                // Stop grid/form creation
                return qReport;
            }
 
            // Dati
            if (task.Periodicity.Class == SchedulerPeriodicityClass.else_PeriodicityClass)
            {
                // Only the fields of the task's own section are filled. Hours and minutes are
                // parsed from NextPrintTime0, so 9:5 gives 9 and 5.
                qReport.weekday_0 = task.ReportNWorDay; // Init

                qReport.hour_0 = (short)getTimeValue(task.NextPrintTime0).Hour;

                qReport.mins_0 = (short)getTimeValue(task.NextPrintTime0).Minute;
            }
            if (task.Periodicity.Class == SchedulerPeriodicityClass.PeriodicityClass_Monthly)
            {
                qReport.weekday_1a = task.ReportNWorDay; // Init
                qReport.weekday_1b = task.ReportWeekDay;

                qReport.hour_1 = (short)getTimeValue(task.NextPrintTime0).Hour;

                qReport.mins_1 = (short)getTimeValue(task.NextPrintTime0).Minute;
            }
            if (task.Periodicity.Class == SchedulerPeriodicityClass.PeriodicityClass_WeekDay)
            {
                qReport.weekday_2 = task.ReportWeekDay; // Init
                
                qReport.hour_2 = (short)getTimeValue(task.NextPrintTime0).Hour;

                qReport.mins_2 = (short)getTimeValue(task.NextPrintTime0).Minute;
            }

            if (task.Periodicity.Class == SchedulerPeriodicityClass.PeriodicityClass_TimeOfDay)
            {
                qReport.hour_3 = (short)getTimeValue(task.NextPrintTime0).Hour;
                qReport.mins_3 = (short)getTimeValue(task.NextPrintTime0).Minute;
            }

            if (task.Periodicity.Class == SchedulerPeriodicityClass.PeriodicityClass_Twice)
            {
                // Slot a is always reported as selected. Slots b to d take their flags from
                // ReportEnableTime1 to 3.
                qReport.selectHour_4a = true;

                qReport.hour_4a = (short)getTimeValue(task.NextPrintTime0).Hour;
                qReport.mins_4a = (short)getTimeValue(task.NextPrintTime0).Minute;


                //Le flash hanno 4 orari di Stampa.
                qReport.selectHour_4b = task.ReportEnableTime1;

                // The times are read even for a disabled slot. The empty string stored for such a
                // slot parses to 0 and 0.
                qReport.hour_4b = (short)getTimeValue(task.NextPrintTime1).Hour;
                qReport.mins_4b = (short)getTimeValue(task.NextPrintTime1).Minute;



                qReport.selectHour_4c = task.ReportEnableTime2;
                
                qReport.hour_4c = (short)getTimeValue(task.NextPrintTime2).Hour;
                qReport.mins_4c = (short)getTimeValue(task.NextPrintTime2).Minute;

                
                qReport.selectHour_4d = task.ReportEnableTime3;
               
                qReport.hour_4d = (short)getTimeValue(task.NextPrintTime3).Hour;
                qReport.mins_4d = (short)getTimeValue(task.NextPrintTime3).Minute;
            }

            return qReport;
        }
    }
}
