/*
 * File names of the web images, one per icon, with no folder part, so each must be combined with a
 * path to be found. The class holds no logic; the rule it keeps is that every value must match a
 * deployed file's name and extension exactly, and the extensions mix .png and .gif. Some constants
 * share one file, so replacing that file changes every state that uses it.
 */
namespace Ixvoto.Constants
{
    #region WebImagesConstants.
    public static class WebImagesConstants
    {
        #region Attributes.
        public const string ACCOUNTS = "Accounts.png";
        public const string ALARM_CATEGORIES = "AlarmCategories.png";
        /// <summary>
        /// The coloured alarm set has eight entries, including none and unexpected, while the _GRAY
        /// set below has six, with no gray image for none or unexpected.
        /// </summary>
        public const string ALARM_ACTIVE = "AlarmActive.gif";
        public const string ALARM_ACTIVE_ANIMATED = "AlarmActiveAnimated.gif";
        public const string ALARM_CONFIRMED = "AlarmConfirmed.gif";
        public const string ALARM_ENDED = "AlarmEnded.gif";
        public const string ALARM_SLEEPING = "AlarmSleeping.gif";
        public const string ALARM_NOT_COMPUTABLE = "AlarmNotComputable.gif";
        /// <summary>
        /// Same file as ALARM_SLEEPING, so the none and sleeping states look identical, and
        /// replacing AlarmSleeping.gif changes both.
        /// </summary>
        public const string ALARM_NONE = "AlarmSleeping.gif";
        public const string ALARM_UNEXPECTED = "AlarmUnexpected.gif";
        /// <summary>
        /// Gray variants add Gray before the extension, e.g. AlarmActive.gif becomes
        /// AlarmActiveGray.gif.
        /// </summary>
        public const string ALARM_ACTIVE_GRAY = "AlarmActiveGray.gif";
        public const string ALARM_ACTIVE_ANIMATED_GRAY = "AlarmActiveAnimatedGray.gif";
        public const string ALARM_CONFIRMED_GRAY = "AlarmConfirmedGray.gif";
        public const string ALARM_ENDED_GRAY = "AlarmEndedGray.gif";
        public const string ALARM_SLEEPING_GRAY = "AlarmSleepingGray.gif";
        public const string ALARM_NOT_COMPUTABLE_GRAY = "AlarmNotComputableGray.gif";
        public const string APPLY = "Apply.png";
        public const string ARCHIVE = "Archive.png";
        public const string CLOCK_SYNCHRONIZATION = "ClockSynchronization.gif";
        public const string COMPUTER = "Computer.gif";
        public const string COMMANDS = "Commands.png";
        public const string COMMUNICATION = "Communication.png";
        /// <summary>
        /// Compressor, defrost, door and fan each have ON, OFF and NOT_COMPUTABLE images; lights
        /// have only ON and OFF, and defrost also has a plain DEFROST image.
        /// </summary>
        public const string COMPRESSOR_ON = "CompressorOn.gif";
        public const string COMPRESSOR_OFF = "CompressorOff.gif";
        public const string COMPRESSOR_NOT_COMPUTABLE = "CompressorNotComputable.gif";
        /// <summary>
        /// Six data-acquisition states: none, not running, running, not computable, unexpected and
        /// errors; the SERVICE_STARTED_DATA_ACQUISITION images below repeat the same six.
        /// </summary>
        public const string DATA_ACQUISITION_NONE = "DataAcquisitionNone.gif";
        public const string DATA_ACQUISITION_NOT_RUNNING = "DataAcquisitionNotRunning.gif";
        public const string DATA_ACQUISITION_RUNNING = "DataAcquisitionRunning.gif";
        public const string DATA_ACQUISITION_NOT_COMPUTABLE = "DataAcquisitionNotComputable.gif";
        public const string DATA_ACQUISITION_UNEXPECTED = "DataAcquisitionUnexpected.gif";
        public const string DATA_ACQUISITION_ERRORS = "DataAcquisitionErrors.gif";
        public const string DEFROST = "Defrost.gif";
        public const string DEFROST_ON = "DefrostOn.gif";
        public const string DEFROST_OFF = "DefrostOff.gif";
        public const string DEFROST_NOT_COMPUTABLE = "DefrostNotComputable.gif";
        /// <summary>
        /// Disabled images add Disabled to the base name, e.g. Device.gif and DeviceDisabled.gif;
        /// none, analog, digital, state, alarm and unexpected follow the same pattern.
        /// </summary>
        public const string DEVICE = "Device.gif";
        public const string DEVICE_DISABLED = "DeviceDisabled.gif";
        public const string DEVICE_NEW = "DeviceNew.gif";
        public const string DEVICE_NOLINK = "DeviceNoLink.gif";
        public const string DOOR_ON = "DoorOn.gif";
        public const string DOOR_OFF = "DoorOff.gif";
        public const string DOOR_NOT_COMPUTABLE = "DoorNotComputable.gif";
        public const string EMAIL = "Email.png";
        public const string EMPTY_SMALL = "EmptySmall.gif";
        public const string FAN_ON = "FanOn.gif";
        public const string FAN_OFF = "FanOff.gif";
        public const string FAN_NOT_COMPUTABLE = "FanNotComputable.gif";
        public const string FAX = "Fax.png";
        /// <summary>
        /// Historical and real-time images each come as table, chart and alarms, all .png.
        /// </summary>
        public const string HISTORICAL_TABLE = "HistoricalTable.png";
        public const string HISTORICAL_CHART = "HistoricalChart.png";
        public const string HISTORICAL_ALARMS = "HistoricalAlarms.png";
        public const string HOME = "Home.gif";
        public const string KEYBOARD_LOCK = "KeyboardLock.gif";
        public const string KEYBOARD_UNLOCK = "KeyboardUnlock.gif";
        public const string INFORMATION = "Information.png";
        public const string INFO_SMALL = "InfoSmall.gif";
        public const string INTERFACE_SERIAL = "InterfaceSerial.gif";
        public const string INTERFACE_ETHERNET = "InterfaceEthernet.gif";
        public const string LIGHT_ON = "LightOn.gif";
        public const string LIGHT_OFF = "LightOff.gif";
        public const string LOGGING = "Logging.png";
        public const string LOGOUT = "Logout.gif";
        public const string LAYOUT = "Layout.png";
        public const string LAYOUT_DESIGNER = "LayoutDesigner.png";
        public const string NONE = "None.gif";
        public const string NONE_DISABLED = "NoneDisabled.gif";
        public const string NETWORKS = "Networks.png";
        public const string NETWORK = "Network.gif";
        /// <summary>
        /// The file name ends in Disable, not Disabled, so a name built by adding Disabled to
        /// Network would not match it.
        /// </summary>
        public const string NETWORK_DISABLED = "NetworkDisable.gif";
        /// <summary>
        /// Same file as NETWORK, so a new network is drawn like an existing one;
        /// WindowsImagesConstants instead has a separate NetworkNew.png.
        /// </summary>
        public const string NETWORK_NEW = "Network.gif";
        public const string NETWORK_NOLINK = "NetworkNoLink.gif";
        public const string OVERVIEW = "Overview.png";
        public const string PRODUCT_LOGO = "ProductLogo.gif";
        public const string PROGRESS = "Progress.gif";
        public const string POWER_ON = "PowerOn.gif";
        public const string POWER_OFF = "PowerOff.gif";
        public const string PARAMETERS = "Parameters.png";
        public const string PRINTER = "Printer.png";
        public const string REAL_TIME_TABLE = "RealTimeTable.png";
        public const string REAL_TIME_CHART = "RealTimeChart.png";
        public const string REAL_TIME_ALARMS = "RealTimeAlarms.png";
        public const string REMOTE_VIRTUAL_DEVICE = "RVD.png";
        public const string RECIPIENTS = "Recipients.png";
        public const string ANALOG = "Analog.gif";
        public const string ANALOG_DISABLED = "AnalogDisabled.gif";
        public const string DIGITAL = "Digital.gif";
        public const string DIGITAL_DISABLED = "DigitalDisabled.gif";
        public const string STATE = "State.gif";
        public const string STATE_DISABLED = "StateDisabled.gif";
        public const string ALARM = "Alarm.gif";
        public const string ALARM_DISABLED = "AlarmDisabled.gif";
        public const string SCHEDULER = "Scheduler.png";
        public const string SMS = "SMS.png";
        public const string START_STOP = "StartStop.png";
        public const string SAVE_DISK_SMALL = "SaveDiskSmall.gif";
        /// <summary>
        /// Eleven service states, each with a _LARGE counterpart below, listed in the same order,
        /// whose file adds Large before the extension, e.g. ServiceStopped.gif and
        /// ServiceStoppedLarge.gif.
        /// </summary>
        public const string SERVICE_NONE = "ServiceNone.gif";
        public const string SERVICE_STOPPED = "ServiceStopped.gif";
        public const string SERVICE_STARTED_BUSY = "ServiceStartedBusy.gif";
        public const string SERVICE_STARTED_DATA_ACQUISITION_NONE = "ServiceStartedDataAcquisitionNone.gif";
        public const string SERVICE_STARTED_DATA_ACQUISITION_NOT_RUNNING = "ServiceStartedDataAcquisitionNotRunning.gif";
        public const string SERVICE_STARTED_DATA_ACQUISITION_RUNNING = "ServiceStartedDataAcquisitionRunning.gif";
        public const string SERVICE_STARTED_DATA_ACQUISITION_ERRORS = "ServiceStartedDataAcquisitionErrors.gif";
        public const string SERVICE_STARTED_DATA_ACQUISITION_NOT_COMPUTABLE = "ServiceStartedDataAcquisitionNotComputable.gif";
        public const string SERVICE_STARTED_DATA_ACQUISITION_UNEXPECTED = "ServiceStartedDataAcquisitionUnexpected.gif";
        public const string SERVICE_STARTED_WITH_ERRORS = "ServiceStartedWithErrors.gif";
        public const string SERVICE_UNEXPECTED = "ServiceUnexpected.gif";
        /// <summary>
        /// A service state added above needs a matching _LARGE entry here, or the two sets stop
        /// being parallel.
        /// </summary>
        public const string SERVICE_NONE_LARGE = "ServiceNoneLarge.gif";
        public const string SERVICE_STOPPED_LARGE = "ServiceStoppedLarge.gif";
        public const string SERVICE_STARTED_BUSY_LARGE = "ServiceStartedBusyLarge.gif";
        public const string SERVICE_STARTED_DATA_ACQUISITION_NONE_LARGE = "ServiceStartedDataAcquisitionNoneLarge.gif";
        public const string SERVICE_STARTED_DATA_ACQUISITION_NOT_RUNNING_LARGE = "ServiceStartedDataAcquisitionNotRunningLarge.gif";
        public const string SERVICE_STARTED_DATA_ACQUISITION_RUNNING_LARGE = "ServiceStartedDataAcquisitionRunningLarge.gif";
        public const string SERVICE_STARTED_DATA_ACQUISITION_ERRORS_LARGE = "ServiceStartedDataAcquisitionErrorsLarge.gif";
        public const string SERVICE_STARTED_DATA_ACQUISITION_NOT_COMPUTABLE_LARGE = "ServiceStartedDataAcquisitionNotComputableLarge.gif";
        public const string SERVICE_STARTED_DATA_ACQUISITION_UNEXPECTED_LARGE = "ServiceStartedDataAcquisitionUnexpectedLarge.gif";
        public const string SERVICE_STARTED_WITH_ERRORS_LARGE = "ServiceStartedWithErrorsLarge.gif";
        public const string SERVICE_UNEXPECTED_LARGE = "ServiceUnexpectedLarge.gif";
        public const string SITE_MANAGER = "SiteManager.png";
        /// <summary>
        /// General unexpected images, separate from per-area ones such as ALARM_UNEXPECTED and
        /// DATA_ACQUISITION_UNEXPECTED.
        /// </summary>
        public const string UNEXPECTED = "Unexpected.gif";
        public const string UNEXPECTED_DISABLED = "UnexpectedDisabled.gif";
        public const string USER = "User.gif";
        #endregion
    }
    #endregion
}
