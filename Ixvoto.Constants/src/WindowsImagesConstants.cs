/*
 * File names of the desktop images and icons, with no folder part; WindowsConstants.IMAGES_PATH
 * ends in a backslash, so a name can be appended to it. Every value must match a deployed file
 * exactly, extension included: small service images are .ico, while their _LARGE forms and most
 * other images are .png. Several states have numbered step images beside a plain one.
 */
namespace Ixvoto.Constants
{
    #region WindowsImagesConstants.
    public static class WindowsImagesConstants
    {
        #region Attributes.
        /// <summary>
        /// Unlike WebImagesConstants, where none reuses the sleeping image, this set has its own
        /// AlarmNone.png.
        /// </summary>
        public const string ALARM_NONE = "AlarmNone.png";
        public const string ALARM_ACTIVE = "AlarmActive.png";
        /// <summary>
        /// Six numbered images, STEP1 to STEP6, beside the plain ALARM_ACTIVE; numbering starts at
        /// 1 and there is no STEP0.
        /// </summary>
        public const string ALARM_ACTIVE_STEP1 = "AlarmActiveStep1.png";
        public const string ALARM_ACTIVE_STEP2 = "AlarmActiveStep2.png";
        public const string ALARM_ACTIVE_STEP3 = "AlarmActiveStep3.png";
        public const string ALARM_ACTIVE_STEP4 = "AlarmActiveStep4.png";
        public const string ALARM_ACTIVE_STEP5 = "AlarmActiveStep5.png";
        public const string ALARM_ACTIVE_STEP6 = "AlarmActiveStep6.png";
        public const string ALARM_CONFIRMED = "AlarmConfirmed.png";
        public const string ALARM_ENDED = "AlarmEnded.png";
        public const string ALARM_SLEEPING = "AlarmSleeping.png";
        public const string ALARM_NOT_COMPUTABLE = "AlarmNotComputable.png";
        public const string ALARM_UNEXPECTED = "AlarmUnexpected.png";
        public const string COMPUTER = "Computer.png";
        /// <summary>
        /// The same six data-acquisition states as in WebImagesConstants, as .png here rather than
        /// .gif.
        /// </summary>
        public const string DATA_ACQUISITION_NONE = "DataAcquisitionNone.png";
        public const string DATA_ACQUISITION_NOT_RUNNING = "DataAcquisitionNotRunning.png";
        public const string DATA_ACQUISITION_RUNNING = "DataAcquisitionRunning.png";
        public const string DATA_ACQUISITION_ERRORS = "DataAcquisitionErrors.png";
        public const string DATA_ACQUISITION_NOT_COMPUTABLE = "DataAcquisitionNotComputable.png";
        public const string DATA_ACQUISITION_UNEXPECTED = "DataAcquisitionUnexpected.png";
        public const string EVENTLOG_ERROR = "EventLogError.png";
        public const string EVENTLOG_INFO = "EventLogInfo.png";
        public const string EVENTLOG_WARNING = "EventLogWarning.png";
        /// <summary>
        /// The only .ico file outside the small service images.
        /// </summary>
        public const string ERRORS_PROVIDER = "ErrorsProvider.ico";
        /// <summary>
        /// Interfaces and networks have NONE and UNEXPECTED images that WebImagesConstants lacks
        /// for them; networks here have no disabled image.
        /// </summary>
        public const string INTERFACE_SERIAL = "InterfaceSerial.png";
        public const string INTERFACE_ETHERNET = "InterfaceEthernet.png";
        public const string INTERFACE_NONE = "InterfaceNone.png";
        public const string INTERFACE_UNEXPECTED = "InterfaceUnexpected.png";
        public const string NETWORK_AVAILABLE = "NetworkAvailable.png";
        public const string NETWORK_NEW = "NetworkNew.png";
        public const string NETWORK_NOLINK = "NetworkNoLink.png";
        public const string NETWORK_NONE = "NetworkNone.png";
        public const string NETWORK_UNEXPECTED = "NetworkUnexpected.png";
        /// <summary>
        /// The busy state has a plain icon plus four numbered steps, STEP1 to STEP4, and the same
        /// five appear again in the _LARGE set below.
        /// </summary>
        public const string SERVICE_NONE = "ServiceNone.ico";
        public const string SERVICE_STOPPED = "ServiceStopped.ico";
        public const string SERVICE_STARTED_BUSY = "ServiceStartedBusy.ico";
        public const string SERVICE_STARTED_BUSY_STEP1 = "ServiceStartedBusyStep1.ico";
        public const string SERVICE_STARTED_BUSY_STEP2 = "ServiceStartedBusyStep2.ico";
        public const string SERVICE_STARTED_BUSY_STEP3 = "ServiceStartedBusyStep3.ico";
        public const string SERVICE_STARTED_BUSY_STEP4 = "ServiceStartedBusyStep4.ico";
        public const string SERVICE_STARTED_DATA_ACQUISITION_NONE = "ServiceStartedDataAcquisitionNone.ico";
        public const string SERVICE_STARTED_DATA_ACQUISITION_NOT_RUNNING = "ServiceStartedDataAcquisitionNotRunning.ico";
        public const string SERVICE_STARTED_DATA_ACQUISITION_RUNNING = "ServiceStartedDataAcquisitionRunning.ico";
        public const string SERVICE_STARTED_DATA_ACQUISITION_ERRORS = "ServiceStartedDataAcquisitionErrors.ico";
        public const string SERVICE_STARTED_DATA_ACQUISITION_NOT_COMPUTABLE = "ServiceStartedDataAcquisitionNotComputable.ico";
        public const string SERVICE_STARTED_DATA_ACQUISITION_UNEXPECTED = "ServiceStartedDataAcquisitionUnexpected.ico";
        public const string SERVICE_STARTED_WITH_ERRORS = "ServiceStartedWithErrors.ico";
        public const string SERVICE_UNEXPECTED = "ServiceUnexpected.ico";
        /// <summary>
        /// Large forms add Large before the extension and switch to .png, e.g. ServiceStopped.ico
        /// becomes ServiceStoppedLarge.png, so both the suffix and the extension change; the
        /// fifteen small and fifteen large names are in the same order.
        /// </summary>
        public const string SERVICE_NONE_LARGE = "ServiceNoneLarge.png";
        public const string SERVICE_STOPPED_LARGE = "ServiceStoppedLarge.png";
        public const string SERVICE_STARTED_BUSY_LARGE = "ServiceStartedBusyLarge.png";
        public const string SERVICE_STARTED_BUSY_STEP1_LARGE = "ServiceStartedBusyStep1Large.png";
        public const string SERVICE_STARTED_BUSY_STEP2_LARGE = "ServiceStartedBusyStep2Large.png";
        public const string SERVICE_STARTED_BUSY_STEP3_LARGE = "ServiceStartedBusyStep3Large.png";
        public const string SERVICE_STARTED_BUSY_STEP4_LARGE = "ServiceStartedBusyStep4Large.png";
        public const string SERVICE_STARTED_DATA_ACQUISITION_NONE_LARGE = "ServiceStartedDataAcquisitionNoneLarge.png";
        public const string SERVICE_STARTED_DATA_ACQUISITION_NOT_RUNNING_LARGE = "ServiceStartedDataAcquisitionNotRunningLarge.png";
        public const string SERVICE_STARTED_DATA_ACQUISITION_RUNNING_LARGE = "ServiceStartedDataAcquisitionRunningLarge.png";
        public const string SERVICE_STARTED_DATA_ACQUISITION_ERRORS_LARGE = "ServiceStartedDataAcquisitionErrorsLarge.png";
        public const string SERVICE_STARTED_DATA_ACQUISITION_NOT_COMPUTABLE_LARGE = "ServiceStartedDataAcquisitionNotComputableLarge.png";
        public const string SERVICE_STARTED_DATA_ACQUISITION_UNEXPECTED_LARGE = "ServiceStartedDataAcquisitionUnexpectedLarge.png";
        public const string SERVICE_STARTED_WITH_ERRORS_LARGE = "ServiceStartedWithErrorsLarge.png";
        public const string SERVICE_UNEXPECTED_LARGE = "ServiceUnexpectedLarge.png";
        public const string SORT_COLUMN_UP = "SortColumnUp.png";
        public const string SORT_COLUMN_DOWN = "SortColumnDown.png";
        public const string RENVORA_LOGO = "RenvoraLogo.png";
        public const string RENVORA_APPLICATION_SERVER_START = "RenvoraApplicationServerStart.png";
        public const string RENVORA_APPLICATION_SERVER_STOP = "RenvoraApplicationServerStop.png";
        /// <summary>
        /// Toolbar files drop the TOOLBAR prefix, e.g. TOOLBAR_SAVE is Save.png;
        /// TOOLBAR_RESTORE_DEFAULT's file is RestoreDefaults.png, plural, and TOOLBAR_CLEAN and
        /// TOOLBAR_CLEAR point to two different files, Clean.png and Clear.png.
        /// </summary>
        public const string TOOLBAR_SAVE = "Save.png";
        public const string TOOLBAR_RESTORE_DEFAULT = "RestoreDefaults.png";
        public const string TOOLBAR_CLEAN = "Clean.png";
        public const string TOOLBAR_REFRESH = "Refresh.png";
        public const string TOOLBAR_SEARCH = "Search.png";
        public const string TOOLBAR_UNDO = "Undo.png";
        public const string TOOLBAR_CLEAR = "Clear.png";
        public const string TOOLBAR_EXPORT = "Export.png";
        public const string TOOLBAR_CANCEL = "Cancel.png";


        /// <summary>
        /// Four step-result images: success, idle, failed and busy; they are separate from the
        /// numbered step images of the alarm and service sets.
        /// </summary>
        public const string STEP_SUCCESS = "StepSuccess.png";
        public const string STEP_IDLE = "StepIdle.png";
        public const string STEP_FAILED = "StepFailed.png";
        public const string STEP_BUSY = "StepBusy.png";
        #endregion
    }
    #endregion
}
