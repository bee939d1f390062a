/*
 * Master page shared by the working-area pages: on each load it fills the localized navigation
 * menu, hides entries by configuration and by the user's permissions, shows a localized timestamp,
 * adds layout CSS classes for the placeholders the content page fills, and clears session data
 * left behind by the page being left. SetMenu runs first and ends in CheckUserPermissions, which
 * can redirect to the courtesy page before anything else in the load runs. ClearSession relies on
 * Session["PreviousPage"], which it rewrites at the end of every completed load, so each request
 * is compared with the path of the last one that got that far. All captions come from
 * DictionaryFacade using the culture code stored in Session["UserCultureCode"].
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Common;
using Ixvoto.Business;
using Ixvoto.Dictionary;
using System.Collections.Generic;
using Ixvoto.Enums;
using Ixvoto.Renvora.Business;
using Ixvoto.BusinessObjects.Authentication;
using Ixvoto.Trace;
using Ixvoto.Presentation.Common;

namespace Ixvoto.Presentation.Web
{
    public class WorkingArea : System.Web.UI.MasterPage
    {
        protected HtmlHead Head1;
        protected ContentPlaceHolder ScriptArea;
        protected ContentPlaceHolder CssArea;
        protected HtmlForm form1;
        protected ContentPlaceHolder MenuGeneralArea;
        protected Label mngTabLbl0;
        protected Label mngTabLbl1;
        protected Label mngTabLbl2;
        protected Label mngTabLbl3;
        protected Label mngTabLbl4;
        /// <summary>
        /// Each MngLevSub is one menu entry; SetMenu gives it a caption, icon and target URL
        /// through SetAttributes, and configuration or permission checks may turn its Visible flag
        /// off.
        /// </summary>
        protected MngLevSub dataOverview;
        protected MngLevSub dataRealTimeTable;
        protected MngLevSub dataRealTimeChart;
        protected MngLevSub dataHistoricalTable;
        protected MngLevSub dataHistoricalChart;
        protected MngLevSub dataLogging;
        protected MngLevSub dataArchive;
        protected MngLevSub alarmsRealTimeAlarms;
        protected MngLevSub alarmsHistoricalAlarms;
        protected MngLevSub toolsStartStop;
        protected MngLevSub toolsCommands;
        protected MngLevSub toolsParameters;
        protected MngLevSub toolsRVD;
        protected MngLevSub toolsLayout;
        protected MngLevSub toolsSiteManager;
        protected MngLevSub settingsNetworks;
        protected MngLevSub settingsAlarmCategories;
        protected MngLevSub settingsAccounts;
        protected MngLevSub settingsRecipients;
        protected MngLevSub settingsScheduler;
        protected MngLevSub settingsLayoutDesigner;
        protected MngLevSub computerInformation;
        protected MngLevSub computerPrinter;
        protected MngLevSub computerFax;
        protected MngLevSub computerSMS;
        protected MngLevSub computerEmail;
        protected MngLevSub computerCommunication;
        protected ContentPlaceHolder PageTitleArea;
        protected ContentPlaceHolder SubtabsArea;
        protected Panel WkaWrapperArea;
        protected Panel WkaToolbarArea;
        protected ContentPlaceHolder ToolbarArea;
        protected Panel WkaFilterArea;
        protected ContentPlaceHolder FilterArea;
        protected Panel WkaContentArea;
        protected ContentPlaceHolder ContentArea;
        protected Panel WkaUpdatedArea;
        protected Label currentDateTime;

        public string stile;

        /// <summary>
        /// Builds a new WebHelper around the current HttpContext on every access, so nothing is
        /// kept between calls.
        /// </summary>
        public WebHelper WebHelper
        {
            get { return new WebHelper(Context); }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Menu setup comes first because CheckUserPermissions, called at its end, may
            // redirect; Response.Redirect(string) ends the response, so the timestamp, CSS classes
            // and session cleanup below are skipped for a denied page.
            SetMenu();

            try
            {
                // The timestamp stays empty when the upper-cased path and query contain LOGIN
                // after the first character, e.g. /Login.aspx gives index 1; otherwise it shows
                // dictionary item 1016, then ": " and the current server time.
                currentDateTime.Text = (StringHelper.ToUpperInvariant(Request.Url.PathAndQuery).IndexOf("LOGIN") > 0) ? string.Empty : DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], (int)LanguageCode.English, 1016) + ": " + DateTime.Now.ToLocalTime();
            }
            catch (Exception)
            {
                // Any exception while building the text leaves the label blank instead of failing
                // the page load.
                currentDateTime.Text = string.Empty;
            }

            // Implementazione dell'effettivo utilizzo dei blocchi descrittivi dei contenuti (HTML5: aside, header, section)
            if (ContentTemplates["SubtabsArea"] != null)
            {
                // ContentTemplates holds only the placeholders a content page supplies, so each
                // class is added only when that area is filled; filter and toolbar also need their
                // panel visible. Classes are appended with a leading space so they combine, e.g. "
                // showSubtabs showToolbar".
                WkaWrapperArea.CssClass += " showSubtabs";
            }
            if (ContentTemplates["FilterArea"] != null && WkaFilterArea.Visible)
            {
                WkaWrapperArea.CssClass += " showFilter";
            }
            if (ContentTemplates["ToolbarArea"] != null && WkaToolbarArea.Visible)
            {
                WkaWrapperArea.CssClass += " showToolbar";
            }

            // Runs last, so a request redirected by the permission check never updates
            // Session["PreviousPage"].
            ClearSession();
        }

        public void MenuVisible(bool isVisible)
        {
            MenuGeneralArea.Visible = isVisible;
        }

        /// <summary>
        /// Pulisce le variabili di sessione quando si cambia pagina in base alle variabili empiriche definite
        /// </summary>
        private void ClearSession()
        {
            // Only the path is compared, so the same page with a different query string counts as
            // no change.
            string paginaDestinazione = Request.Url.LocalPath;
            // On the first request this is null and the guard below skips every cleanup block.
            string paginaPrecedente = (string)Session["PreviousPage"];

            Tracer.Trace(TraceLevel.Attention, ">>> source page: " + paginaPrecedente);
            Tracer.Trace(TraceLevel.Attention, "<<< target page: " + paginaDestinazione);

            // Each block below fires when the previous path contains its marker and the new one
            // does not. Markers are substrings and can overlap: leaving /Tools/Parameters01.aspx
            // matches both PARAMETER and PARAMETERS, so both blocks run.
            if (!String.IsNullOrEmpty(paginaPrecedente) && paginaPrecedente != paginaDestinazione)
            {
                // FOR HISTORICAL
                if (IsPageChanged(paginaDestinazione, paginaPrecedente, "HISTORICAL"))
                {
                    ((IUser)Session["WebUser"]).HistoricalDataDisplayMode = HistoricalDataDisplayMode.ShowValues;
                    ((IUser)Session["WebUser"]).HistoricalDataStep = (short)0;

                    // Se la pagina non e' RealTimeChart rimuovi anche i dati storici usati nel grafico
                    if (StringHelper.ToUpperInvariant(paginaDestinazione).IndexOf("/Data/RealTimeChart.aspx".ToUpperInvariant()) < 0)
                    {
                        // Leaving a HISTORICAL page for /Data/RealTimeChart.aspx keeps
                        // HistoricalData; any other destination removes it, while display mode and
                        // step are reset in both cases.
                        Session.Remove("HistoricalData");
                    }
                }

                // FOR PARAMETER
                if (IsPageChanged(paginaDestinazione, paginaPrecedente, "PARAMETER"))
                {
                    try
                    {
                        Session.Remove("ParametersReport");
                    }
                    catch (Exception ex)
                    {
                        // A failure while removing the report is traced and the user is sent to
                        // the error page with dictionary message 1059.
                        ApplicationException appEx = new ApplicationException(DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], (int)LanguageCode.English, 1059));

                        Tracer.Trace(TraceLevel.Error, this, "ClearSession()", ex);
                        WebHelper.RedirectToErrorPage(appEx);
                    }
                }

                // FOR HISTORY ALARM
                if (IsPageChanged(paginaDestinazione, paginaPrecedente, "ALARMHISTORY02"))
                {
                    Session.Remove("HistoricalAlarmsTable");
                }

                // FOR NETWORKSETTINGS
                if (IsPageChanged(paginaDestinazione, paginaPrecedente, "NETWORKSDISCOVER"))
                {
                    // Leaving a page whose path contains NETWORKSDISCOVER drops both the
                    // ScannedSite and ScanInfo entries.
                    Session.Remove("ScannedSite");
                    Session.Remove("ScanInfo");

                }
                if (IsPageChanged(paginaDestinazione, paginaPrecedente, "PARAMETERS"))
                {
                    Session.Remove("SelectedDevice");
                    Session.Remove("ParameterSession");
                    Session.Remove("SelectedParameters");
                }

                // FOR RVD
                if (IsPageChanged(paginaDestinazione, paginaPrecedente, "RVD"))
                {
                    // RVD mode is stopped only when the flag exists and is true; the device info
                    // must be read before the keys are removed below, since the stop call needs
                    // its network handle and address number.
                    if (Session["RVDStarted"] != null && (bool)Session["RVDStarted"])
                    {
                        RvdDeviceInfo device = (RvdDeviceInfo)Session["RVDDeviceInfo"];
                        RVDManager.Instance.StopRVDMode(device.NetworkHandle, device.NetworkAddressNumber);
                    }

                    Session.Remove("RVDStarted");
                    Session.Remove("RVDDeviceInfo");
                }

                // FOR SITEMANAGER
                if (IsPageChanged(paginaDestinazione, paginaPrecedente, "SITEMANAGER"))
                {
                    // Leaving a SITEMANAGER page discards the BufferedSetPoints kept in session.
                    Session.Remove("BufferedSetPoints");
                }

                // FOR TABELLA SMS
                if (IsPageChanged(paginaDestinazione, paginaPrecedente, "SMS"))
                {
                    // Any path containing SMS, such as /Computer/SMS.aspx, triggers this call on
                    // the routing manager; no session entry is touched.
                    RoutingManager.Instance.StopQuaroroServices();
                }
            }

            // Stored even when nothing changed, so the next request compares against this path.
            Session["PreviousPage"] = paginaDestinazione;
        }

        /// <summary>
        /// Both paths are upper-cased, so markers must be passed in upper case. IndexOf &gt; 0
        /// needs the marker after the first character, which a path starting with '/' always meets.
        /// Example: previous /Tools/RVD01.aspx becomes /TOOLS/RVD01.ASPX with RVD at index 7,
        /// destination /Data/Overview.aspx has none, so the result is true; moving between two RVD
        /// pages gives false.
        /// </summary>
        private bool IsPageChanged(string paginaDestinazione, string paginaPrecedente, string pageName)
        {
            return StringHelper.ToUpperInvariant(paginaPrecedente).IndexOf(pageName) > 0 && !(paginaDestinazione.ToUpperInvariant().IndexOf(pageName) > 0);
        }

        protected void SetMenu()
        {
            // The culture code is read once and used for every caption; SetAttributes receives the
            // localized caption, the icon path under /media/img/Menu/Levels/ and the target URL.
            string culture = (string)Session["UserCultureCode"];

            // Labels
            mngTabLbl0.Text = DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 859); // Overview
            mngTabLbl1.Text = DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 57);  // Data
            mngTabLbl2.Text = DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 71);  // Tools
            mngTabLbl3.Text = DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 1039); // Alarms
            mngTabLbl4.Text = DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 1040); // Settings

            // Menu: Data
            dataOverview.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 1060), "/media/img/Menu/Levels/" + "Overview.png", @"/Data/Overview.aspx");
            dataRealTimeTable.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 8), "/media/img/Menu/Levels/" + "RealTimeTable.png", @"/Data/RealTimeTable.aspx");
            dataRealTimeChart.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 12), "/media/img/Menu/Levels/" + "RealTimeChart.png", @"/Data/RealTimeChart.aspx");
            // Historical table and chart share /Data/HistoricalTable_01.aspx and differ only in
            // the type query value, Table or Chart.
            dataHistoricalTable.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 9), "/media/img/Menu/Levels/" + "HistoricalTable.png", String.Format("{0}?{1}={2}", "/Data/HistoricalTable_01.aspx", "type", "Table"));
            dataHistoricalChart.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 13), "/media/img/Menu/Levels/" + "HistoricalChart.png", String.Format("{0}?{1}={2}", "/Data/HistoricalTable_01.aspx", "type", "Chart"));
            dataLogging.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 951), "/media/img/Menu/Levels/" + "Logging.png", @"/Data/Logging01.aspx");
            dataArchive.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 1037), "/media/img/Menu/Levels/" + "Archive.png", @"/Data/DataArchive.aspx");

            // Menu: Alarms
            alarmsRealTimeAlarms.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 1064), "/media/img/Menu/Levels/" + "RealTimeAlarms.png", @"/Alarms/RealTimeAlarmsView.aspx");
            alarmsHistoricalAlarms.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 1065), "/media/img/Menu/Levels/" + "HistoricalAlarms.png", @"/Alarms/AlarmHistory01.aspx");

            // Menu: Tools
            toolsStartStop.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 968) + "/" + DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 969), "/media/img/Menu/Levels/" + "StartStop.png", @"/Tools/StartStop.aspx");
            toolsCommands.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 14), "/media/img/Menu/Levels/" + "Commands.png", @"/Tools/Commands.aspx");
            toolsParameters.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 503), "/media/img/Menu/Levels/" + "Parameters.png", @"/Tools/Parameters01.aspx");

            // SET VISIBLE FALSE
            toolsSiteManager.Visible = false;
            // The site manager entry starts hidden and gets attributes and becomes visible only
            // when the generic settings have SiteManagerEnabled equal to exactly "1"; a missing
            // key or any other value, such as "true", leaves it hidden.
            GenericSettingsManager gsm = new GenericSettingsManager();
            Dictionary<string, string> g = gsm.GetDictionary();
            if (g.ContainsKey("SiteManagerEnabled"))
            {
                if (g["SiteManagerEnabled"] == "1")
                {
                    toolsSiteManager.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 1508), "/media/img/Menu/Levels/" + "SiteManager.png", @"/Tools/SiteManager.aspx");
                    toolsSiteManager.Visible = true;
                }
            }
            // Settings and computer entries are always configured here; whether they stay visible
            // is decided by CheckUserPermissions.
            settingsNetworks.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 1052), "/media/img/Menu/Levels/" + "Networks.png", @"/Settings/Networks_View.aspx");
            settingsAccounts.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 1084), "/media/img/Menu/Levels/" + "Accounts.png", @"/Settings/Accounts_View.aspx");
            settingsAlarmCategories.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 1066), "/media/img/Menu/Levels/" + "AlarmCategories.png", @"/Settings/Alarm_View.aspx");
            settingsRecipients.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 49), "/media/img/Menu/Levels/" + "Recipients.png", @"/Settings/Recipients_View.aspx");
            settingsScheduler.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 508), "/media/img/Menu/Levels/" + "Scheduler.png", @"/Settings/Scheduler_View.aspx");

            // Menu: Settings - Computer
            computerInformation.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 1054), "/media/img/Menu/Levels/" + "Information.png", @"/Computer/Information.aspx");
            computerPrinter.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 29), "/media/img/Menu/Levels/" + "Printer.png", @"/Computer/Printers.aspx");
            computerFax.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 581), "/media/img/Menu/Levels/" + "Fax.png", @"/Computer/Fax.aspx");
            computerSMS.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 579), "/media/img/Menu/Levels/" + "SMS.png", @"/Computer/SMS.aspx");
            computerEmail.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 569), "/media/img/Menu/Levels/" + "Email.png", @"/Computer/Email.aspx");
            computerCommunication.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 1189), "/media/img/Menu/Levels/" + "Communication.png", @"/Computer/Communication.aspx");

            // Menu: Tools - SYS_SPVLAN
            if (SupervisorManager.Type == ManagerType.SYS_SPVLAN_CLIENTSERVER)
            {
                // Tools
                toolsRVD.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 15), "/media/img/Menu/Levels/" + "RVD.png", @"/Tools/RVD01.aspx");
                toolsLayout.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 7), "/media/img/Menu/Levels/" + "Layout.png", @"/Tools/Layout01.aspx");

                // Settings
                settingsLayoutDesigner.SetAttributes(DictionaryFacade.GetDictionaryItem(culture, (int)LanguageCode.English, 1053), "/media/img/Menu/Levels/" + "LayoutDesigner.png", @"/Settings/LayoutDesigner01.aspx");
            }
            else
            {
                // With any other supervisor manager type these three entries get no attributes and
                // are hidden; the permission check only ever hides entries, so it cannot bring
                // them back.
                toolsRVD.Visible = false;
                toolsLayout.Visible = false;
                settingsLayoutDesigner.Visible = false;
            }

            // Runs after every entry is configured so permission-based hiding wins; it never sets
            // Visible to true.
            CheckUserPermissions();
        }

        private void CheckUserPermissions()
        {
            string paginaDestinazione = Request.Url.LocalPath;
            string menu = string.Empty;
            string subMenu = string.Empty;
            // The path /Settings/Accounts_View.aspx splits into "", "Settings" and
            // "Accounts_View.aspx", giving menu SETTINGS and submenu ACCOUNTS.
            string[] splitTarget = paginaDestinazione.Split('/');

            if (splitTarget.Length > 1)
            {
                // For a root page like /Default.aspx the second segment is the file, so menu
                // becomes DEFAULT and subMenu stays empty, matching none of the checks below.
                menu = StringHelper.ToUpperInvariant(splitTarget[1]).Replace(".ASPX", "");
            }
            if (splitTarget.Length > 2)
            {
                // Only the text before the first underscore is kept, then .ASPX is removed and
                // trailing digits trimmed, so Parameters01.aspx gives PARAMETERS and RVD01.aspx
                // gives RVD.
                string[] splitSubMenu = splitTarget[2].Split('_');

                if (splitSubMenu.Length > 0)
                    subMenu = StringHelper.ToUpperInvariant(splitSubMenu[0]).Replace(".ASPX", "").TrimEnd("0123456789".ToCharArray());
            }

            // Set by any denied check that matches the current page; all entries are still
            // processed and a single redirect to the courtesy page happens at the end.
            bool reportError = false;

            WebUser webUser = (WebUser)Session["WebUser"];

            // Without a WebUser in session no entry is hidden by permission and no redirect
            // happens.
            if (webUser != null)
            {
                #region CONTROLLO DEI DEI MENU DI PRIMO LIVELLO \\

                #region DATA

                // ==== non presenti nel menu dei riquadri principali

                #endregion

                #region ALARMS

                // ==== non presenti nel menu dei riquadri principali

                #endregion

                #region TOOLS

                // ==== non presenti nel menu dei riquadri principali

                #endregion

                #region SETTINGS

                if (!(webUser.AllowedToPlantConfiguration || webUser.AllowedToGroupsAndUsersAdministration || webUser.AllowedToLayoutConfiguration ||
                    webUser.AllowedToSchedulerManagement || webUser.AllowedToAlarmsSetup ||
                    webUser.AllowedToNetworkManagement))
                {
                    // With none of the six settings permissions every settings entry is hidden and
                    // any page under /Settings/ is denied.
                    settingsNetworks.Visible = false;
                    settingsAlarmCategories.Visible = false;
                    settingsAccounts.Visible = false;
                    settingsRecipients.Visible = false;
                    settingsScheduler.Visible = false;
                    settingsLayoutDesigner.Visible = false;

                    if (menu == "SETTINGS") reportError = true;
                }
                else if (!webUser.AllowedToPlantConfiguration)
                {
                    // Reached only without plant configuration permission; a user who has it keeps
                    // every settings entry whatever the other five flags say. Each remaining flag
                    // then hides its own entry and denies its matching page.
                    if (!webUser.AllowedToGroupsAndUsersAdministration)
                    {
                        settingsAccounts.Visible = false;

                        if (menu == "SETTINGS" && subMenu == "ACCOUNTS") reportError = true;
                    }
                    if (!webUser.AllowedToLayoutConfiguration)
                    {
                        settingsLayoutDesigner.Visible = false;

                        if (menu == "SETTINGS" && subMenu == "LAYOUTDESIGNER") reportError = true;
                    }
                    if (!webUser.AllowedToSchedulerManagement)
                    {
                        settingsScheduler.Visible = false;

                        if (menu == "SETTINGS" && subMenu == "SCHEDULER") reportError = true;
                    }
                    if (!webUser.AllowedToAlarmsSetup)
                    {
                        // One flag covers both alarm categories and recipients, so
                        // /Settings/Alarm_View.aspx and /Settings/Recipients_View.aspx are denied
                        // together.
                        settingsAlarmCategories.Visible = false;
                        settingsRecipients.Visible = false;

                        if (menu == "SETTINGS" && (subMenu == "ALARM" || subMenu == "RECIPIENTS")) reportError = true;
                    }
                    if (!webUser.AllowedToNetworkManagement)
                    {
                        settingsNetworks.Visible = false;

                        if (menu == "SETTINGS" && subMenu == "NETWORKS") reportError = true;
                    }
                }
                #endregion

                #region COMPUTER

                // One control panel flag governs all six computer entries and every page under
                // /Computer/.
                if (!webUser.AllowedToControlPanel)
                {
                    computerInformation.Visible = false;
                    computerPrinter.Visible = false;
                    computerFax.Visible = false;
                    computerSMS.Visible = false;
                    computerEmail.Visible = false;
                    computerCommunication.Visible = false;

                    if (menu == "COMPUTER") reportError = true;
                }
                #endregion

                #endregion

                #region CONTROLLO DEI DEI MENU DI SECONDO LIVELLO \\

                #region DATA

                // ==== non presenti nel menu dei riquadri principali

                #endregion

                #region ALARMS

                // ==== non presenti nel menu dei riquadri principali

                #endregion

                #region TOOLS

                if (!webUser.AllowedToExecutionControl)
                {
                    // Tools entries are checked one flag each; data and alarms entries and the
                    // site manager entry have no permission check here.
                    toolsStartStop.Visible = false;

                    if (menu == "TOOLS" && subMenu == "STARTSTOP") reportError = true;
                }
                if (!webUser.AllowedToLayoutView)
                {
                    toolsLayout.Visible = false;

                    if (menu == "TOOLS" && subMenu == "LAYOUT") reportError = true;
                }
                if (!webUser.AllowedToGlobalCommands)
                {
                    toolsCommands.Visible = false;

                    if (menu == "TOOLS" && subMenu == "COMMANDS") reportError = true;
                }
                if (!webUser.AllowedToRVD)
                {
                    toolsRVD.Visible = false;

                    if (menu == "TOOLS" && subMenu == "RVD") reportError = true;
                }
                if (!webUser.AllowedToModifyParameters)
                {
                    toolsParameters.Visible = false;

                    if (menu == "TOOLS" && subMenu == "PARAMETERS") reportError = true;
                }
                #endregion

                #region SETTINGS

                // ==== non presenti nel menu dei riquadri principali

                #endregion

                #region COMPUTER

                // ==== non presenti nel menu dei riquadri principali

                #endregion

                #endregion

                if (reportError) Response.Redirect("/CourtesyPage.aspx?msg=permissionsError");
            }
        }
    }
}
