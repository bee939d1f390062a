namespace Ixvoto.Presentation.Web.Common
{
    /// <summary>
    /// Contains shared session constants.
    /// </summary>
    public static class SessionConstants
    {
        #region Constants
        // Web Access Desktop > Web Forms.

        /// <summary>
        /// Defines WebMessage session key.
        /// </summary>
        public const string WEB_MESSAGE = "WebMessage";

        /// <summary>
        /// Defines WebRequestPage session key.
        /// </summary>
        public const string WEB_REQUEST_PAGE = "WebRequestPage";

        /// <summary>
        /// Defines the web error session key.
        /// </summary>
        public const string WEB_ERROR = "WebError";

        /// <summary>
        /// Defines the WebUser keys.
        /// </summary>
        public const string WEB_USER = "WebUser";

        /// <summary>
        /// Defines a key for User's Language ID.
        /// </summary>
        public const string WEB_USER_LANGUAGE_ID = "UserLanguageID";

        /// <summary>
        /// Defines a key for User's Culture Code.
        /// </summary>
        public const string WEB_USER_CULTURE_CODE = "UserCultureCode";

        /// <summary>
        /// Defines a Previous Page session key.
        /// </summary>
        public const string PREVIOUS_PAGE = "PreviousPage";

        /// <summary>
        /// Defines a Destination Page session key.
        /// </summary>
        public const string DESTINATION_PAGE = "DestinationPage";

        /// <summary>
        /// Defines an Is Mobile Application session key.
        /// </summary>
        public const string IS_MOBILE_APPLICATION = "IsMobileApplication";

        /// <summary>
        /// Defines a session key to decide whether the web application was launched or not.
        /// </summary>
        public const string PAGE_REDIRECT = "PageRedirect";

        /// <summary>
        /// Defines a session key for PlantInformation.
        /// </summary>
        public const string PLANT_INFORMATION = "PlantInformation";

        // Web Access Desktop > Web Forms > Real-Time Data.

        /// <summary>
        /// Defines a Plant Configuration resources session key.
        /// </summary>
        public const string PLANT_CONFIGURATION_RESOURCES = "PlantConfigurationResources";

        /// <summary>
        /// Defines Real Time Table resources (all) session key.
        /// </summary>
        public const string REAL_TIME_TABLE_RESOURCES_ALL = "RealTimeTableResources";

        /// <summary>
        /// Defines Real Time Table resources (filtered) session key.
        /// </summary>
        public const string REAL_TIME_TABLE_RESOURCES_FILTERED = "RealTimeTableResourcesFiltered";

        /// <summary>
        /// Defines a session key for the filter of 'Real-Time Data' that's chosen by the user.
        /// </summary>
        public const string REAL_TIME_TABLE_USER_CHOICE = "RealTimeTableUserChoice";

        /// <summary>
        /// Defines a session key Real-Time Table's profile filter.
        /// </summary>
        public const string REAL_TIME_TABLE_PROFILE_FILTER = "RealTimeTableProfileFilter";

        /// <summary>
        /// Defines a session key Real-Time Table's 'user - chosen filter'.
        /// </summary>
        public const string REAL_TIME_TABLE_USER_CHOICE_FILTER = "RealTimeTableUserChoiceFilter";

        // Web Access Desktop > Web Forms > Historical Data.

        /// <summary>
        /// Defines an Historical Data session key.
        /// </summary>
        public const string HISTORICAL_DATA = "HistoricalData";

        /// <summary>
        /// Defines a Current Profile session key.
        /// </summary>
        public const string CURRENT_PROFILE = "CurrentProfile";

        /// <summary>
        /// Defines an Original Profile ID session key.
        /// </summary>
        public const string ORIGINAL_PROFILE_ID = "OriginalProfileId";

        /// <summary>
        /// Defines a Historical Data (archived) session key.
        /// </summary>
        public const string ARCHIVE_HISTORICAL_DATA = "ArchiveHistoricalData";

        /// <summary>
        /// Defines a Historical Data's step (archived) session key.
        /// </summary>
        public const string ARCHIVE_HISTORICAL_DATA_STEP = "ArchiveHistoricalDataStep";

        /// <summary>
        /// Defines a Historical Data's display type session key.
        /// </summary>
        public const string ARCHIVE_HISTORICAL_DATA_DISPLAY_TYPE = "ArchiveHistoricalDataDisplayType";

        /// <summary>
        /// Defines a Plant Configuration resources (archived) session key.
        /// </summary>
        public const string ARCHIVE_PLANT_CONFIGURATION_RESOURCES = "ArchivePlantConfigurationResources";

        /// <summary>
        /// Defines a Historical Alarms session - key.
        /// </summary>
        public const string HISTORICAL_ALARMS_SETTINGS = "HistoricalAlarmsSettings";

        /// <summary>
        /// Defines a Historical Alarms report session key.
        /// </summary>
        public const string HISTORICAL_ALARMS_REPORT = "HistoricalAlarmsReport";

        /// <summary>
        /// Defines a Historical Alarms' Selected alarm IDs session key.
        /// </summary>
        public const string HISTORICAL_ALARMS_SELECTED_ALARM_IDS = "HistoricalAlarmsSelectedAlarmIDs";

        /// <summary>
        /// Defines a Historical Alarms' Selected row session key.
        /// </summary>
        public const string HISTORICAL_ALARMS_SELECTED_ROW = "HistoricalAlarmsSelectedRow";

        /// <summary>
        /// Defines a key for Archive Historical Alarms' Session Settings.
        /// </summary>
        public const string ARCHIVE_HISTORICAL_ALARMS_SETTINGS = "ArchiveHistoricalAlarmsSettings";

        /// <summary>
        /// Defines a key for Archive Historical Alarms' Session Report.
        /// </summary>
        public const string ARCHIVE_HISTORICAL_ALARMS_REPORT = "ArchiveHistoricalAlarmsReport";

        /// <summary>
        /// Defines a key for Archive Historical Alarms' Selected Alarm IDs.
        /// </summary>
        public const string ARCHIVE_HISTORICAL_ALARMS_SELECTED_ALARM_IDS = "ArchiveHistoricalAlarmsSelectedAlarmIDs";

        /// <summary>
        /// Defines a key for Archive Historical Alarms' Selected Row.
        /// </summary>
        public const string ARCHIVE_HISTORICAL_ALARMS_SELECTED_ROW = "ArchiveHistoricalAlarmsSelectedRow";

        /// <summary>
        /// Defines a key for restored Historical Data.
        /// </summary>
        public const string ARCHIVE_HISTORICAL_DATA_RESTORED = "HistoricalDataRestored";

        /// <summary>
        /// Defines a key for restored Flash Alarms.
        /// </summary>
        public const string ARCHIVE_FLASH_ALARMS_RESTORED = "FlashAlarmsRestored";

        // Web Access Desktop > Web Forms > Parameters.

        /// <summary>
        /// Defines a session key for the Parameters report.
        /// </summary>
        public const string PARAMETERS_REPORT = "ParametersReport";

        /// <summary>
        /// Defines a session key for Instruments without Parameters that are currently scanned.
        /// </summary>
        public const string INSTRUMENT_WITHOUT_PARAMETERS = "InstrumentsWithoutParameters";

        /// <summary>
        /// Defines a session key for the network that a user most recently selected for this feature.
        /// </summary>
        public const string PARAMETERS_SELECTED_NETWORK = "ParametersSelectedNetwork";

        /// <summary>
        /// Defines a session key for the instrument that a user most recently selected for this feature.
        /// </summary>
        public const string PARAMETERS_SELECTED_DEVICE = "ParametersSelectedInstrument";

        /// <summary>
        /// Defines a session key for the parameter.
        /// </summary>
        public const string PARAMETER_SESSION = "ParameterSession";

        /// <summary>
        /// Defines a session key for the parameters that a user most recently selected for this feature.
        /// </summary>
        public const string SELECTED_PARAMETERS = "SelectedParameters";

        /// <summary>
        /// Defines a session key indicating that a network scan is currently in progress.
        /// </summary>
        public const string SCAN_IN_PROGRESS = "ScanInProgress";

        /// <summary>
        /// Defines a session key for the site being scanned by the OnDemandIntParamSession daemon.
        /// </summary>
        public const string SCANNED_SITE = "ScannedSite";

        /// <summary>
        /// Defines a session key for the instrument being scanned by the OnDemandIntParamSession daemon.
        /// </summary>
        public const string SCAN_INFO = "ScanInfo";

        // Web Access Desktop > Web Forms > Tools.

        /// <summary>
        /// Defines a key for the Selected device.
        /// </summary>
        public const string SELECTED_DEVICE = "SelectedDevice";

        /// <summary>
        /// Defines a key for the RVD report file name.
        /// </summary>
        public const string RVD_DEVICE_INFO = "RVDDeviceInfo";

        /// <summary>
        /// Defines a key for RVD star state.
        /// </summary>
        public const string RVD_STARTED = "RVDStarted";

        /// <summary>
        /// Defines a key for LayoutID of Node in Network Hierarchy.
        /// </summary>
        public const string LAYOUT_ID = "LayoutID";

        /// <summary>
        /// Defines Buffered Setpoints.
        /// </summary>
        public const string BUFFERED_SETPOINTS = "BufferedSetPoints";

        /// <summary>
        /// Defines the web view state storage.
        /// </summary>
        public const string VIEWSTATE_IN_SESSION = "ViewStateInSession";

        /// <summary>
        /// Defines the Continue polling.
        /// </summary>
        public const string DATA_ACQUISITION_STATUS = "DataAcquisitionStatus";
        #endregion
    }
}
