using System;

namespace Ixvoto.Presentation.Web.Common
{
    /// <summary>
    /// Contains shared web form constants.
    /// </summary>
    public static class WebFormsConstants
    {
        #region Constants

        // Web Access Desktop ( ../Alarms/ )

        /// <summary>
        /// Defines the Historical Alarms Settings web page.
        /// </summary>
        public const string ALARMS_HISTORICAL_ALARMS_01_ASPX = "/Alarms/AlarmHistory01.aspx";

        /// <summary>
        /// Defines the Historical Alarms web page.
        /// </summary>
        public const string ALARMS_HISTORICAL_ALARMS_02_ASPX = "/Alarms/AlarmHistory02.aspx";

        /// <summary>
        /// Defines the Historical Alarms Report web page.
        /// </summary>
        public const string ALARMS_HISTORICAL_ALARMS_03_ASPX = "/Alarms/AlarmHistory03.aspx";

        /// <summary>
        /// Defines the Historical Alarms Report web page.
        /// </summary>
        public const string ALARMS_HISTORICAL_ALARMS_02_REPORT_ASPX = "/Alarms/AlarmHistory02Report.aspx";

        /// <summary>
        /// Defines the Historical Alarms Details web page.
        /// </summary>
        public const string ALARMS_HISTORY_DETAILS_ASPX = "/Alarms/AlarmHistory03_dets.aspx";

        /// <summary>
        /// Define Historical Alarms Details report name
        /// </summary>
        public const string ALARMs_HISTORY_DETAILS_RPT = "AlarmHistoryDetails.rpt";

        /// <summary>
        /// Defines the Alarms->Real-Time Alarms->Acknowledge page (full web page).
        /// </summary>
        public const string ALARMS_REAL_TIME_ALARMS_ACKNOWLEDGE = "/Alarms/RealTimeAlarmsAcknowledge.aspx";

        /// <summary>
        /// Defines the Alarms->Real-Time Alarms->View page (full web page).
        /// </summary>
        public const string ALARMS_REAL_TIME_ALARMS_VIEW_ASPX = "/Alarms/RealTimeAlarmsView.aspx";

        // Web Access Desktop ( ../Alarms/Mobile/ ).

        /// <summary>
        /// Defines the Mobile Real-Time Alarms web page.
        /// </summary>
        public const string ALARMS_MOBILE_REAL_TIME_ALARMS_MOBILE_ASPX = "/Mobile/RealTimeDataTableMobile.aspx";

        /// <summary>
        /// Defines the Mobile Alarm Status web page.
        /// </summary>
        public const string ALARM_STATUS_MOBILE_ASPX = "/Mobile/AlarmStatusMobile.aspx";

        // Web Access Desktop > Web Forms ( ../ )

        /// <summary>
        /// Defines the COmputer->Information web page (full web page).
        /// </summary>
        public const string COMPUTER_INFORMATION_ASPX = "/Computer/Information.aspx";

        /// <summary>
        /// Defines the COmputer->Printers web page (full web page).
        /// </summary>
        public const string COMPUTER_PRINTERS_ASPX = "/Computer/Printers.aspx";

        /// <summary>
        /// Defines the COmputer->Fax web page (full web page).
        /// </summary>
        public const string COMPUTER_FAX_ASPX = "/Computer/Fax.aspx";

        /// <summary>
        /// Defines the Computer->SMS web page (full web page).
        /// </summary>
        public const string COMPUTER_SMS_ASPX = "/Computer/SMS.aspx";

        /// <summary>
        /// Defines the Computer->Email web page (full web page).
        /// </summary>
        public const string COMPUTER_EMAIL_ASPX = "/Computer/Email.aspx";

        /// <summary>
        /// Defines the Computer->Communications web page (full web page).
        /// </summary>
        public const string COMPUTER_COMMUNICATIONS_ASPX = "/Computer/Communication.aspx";

        /// <summary>
        /// Defines the Courtesy Page.
        /// </summary>
        public const string COURTESY_PAGE_ASPX = "/CourtesyPage.aspx";

        /// <summary>
        /// Defines the Mobile Courtesy Page web page (full web page).
        /// </summary>
        public const string COURTESY_PAGE_MOBILE_ASPX = "/Mobile/CourtesyPageMobile.aspx";

        /// <summary>
        /// Defines the Data->Overview web page (full web page).
        /// </summary>
        public const string DATA_OVERVIEW_ASPX = "/Data/Overview.aspx";

        /// <summary>
        /// Defines the Data->Real-Time Data ->Table web page (full web page).
        /// </summary>
        public const string DATA_REAL_TIME_TABLE_ASPX = "/Data/RealTimeTable.aspx";

        /// <summary>
        /// Defines the Data->Real-Time Data ->Table user control.
        /// </summary>
        public const string DATA_REAL_TIME_TABLE_ASCX = "~/UC/RealTimeDataTable.ascx";

        /// <summary>
        /// Defines the Data->Real-Time Data ->Chart web page (full web page).
        /// </summary>
        public const string DATA_REAL_TIME_CHART_ASPX = "/Data/RealTimeChart.aspx";

        /// <summary>
        /// Defines a QueryString key for the Historical Data page-type (table or chart).
        /// </summary>
        public const string HISTORICAL01_QUERY_TYPE = "type";

        /// <summary>
        /// Defines a QueryString value for the Historical Data page-type (table).
        /// </summary>
        public const string HISTORICAL01_QUERYVALUE_TYPE_TABLE = "Table";

        /// <summary>
        /// Defines a QueryString value for the Historical Data page-type (chart).
        /// </summary>
        public const string HISTORICAL01_QUERYVALUE_TYPE_CHART = "Chart";

        /// <summary>
        /// Defines the Historical01 (page1) web page (full web page).
        /// </summary>
        public const string DATA_HISTORICAL_01_ASPX = "/Data/HistoricalTable_01.aspx";

        /// <summary>
        /// Defines the Historical02 (page2) web page (full web page).
        /// </summary>
        public const string DATA_HISTORICAL_02_ASPX = "/Data/HistoricalTable_02.aspx";

        /// <summary>
        /// Defines the Data->Historical Table web page (full web page).
        /// </summary>
        public const string DATA_HISTORICAL_TABLE_ASPX = "/Data/HistoricalTable_03.aspx";

        /// <summary>
        /// Defines the Data->Historical Chart web page (full web page).
        /// </summary>
        public const string DATA_HISTORICAL_CHART_ASPX = "/Data/HistoricalChart_03.aspx";

        /// <summary>
        /// Defines the Data->Logging web page (full web page).
        /// </summary>
        public const string DATA_LOGGING_ASPX = "/Data/Logging.aspx";

        /// <summary>
        /// Defines the Data ->Logging ->Untitled01 web page ( full web page ).
        /// </summary>
        public const string DATA_LOGGING_01_ASPX = "/Data/Logging01.aspx";

        /// <summary>
        /// Defines the Data ->Logging ->Untitled02 web page ( full web page ).
        /// </summary>
        public const string DATA_LOGGING_02_ASPX = "/Data/Logging02.aspx";

        /// <summary>
        /// Defines the Data->Archive web page (full web page).
        /// </summary>
        public const string DATA_ARCHIVE_ASPX = "/Data/DataArchive.aspx";

        /// <summary>
        /// Defines the Data->Archive Historical Data 01 web page (full web page).
        /// </summary>
        public const string DATA_ARCHIVE_HISTORICAL_01_ASPX = "/Data/DataArchive_Historical01.aspx";

        /// <summary>
        /// Defines the Data->Archive Historical Data 02 web page (full web page).
        /// </summary>
        public const string DATA_ARCHIVE_HISTORICAL_02_ASPX = "/Data/DataArchive_Historical02.aspx";

        /// <summary>
        /// Defines the Data->Archive Historical Table web page (full web page).
        /// </summary>
        public const string DATA_ARCHIVE_HISTORICAL_TABLE_ASPX = "/Data/DataArchive_HistoricalTable.aspx";

        /// <summary>
        /// Defines the Data->Archive Historical Chart web page (full web page).
        /// </summary>
        public const string DATA_ARCHIVE_HISTORICAL_CHART_ASPX = "/Data/DataArchive_HistoricalChart.aspx";

        /// <summary>
        /// Defines the Data->Archive Historical Alarms 01 web page (full web page).
        /// </summary>
        public const string DATA_ARCHIVE_HISTORICAL_ALARMS_01_ASPX = "/Data/DataArchive_HistoricalAlarms_01.aspx";

        /// <summary>
        /// Defines the Data->Archive Historical Alarms 02 web page (full web page).
        /// </summary>
        public const string DATA_ARCHIVE_HISTORICAL_ALARMS_02_ASPX = "/Data/DataArchive_HistoricalAlarms_02.aspx";

        // Web Access Desktop > Web Forms > Mobile.

        /// <summary>
        /// Defines the Mobile Real-Time Table web page.
        /// </summary>
        public const string DATA_MOBILE_REAL_TIME_TABLE_MOBILE_ASPX = "/Mobile/RealTimeTableMobile.aspx";

        /// <summary>
        /// Defines the Mobile Real-Time Table user control.
        /// </summary>
        public const string DATA_MOBILE_REAL_TIME_TABLE_MOBILE_ASCX = "~/UC/RealTimeDataTableMobile.ascx";

        /// <summary>
        /// Defines the Web Access - Non-Mobile Application working area master page id.
        /// </summary>
        public const string WORKING_AREA_MASTER = "/WorkingArea.master";

        /// <summary>
        /// Defines style-sheet for Web Access application's non-mobile (desktop) based application.
        /// </summary>
        public const string STYLE_CSS = "/media/css/style.css";

        /// <summary>
        /// Defines an Index child-page starting content filename.
        /// </summary>
        public const string INDEX_ASPX = "/Index.aspx";

        /// <summary>
        /// Defines a login page which effectively sets up the master page experience for pages that need it.
        /// </summary>
        public const string LOGIN_ASPX = "/Login.aspx";

        // Web Access Desktop > Web Forms > Mobile.

        /// <summary>
        /// Defines the Web Access - Mobile Application working area master page id.
        /// </summary>
        public const string WORKING_AREA_MOBILE_MASTER = "/Mobile/WorkingAreaMobile.master";

        /// <summary>
        /// Defines style-sheet for Web Access application's mobile (touch-screen) based application.
        /// </summary>
        public const string STYLE_MOBILE_CSS = "/media/css/stylemobile.css";

        /// <summary>
        /// Defines an Index child-page starting content filename.
        /// </summary>
        public const string INDEX_MOBILE_ASPX = "/Mobile/IndexMobile.aspx";

        /// <summary>
        /// Defines a login page which effectively sets up the master page experience for pages that need it.
        /// </summary>
        public const string LOGIN_MOBILE_ASPX = "/Mobile/LoginMobile.aspx";

        // Web Access Desktop > Web Forms (../Settings/).

        /// <summary>
        /// Defines the Settings->Accounts->View page (full web page).
        /// </summary>
        public const string SETTINGS_ACCOUNTS_VIEW_ASPX = "/Settings/Accounts_View.aspx";

        /// <summary>
        /// Defines the Settings->Accounts->Groups page (full web page).
        /// </summary>
        public const string SETTINGS_ACCOUNTS_GROUPS_ASPX = "/Settings/Accounts_Groups.aspx";

        /// <summary>
        /// Defines the Settings->Accounts->Users page (full web page).
        /// </summary>
        public const string SETTINGS_ACCOUNTS_USERS_ASPX = "/Settings/Accounts_Users.aspx";

        /// <summary>
        /// Defines the Settings->Alarm->View page (full web page).
        /// </summary>
        public const string SETTINGS_ALARM_VIEW_ASPX = "/Settings/Alarm_View.aspx";

        /// <summary>
        /// Defines the Settings->Alarm->Categories page (full web page).
        /// </summary>
        public const string SETTINGS_ALARM_CATEGORIES_ASPX = "/Settings/Alarm_Categories.aspx";

        /// <summary>
        /// Defines the Settings->Alarm->Devices page (full web page).
        /// </summary>
        public const string SETTINGS_ALARM_DEVICES_ASPX = "/Settings/Alarm_Devices.aspx";

        /// <summary>
        /// Defines the Settings->Alarm->Alarms page (full web page).
        /// </summary>
        public const string SETTINGS_ALARM_ALARMS_ASPX = "/Settings/Alarm_Alarms.aspx";

        /// <summary>
        /// Defines the Settings->Alarm->Actions page (full web page).
        /// </summary>
        public const string SETTINGS_ALARM_ACTIONS_ASPX = "/Settings/Alarm_Actions.aspx";

        /// <summary>
        /// Defines the Settings->Alarm->Timeframes page (full web page).
        /// </summary>
        public const string SETTINGS_ALARM_TIMEFRAMES_ASPX = "/Settings/Alarm_Timeframes.aspx";

        /// <summary>
        /// Defines the Settings->LayoutDesigner->Designer page (full web page).
        /// </summary>
        public const string SETTINGS_LAYOUT_DESIGNER_01_ASPX = "/Settings/LayoutDesigner01.aspx";

        /// <summary>
        /// Defines the Settings->LayoutDesigner->Designer02 page (full web page).
        /// </summary>
        public const string SETTINGS_LAYOUT_DESIGNER_02_ASPX = "/Settings/LayoutDesigner02.aspx";

        /// <summary>
        /// Defines the Settings->Networks->Discover page (full web page).
        /// </summary>
        public const string SETTINGS_NETWORKS_DISCOVER_ASPX = "/Settings/Networks_Discover.aspx";

        /// <summary>
        /// Defines the Settings->Networks->Discover step 01 page (full web page).
        /// </summary>
        public const string SETTINGS_NETWORKS_DISCOVER_01_ASPX = "/Settings/Networks_Discover_01.aspx";

        /// <summary>
        /// Defines the Settings->Networks->Discover step 01b (IP interfaces) page (full web page).
        /// </summary>
        public const string SETTINGS_NETWORKS_DISCOVER_01B_ASPX = "/Settings/Networks_Discover_01Interfaces.aspx";

        /// <summary>
        /// Defines the Settings->Networks->Discover step 01a (scan status) page (full web page).
        /// </summary>
        public const string SETTINGS_NETWORKS_DISCOVER_01_SCAN_ASPX = "/Settings/Networks_Discover_011.aspx";

        /// <summary>
        /// Defines the Settings->Networks->Discover step 02 page (full web page).
        /// </summary>
        public const string SETTINGS_NETWORKS_DISCOVER_02_ASPX = "/Settings/Networks_Discover_02.aspx";

        /// <summary>
        /// Defines the Settings->Networks->FieldBus page (full web page).
        /// </summary>
        public const string SETTINGS_NETWORKS_FIELDBUS_ASPX = "/Settings/Networks_FieldBus.aspx";

        /// <summary>
        /// Defines the Settings->Networks->Maintenance page (full web page).
        /// </summary>
        public const string SETTINGS_NETWORKS_MAINTENANCE_ASPX = "/Settings/Networks_Maintenance.aspx";

        /// <summary>
        /// Defines the Settings->Networks->Naming page (full web page).
        /// </summary>
        public const string SETTINGS_NETWORKS_NAMING_ASPX = "/Settings/Networks_Naming.aspx";

        /// <summary>
        /// Defines the Settings->Networks->Templates page (full web page).
        /// </summary>
        public const string SETTINGS_NETWORKS_TEMPLATES_ASPX = "/Settings/Networks_Templates.aspx";

        /// <summary>
        /// Defines the Settings->Networks->Saved Messages page (full web page).
        /// </summary>
        public const string SETTINGS_NETWORKS_SAVED_MESSAGE_ASPX = "/Settings/Networks_SavedMessage.aspx";

        /// <summary>
        /// Defines the Settings->Networks->View page (full web page).
        /// </summary>
        public const string SETTINGS_NETWORKS_VIEW_ASPX = "/Settings/Networks_View.aspx";

        /// <summary>
        /// Defines the Settings->Recipients->View page (full web page).
        /// </summary>
        public const string SETTINGS_RECIPIENTS_VIEW_ASPX = "/Settings/Recipients_View.aspx";

        /// <summary>
        /// Defines the Settings->Recipients->Receivers page (full web page).
        /// </summary>
        public const string SETTINGS_RECIPIENTS_RECEIVERS_ASPX = "/Settings/Recipients_Receivers.aspx";

        /// <summary>
        /// Defines the Settings->Recipients->Routes page (full web page).
        /// </summary>
        public const string SETTINGS_RECIPIENTS_ROUTES_ASPX = "/Settings/Recipients_Routes.aspx";

        /// <summary>
        /// Defines the Settings->Recipients->Availability page (full web page).
        /// </summary>
        public const string SETTINGS_RECIPIENTS_AVAILABILITY_ASPX = "/Settings/Recipients_Availability.aspx";

        /// <summary>
        /// Defines the Settings->Recipients->Recipients page (full web page).
        /// </summary>
        public const string SETTINGS_RECIPIENTS_RECIPIENTS_ASPX = "/Settings/Recipients_Recipients.aspx";

        /// <summary>
        /// Defines the Settings->Scheduler->View page (full web page).
        /// </summary>
        public const string SETTINGS_SCHEDULER_VIEW_ASPX = "/Settings/Scheduler_View.aspx";

        /// <summary>
        /// Defines the Settings->Scheduler->Tasks page (full web page).
        /// </summary>
        public const string SETTINGS_SCHEDULER_TASKS_ASPX = "/Settings/Scheduler_Tasks.aspx";

        /// <summary>
        /// Defines the Settings->Scheduler->Actions page (full web page).
        /// </summary>
        public const string SETTINGS_SCHEDULER_ACTIONS_ASPX = "/Settings/Scheduler_Actions.aspx";

        /// <summary>
        /// Defines the Settings->Scheduler->Devices page (full web page).
        /// </summary>
        public const string SETTINGS_SCHEDULER_DEVICES_ASPX = "/Settings/Scheduler_Devices.aspx";

        /// <summary>
        /// Defines the Settings->Scheduler->Periodicity page (full web page).
        /// </summary>
        public const string SETTINGS_SCHEDULER_PERIODICITY_ASPX = "/Settings/Scheduler_Periodicity.aspx";

        /// <summary>
        /// Defines the Tools -> Start Stop web page.
        /// </summary>
        public const string TOOLS_START_STOP_ASPX = "/Tools/StartStop.aspx";

        /// <summary>
        /// Defines the Tools -> Commands web page.
        /// </summary>
        public const string TOOLS_COMMANDS_ASPX = "/Tools/Commands.aspx";

        /// <summary>
        /// Defines the Tools -> Site Manager web page.
        /// </summary>
        public const string TOOLS_SITE_MANAGER_ASPX = "/Tools/SiteManager.aspx";

        /// <summary>
        /// Defines the Settings->Tools->Layout page (full web page).
        /// </summary> 
        public const string TOOLS_LAYOUT_01_ASPX = "/Tools/Layout01.aspx";

        /// <summary>
        /// Defines the Settings->Tools->Layout02 page (full web page).
        /// </summary> 
        public const string TOOLS_LAYOUT_02_ASPX = "/Tools/Layout02.aspx";

        /// <summary>
        /// Defines the Tools->Parameters page ( full web page ).
        /// </summary>
        public const string TOOLS_PARAMETERS_01_ASPX = "/Tools/Parameters01.aspx";

        /// <summary>
        /// Defines the Tools->Parameters_02 (report) page ( full web page ).
        /// </summary>
        public const string TOOLS_PARAMETERS_02_ASPX = "/Tools/Parameters02.aspx";

        /// <summary>
        /// Defines the Tools->Parameters (report) page ( full web page ).
        /// </summary>
        public const string TOOLS_PARAMETERS_02_REPORT_ASPX = "/Tools/Parameters02Report.aspx";

        /// <summary>
        /// Defines the Parameters report name.
        /// </summary>
        public const string TOOLS_PARAMETERS_RPT = "/Parameters.rpt";

        /// <summary>
        /// Defines the Tools->RVD01 page ( full web page ).
        /// </summary>
        public const string TOOLS_RVD_01_ASPX = "/Tools/RVD01.aspx";

        /// <summary>
        /// Defines the Tools->RVD02 page ( full web page ).
        /// </summary>
        public const string TOOLS_RVD_02_ASPX = "/Tools/RVD02.aspx";

        #endregion
    }
}
