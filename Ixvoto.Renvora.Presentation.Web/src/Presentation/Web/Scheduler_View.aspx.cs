/*
 * Builds the scheduler task list as one HTML table string and puts it into the litGridContent
 * literal on each page load. Page_Load sets the list heading and then calls RenderPage, which
 * fetches the tasks from the scheduler manager and writes one row per task. The helper methods
 * fill that row's cells: getActionTypeClass picks a CSS class attribute for the action row,
 * getActionDetails and getPeriodicityType give localized text, and rewriteNextPrintTime pads the
 * next run time. Every localized string comes from DictionaryFacade, keyed by the session culture
 * code.
 */
using System;
using System.Text;
using System.Web;
using System.Collections.Generic;

using Ixvoto.BusinessObjects;
using Ixvoto.Business;
using Ixvoto.Business.Interfaces;
using Ixvoto.Enums;
using Ixvoto.Renvora.Scheduler;
using Ixvoto.Dictionary;
using Ixvoto.Presentation.Web.Common;

namespace Ixvoto.Presentation.Web
{
    public partial class Scheduler_View : WebPage
    {
        #region events

        /// <summary>
        ///     Page_Load
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Arguments</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Labels are set before the table is built, and neither step checks for postback, so
            // the list is rebuilt on every request.
            this.SetLabels();
            this.RenderPage();
        }

        #endregion

        #region methods

        /// <summary>
        ///     Return a class for the action type
        /// </summary>
        /// <param name="theTask"></param>
        /// <returns></returns>
        private string getActionTypeClass(ISchedulerTask theTask)
        {
            // A null task or action type gives an empty string, which leaves the row tag as "<tr
            // >" with no class.
            if (theTask == null || theTask.ActionType == null)
                return string.Empty;
            // Two action classes share each CSS class: File and Export map to "file", and
            // ExternalApplication and Service map to "exec". Any other class gets no attribute.
            if (theTask.ActionType.Class == SchedulerActionTypeClass.File || theTask.ActionType.Class == SchedulerActionTypeClass.Export)
                return "class=\"file\"";
            else if (theTask.ActionType.Class == SchedulerActionTypeClass.ExternalApplication || theTask.ActionType.Class == SchedulerActionTypeClass.Service)
                return "class=\"exec\"";
            else if (theTask.ActionType.Class == SchedulerActionTypeClass.Printer)
                return "class=\"print\"";
            else
                return string.Empty;
        }

        /// <summary>
        ///     Pperiodicity type is not stored in locale
        /// </summary>
        /// <param name="theTask"></param>
        /// <returns></returns>
        private string getPeriodicityType(Ixvoto.Renvora.Scheduler.SchedulerTask theTask)
        {
            string languageCode = SessionHelper.CultureCode;
            // A null task or periodicity yields empty text, so the recurrence cell then shows only
            // the next print time line.
            if (theTask == null || theTask.Periodicity == null)
                return string.Empty;

            // ClientDefined and Multiple share one dictionary entry, and an unmatched periodicity
            // class gives an empty string.
            if (theTask.Periodicity.Class == SchedulerPeriodicityClass.ClientDefined || theTask.Periodicity.Class == SchedulerPeriodicityClass.Multiple)
                return DictionaryFacade.GetDictionaryItem(languageCode, 1, 987);
            else if (theTask.Periodicity.Class == SchedulerPeriodicityClass.Monthly)
                return DictionaryFacade.GetDictionaryItem(languageCode, 1, 988);
            else if (theTask.Periodicity.Class == SchedulerPeriodicityClass.Weekly)
                return DictionaryFacade.GetDictionaryItem(languageCode, 1, 989);
            else if (theTask.Periodicity.Class == SchedulerPeriodicityClass.Daily)
                return DictionaryFacade.GetDictionaryItem(languageCode, 1, 990);
            else
                return string.Empty;
        }

        /// <summary>
        ///     Get Action descriptive text
        /// </summary>
        /// <param name="theTask"></param>
        /// <returns></returns>
        private string getActionDetails(Ixvoto.BusinessObjects.ISchedulerTask theTask)
        {
            string languageCode = SessionHelper.CultureCode;
            if (theTask == null || theTask.ActionType == null)
                return string.Empty;
            // File and Export tasks show the action label and the HTML-encoded export file name,
            // separated by ": ".
            if (theTask.ActionType.Class == SchedulerActionTypeClass.File || theTask.ActionType.Class == SchedulerActionTypeClass.Export)
                return string.Format("{0}: {1}",
                    DictionaryFacade.GetDictionaryItem(languageCode, 1, theTask.ActionType.DescriptionLocaleID),
                    HttpUtility.HtmlEncode(theTask.ExportFileName));
            else if (theTask.ActionType.Class == SchedulerActionTypeClass.ExternalApplication || theTask.ActionType.Class == SchedulerActionTypeClass.Service)
            {
                // Without a command the text ends after the colon, as "label: " with nothing
                // following.
                string taskCommand = string.Empty;
                if (theTask.Command != null)
                {
                    taskCommand = DictionaryFacade.GetDictionaryItem(languageCode, 1, theTask.Command.DescriptionLocaleID);
                }
                return string.Format("{0}: {1}",
                    DictionaryFacade.GetDictionaryItem(languageCode, 1, theTask.ActionType.DescriptionLocaleID),
                    taskCommand);
            }
            else if (theTask.ActionType.Class == SchedulerActionTypeClass.Printer)
                return DictionaryFacade.GetDictionaryItem(languageCode, 1, theTask.ActionType.DescriptionLocaleID);
            else
                return string.Empty;

        }

        /// <summary>
        ///     Write the hour and minute of the next print time value with 2 digits
        /// </summary>
        /// <param name="theValue"></param>
        /// <returns></returns>
        private string rewriteNextPrintTime(string theValue)
        {
            // Any parse failure falls to the catch and returns the original value unchanged. This
            // includes a null value, a value with no space (LastIndexOf returns -1 and Substring
            // throws), or a time part with no colon.
            try
            {
                string newVal = theValue.Trim();

                // The time is taken as everything after the last space, so "Mon 9:5" gives "9:5".
                int p = newVal.LastIndexOf(' ');
                string timeVal = newVal.Substring(p).Trim();

                p = timeVal.LastIndexOf(':');
                // The hour is the text before the last colon and the minute is the text after it,
                // so "9:5" splits into "9" and "5".
                string hour = timeVal.Substring(0, p);
                string min = timeVal.Substring(p + 1);

                // PadLeft only adds zeros up to a width of 2, and longer parts are left as they
                // are.
                hour = hour.PadLeft(2, '0');
                min = min.PadLeft(2, '0');

                // The original value is trimmed again to recover the part before the last space.
                // That part is then joined with the padded time, so "Mon 9:5" becomes "Mon 09:05".
                newVal = theValue.Trim();
                p = newVal.LastIndexOf(' ');
                newVal = newVal.Substring(0, p);

                newVal = newVal + " " + hour + ":" + min;

                return newVal;
            }
            catch
            { }

            return theValue;
        }
        /// <summary>
        ///     Build Task List
        /// </summary>
        private void RenderPage()
        {
            string languageCode = SessionHelper.CultureCode;
            StringBuilder html = new StringBuilder();

            html.Append("<table class=\"taskslist\">");
            html.Append("<thead><tr>");
            // The empty first header matches the empty th cell written at the start of each task
            // row.
            html.Append(string.Format("<th scope=\"col\">{0}</th>", string.Empty));
            html.Append(string.Format("<th scope=\"col\">{0}</th>", DictionaryFacade.GetDictionaryItem(languageCode, 1, 785)));
            html.Append(string.Format("<th scope=\"col\">{0}</th>", DictionaryFacade.GetDictionaryItem(languageCode, 2, 40)));
            html.Append(string.Format("<th scope=\"col\">{0}</th>", DictionaryFacade.GetDictionaryItem(languageCode, 1, 1193)));
            html.Append("</tr></thead>");
            html.Append("<tbody>");

            // The manager type is set before Instance is read, so the order of these two lines is
            // kept.
            SchedulerManager.Type = ManagerType.Local;
            ISchedulerManager mgr = SchedulerManager.Instance;
            List<ISchedulerTask> tasks = mgr.GetScheduledTasks();

            foreach (ISchedulerTask t in tasks)
            {
                // Disabled tasks get a "disabled" row class, while enabled tasks get a plain row.
                if (t.Enabled)
                    html.Append("<tr>");
                else
                    html.Append("<tr class=\"disabled\">");

                html.Append("<th></th>");

                html.Append("<td>");
                html.Append("<strong>");
                // The name and description are HTML-encoded, so markup in task text shows as
                // literal characters in the list.
                html.Append(HttpUtility.HtmlEncode(t.Name));
                html.Append("</strong>");
                html.Append("<br/>");
                html.Append(HttpUtility.HtmlEncode(t.Description));
                html.Append("</td>");
                html.Append("<td class=\"childwrap\">");
                html.Append("<table class=\"actiondetail\"><tbody>");
                html.Append(string.Format("<tr {0}>", this.getActionTypeClass(t)));
                html.Append("<th></th><td>");
                html.Append(getActionDetails(t));
                html.Append("</td></tr>");
                html.Append("</tbody></table>");
                html.Append("</td>");
                html.Append("<td class=\"childwrap\">");
                html.Append("<table class=\"recurdetail\"><tbody>");
                html.Append("<tr>");
                html.Append("<th></th><td>");
                // Both the periodicity text and NextPrintTime are read after casting to the
                // concrete SchedulerTask, so every returned task must be of that type or the cast
                // throws.
                html.Append(getPeriodicityType((Ixvoto.Renvora.Scheduler.SchedulerTask)t));
                html.Append("<br/><em>");
                // The next print time is padded first and then HTML-encoded, so the encoding
                // applies to the rewritten string.
                html.AppendFormat("{0}: {1}", DictionaryFacade.GetDictionaryItem(languageCode, 1, 429), HttpUtility.HtmlEncode(rewriteNextPrintTime(((Ixvoto.Renvora.Scheduler.SchedulerTask)t).NextPrintTime)));
                html.Append("</em></td>");
                html.Append("</tr>");
                html.Append("</tbody></table>");
                html.Append("</td>");

                html.Append("</tr>");
            }

            html.Append("</tbody></table>");
            // The whole table is assigned to the literal in one step, replacing its previous text.
            this.litGridContent.Text = html.ToString();
        }

        /// <summary>
        ///  Set button, liter or label text
        /// </summary>
        protected override void SetLabels()
        {
            // The heading uses the same dictionary entry as the second column header of the task
            // table.
            this.listTitle.InnerText = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 785);
        }

        /// <summary>
        ///  Set button or menu images
        /// </summary>
        protected override void SetImages()
        {
        }

        /// <summary>
        ///  Set Title
        /// </summary>
        protected override void SetTitle()
        {
            // Two levels are added to the page title, in this order.
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 1039));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 508));
        }
        #endregion
    }
}
