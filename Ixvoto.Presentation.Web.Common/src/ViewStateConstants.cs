namespace Ixvoto.Presentation.Web.Common
{
    /// <summary>
    /// Contains shared ViewState constants.
    /// </summary>
    public static class ViewStateConstants
    {
        #region Constants
        // Web Access Desktop > Web Forms.

        /// <summary>
        /// Defines a History Alarms' Network Configuration view-state key.
        /// </summary>
        public const string HISTORICAL_ALARMS_NETWORK_CONFIG = "HistoricalAlarmsNetworkConfig";

        /// <summary>
        /// Defines a key for Historical Alarms data.
        /// </summary>
        public const string HISTORICAL_ALARMS_TABLE = "HistoricalAlarmsTable";

        /// <summary>
        /// Defines a key for Archive Historical Alarms' Workstation Configuration (View State running 
        /// on the server).
        /// </summary>
        public const string ARCHIVE_HISTORICAL_ALARMS_NETWORK_CONFIG = "ArchiveHistoricalAlarmsNetworkConfig";

        /// <summary>
        /// Defines a key for Archive Historical Alarms view-state key.
        /// </summary>
        public const string ARCHIVE_HISTORICAL_ALARMS_TABLE = "ArchiveHistoricalAlarmsTable";

        /// <summary>
        /// Defines a key for a Profile List.
        /// </summary>
        public const string PROFILE_LIST = "ProfileList";

        #endregion
    }
}
