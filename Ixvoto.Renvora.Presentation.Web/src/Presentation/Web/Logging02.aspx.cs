/*
 * Shows the second step of an activity-log view: filter parameters come from a Logging01 page that
 * transferred the request here, and the matching log entries are listed. On the first request the
 * parameters are taken from the transferring page and saved in view state. On postbacks they are
 * read back from view state. Every load, first or postback, builds a filter from those parameters,
 * fetches the matching entries for the session language, and writes a parameter summary into
 * labels and the entries into an HTML table. Quick time periods are measured back from
 * DateTime.Now on each load, so the window moves forward with every postback.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Ixvoto.Business;
using Ixvoto.BusinessObjects;
using Ixvoto.Business.Interfaces;
using Ixvoto.Dictionary;
using Ixvoto.Enums;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Presentation.Web.UC;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Enums;
using Ixvoto.Trace;

#endregion

namespace Ixvoto.Presentation.Web
{
    public class Logging02 : WebPage
    {
        #region Controls

        protected ToolBar ToolBar1;
        protected Label lblUsers;
        protected Label lblUserName;
        protected Label lblfunctionalitiesAndAction;
        protected Label lblFunctionalityName;
        protected Label lblActionName;
        protected Label lblTimeIntervals;
        protected Label lblTimeIntervalType;
        protected Label lblTimeInterval;
        protected Literal litLogDetailTable;
        protected PageTitle PageTitle1;

        #endregion

        #region Constructors

        public Logging02()
        { }

        #endregion

        #region Public Methods

        #endregion

        /// <summary>
        /// Returns the parameters this page instance currently holds; lnbBack_Click reloads them
        /// from view state just before transferring away.
        /// </summary>
        internal UiParametersClass UiParameters
        {
            get
            {
                return _uiParameters;
            }
        }

        /// <summary>
        /// Starts as an empty instance, so filtering and rendering still have an object when no
        /// Logging01 page transferred here and no view state entry exists.
        /// </summary>
        private UiParametersClass _uiParameters = new UiParametersClass();
        
        #region Page events

        protected void Page_Load(object sender, EventArgs e)
        {
            // Wired on every request, postbacks included, because event subscriptions are not kept
            // between requests and the toolbar click is raised after Page_Load.
            ToolBar1.ButtonClick += new ButtonClickEventHandler(PageToolbar1_ButtonClick);

            if (!Page.IsPostBack)
            {
                SetLabels();
                LoadPagePropertiesFromServerTransfert();
            }
            else
            {
                // The ?? keeps the default instance when the view state entry is missing, so the
                // filter code below never gets a null parameter object.
                _uiParameters = (UiParametersClass)ViewState[UIPARAMETERS_VIEWSTATE_ID] ?? _uiParameters;
            }

            IActivityLoggingManager activityLogManager =
                                                   ActivityLoggingManager.Instance;
            // The query runs on every request, not only the first, so a postback reruns it with
            // the restored parameters.
            IActivityLoggingFilter logFilter = BuildFilterFromParameters(_uiParameters);
            IList<IActivityLoggingDetail> logDetailList = activityLogManager.GetData(logFilter, SessionHelper.LanguageID.Value);
            RenderParametersDetail(_uiParameters);
            RenderLogDetail(logDetailList);
        }

        /// <summary>
        /// View state key shared by LoadPagePropertiesFromServerTransfert (write), the postback
        /// branch of Page_Load (read) and lnbBack_Click (read).
        /// </summary>
        private const string UIPARAMETERS_VIEWSTATE_ID = "uiParameters";

		#endregion
        
        #region Rendering

        /// <summary>
        /// Builds the whole table as one HTML string and assigns it to the literal; a null or empty
        /// list gets only the localized no-data text, inside the same wrapper div.
        /// </summary>
        private void RenderLogDetail(IList<IActivityLoggingDetail> logDetailList)
        {
            StringBuilder sb = new StringBuilder();
            if (logDetailList == null || logDetailList.Count == 0)
            {
                litLogDetailTable.Text = string.Format(@"<DIV id=""pnlWrapperDataLogging02"">{0}</DIV>",
                                                               DictionaryFacade.GetDictionaryItem(
                                                               SessionHelper.CultureCode,
                                                               (int)DictionaryCategoryEnum.Text,
                                                               (int)DictionaryTextEnum.NoData));
                return;
            }
            sb.Append(@"<DIV id=""pnlWrapperDataLogging02"">");
            
            // Create the table
            sb.Append(@"<TABLE class=""preformatted"">");
            
            // Create the table headers
            sb.Append(@"<THEAD>");
            // Header order must match the cell order in each body row: date, group, user,
            // functionality, action, description.
            sb.Append(string.Format("<TR><TH>{0}</TH><TH>{1}</TH><TH>{2}</TH><TH>{3}</TH><TH>{4}</TH><TH>{5}</TH></TR>",
                                    DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)DictionaryCategoryEnum.Text, (int)DictionaryTextEnum.Date),
                                    DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)DictionaryCategoryEnum.Text, (int)DictionaryTextEnum.Group),
                                    DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)DictionaryCategoryEnum.Text, (int)DictionaryTextEnum.Users),
                                    DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)DictionaryCategoryEnum.Text, (int)DictionaryTextEnum.FunctionalitiesActions),
                                    DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)DictionaryCategoryEnum.Text, (int)DictionaryTextEnum.Action),
                                    DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)DictionaryCategoryEnum.Text, (int)DictionaryTextEnum.Description)));
            sb.Append(@"</THEAD>");
            
            // Create the table body
            sb.Append(@"<TBODY>");
            // Starts false, so the first row gets class "odd", the second "evn", and so on
            // alternately; with three entries the classes are odd, evn, odd.
            bool oddRow = false;
            foreach (IActivityLoggingDetail logDetail in logDetailList)
            {
                // Every text field passes through HtmlText before it goes into the markup. The
                // date is written as day/month/year with a 24-hour time, and {6} supplies the row
                // class.
                sb.Append(string.Format(
                    @"<TR class=""{6}""><TD>{0:dd/MM/yyyy HH:mm}</TD><TD>{1}</TD><TD>{2}</TD><TD>{3}</TD><TD>{4}</TD><TD>{5}</TD></TR>",
                    logDetail.Date,
                    HtmlText(logDetail.GroupName),
                    HtmlText(logDetail.UserName),
                    HtmlText(logDetail.Functionality),
                    HtmlText(logDetail.Action),
                    HtmlText(logDetail.Description),
                    oddRow ? "evn" : "odd"));
                oddRow = !oddRow;
            }
            sb.Append(@"</TBODY>");
            sb.Append("</TABLE>");
            sb.Append("</DIV>");
            litLogDetailTable.Text = sb.ToString();
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string, and HtmlEncode then escapes characters
        /// such as &lt; and &amp; so log text cannot add markup to the page.
        /// </summary>
        private static string HtmlText(object value)
        {
            return HttpUtility.HtmlEncode(Convert.ToString(value));
        }

        /// <summary>
        /// Fills the summary labels. User, functionality and action names are encoded. The time
        /// interval is shown either as a localized quick-period text or as an explicit from/to
        /// range.
        /// </summary>
        private void RenderParametersDetail(UiParametersClass parameters)
        {
            lblUserName.Text = HtmlText(parameters.UserName);
            lblFunctionalityName.Text = HtmlText(parameters.FunctionalityName);
            lblActionName.Text = HtmlText(parameters.ActionName);

            if (parameters.UseQuickSelectionForTimeInterval)
            {
                lblTimeIntervalType.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode,
                                                                              (int)DictionaryCategoryEnum.Text,
                                                                              (int)DictionaryTextEnum.Quick);
                // Casts the stored index to PeriodType. An index that matches none of the four
                // cases leaves lblTimeInterval with whatever text it already had.
                switch ((PeriodType)parameters.QuickSelectionTimeIntervalIndex)
                {
                    case PeriodType.LastHour:
                        lblTimeInterval.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode,
                                                                              (int)DictionaryCategoryEnum.Text,
                                                                              (int)DictionaryTextEnum.HourlyData);
                        break;
                    case PeriodType.LastDay:
                        lblTimeInterval.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode,
                                                                              (int)DictionaryCategoryEnum.Text,
                                                                              (int)DictionaryTextEnum.HalfHourlyData);
                        break;

                    case PeriodType.LastWeek:
                        lblTimeInterval.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode,
                                                                              (int)DictionaryCategoryEnum.Text,
                                                                              (int)DictionaryTextEnum.DailyData);
                        break;
                    case PeriodType.LastMonth:
                        lblTimeInterval.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode,
                                                                              (int)DictionaryCategoryEnum.Text,
                                                                              (int)DictionaryTextEnum.WeeklyData);
                        break;
                }
            }
            else
            {
                lblTimeIntervalType.Text = "";
                // The custom range uses fixed English "From"/"To" words and abbreviated month
                // names from the current culture. The \n stays a raw newline inside the label
                // text.
                lblTimeInterval.Text = String.Format("From {0:dd/MMM/yyyy HH:mm} \n To {1:dd/MMM/yyyy HH:mm} ", parameters.FromDate, parameters.ToDate);
            }
        }
        
        #endregion

        #region page specific methods

        /// <summary>
        /// Starts from the manager's empty filter and copies in user name, functionality ID and
        /// action ID. A quick period sets the end to now and the start relative to now: LastWeek at
        /// time T gives T minus 7 days to T. Otherwise the stored FromDate and ToDate are used as
        /// given. DateTime.Now is read separately for each bound, so the end can be a few ticks
        /// later than the base of the start. An unmatched quick index leaves FromDateTime at the
        /// empty filter's value but still sets ToDateTime.
        /// </summary>
        private IActivityLoggingFilter BuildFilterFromParameters(UiParametersClass parameters)
        {
            IActivityLoggingFilter logFilter = ActivityLoggingManager.Instance.GetEmptyFilter();
            logFilter.UserName = parameters.UserName;
            logFilter.FunctionalityID = parameters.FunctionalityId;
            logFilter.ActionID = parameters.ActionId;
            if (parameters.UseQuickSelectionForTimeInterval)
            {
                switch ((PeriodType)parameters.QuickSelectionTimeIntervalIndex)
                {
                    case PeriodType.LastHour:
                        logFilter.FromDateTime = DateTime.Now.AddHours(-1);
                        break;
                    case PeriodType.LastDay:
                        logFilter.FromDateTime = DateTime.Now.AddDays(-1);
                        break;
                    case PeriodType.LastWeek:
                        logFilter.FromDateTime = DateTime.Now.AddDays(-7);
                        break;
                    case PeriodType.LastMonth:
                        logFilter.FromDateTime = DateTime.Now.AddMonths(-1);
                        break;
                }
                logFilter.ToDateTime = DateTime.Now;
            }
            else
            {
                logFilter.FromDateTime = parameters.FromDate;
                logFilter.ToDateTime = parameters.ToDate;
            }
            return logFilter;
        }

        private void LoadPagePropertiesFromServerTransfert()
        {
            // After Server.Transfer, Context.Handler is still the page that started the request.
            // On a direct request it is this page, the cast yields null and the default parameters
            // remain.
            var sourcePage = Context.Handler as Logging01;
            if (sourcePage != null)
            {
                _uiParameters = sourcePage.UiParameters;
            }
            // Runs whether or not a source page was found, so every postback has parameters to
            // restore.
            ViewState.Add(UIPARAMETERS_VIEWSTATE_ID, _uiParameters);
        }

        #endregion

        #region Control event handlers

        /// <summary>
        /// Only the Back button is acted on; clicks on any other toolbar button are ignored.
        /// </summary>
        protected void PageToolbar1_ButtonClick(object sender, ToolbarEventArgs fea)
        {
            if (fea.ToolbarButtonType == ToolbarButtonType.Back)
            {
                lnbBack_Click(this, EventArgs.Empty);
            }
        }

       protected void lnbBack_Click(object sender, EventArgs e)
        {
            // No ?? here, so a missing view state entry sets the field to null.
            _uiParameters = (UiParametersClass)ViewState[UIPARAMETERS_VIEWSTATE_ID];
            // Server.Transfer hands the current request to Logging01.aspx and ends this page's
            // processing; nothing placed after this call would run.
            Server.Transfer("/Data/Logging01.aspx");
        }

        #endregion
 
        #region Language/style methods

        /// <summary>
        /// Called only on the first request from Page_Load; the localized captions are static and
        /// do not depend on the parameters.
        /// </summary>
        protected override void SetLabels()
        {
            lblUsers.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode,
                                                                          (int)DictionaryCategoryEnum.Text,
                                                                          (int)DictionaryTextEnum.Users);

            lblfunctionalitiesAndAction.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode,
                                                                          (int)DictionaryCategoryEnum.Text,
                                                                          (int)DictionaryTextEnum.FunctionalitiesActions);
            lblTimeIntervals.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode,
                                                                      (int)DictionaryCategoryEnum.Field,
                                                                      (int)DictionaryFieldEnum.TimeInterval);
        }

        protected override void SetImages()
        {
        }

        /// <summary>
        /// Builds a three-level title from localized texts; the last level appends " 2" to the
        /// localized word for page.
        /// </summary>
        protected override void SetTitle()
        {
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(
                                     SessionHelper.CultureCode,
                                     (int)DictionaryCategoryEnum.Text,
                                     (int)DictionaryTextEnum.DataLevel));
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(
                                     SessionHelper.CultureCode,
                                     (int)DictionaryCategoryEnum.Text,
                                     (int)DictionaryTextEnum.Logging));
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(
                                     SessionHelper.CultureCode,
                                     (int)DictionaryCategoryEnum.Text,
                                     (int)DictionaryTextEnum.Page) + " 2");
        }
        #endregion
    }
}
