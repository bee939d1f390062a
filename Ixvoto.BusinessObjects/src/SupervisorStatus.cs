/*
 * Holds one process-wide snapshot of the supervisor's state: four input statuses, and for each of
 * them a derived dictionary const, CSS class, highlight flag and image paths for a Windows client
 * and a web client. Update stores the four inputs and then walks a decision tree. The service
 * status picks a branch, only the Started branch looks at data acquisition and scheduler status,
 * and only a Running data acquisition looks at alarm status. Each branch assigns bare file names,
 * and Update then prefixes every stored image path with a Windows resource folder or a web
 * status-bar folder. All members are static, so every reader sees whatever the latest Update or
 * public setter wrote.
 */
namespace Ixvoto.BusinessObjects
{
    using System;

    using Ixvoto.Enums;

    /// <summary>
    /// Manages the supervisor object that is used to mainn state information about
    /// the enedor supervisor.
    /// </summary>
    public static class SupervisorStatus
    {       
        #region Constants

        /// <summary>
        /// The leading space lets this value be concatenated straight after another class name.
        /// CSS_EMPTY adds nothing, so a status that is not flagged leaves the class attribute
        /// unchanged.
        /// </summary>
        private const string CSS_NOTICE = " notice";
        private const string CSS_EMPTY = "";

        #endregion

        #region Static Fields

        /// <summary>
        /// Update never writes this field, so it changes only through the LastCheck setter.
        /// </summary>
        private static DateTime _lastCheck;

        /// <summary>
        /// These four hold the raw inputs of the latest Update. The branch methods read these
        /// fields rather than Update's parameters, which is why Update assigns all four before it
        /// switches.
        /// </summary>
        private static ServiceStatus _serviceStatus;
        private static DataAcquisitionStatus _dataAcquisitionStatus;
        private static AlarmsStatus _alarmStatus;
        private static SchedulerStatus _schedulerStatus;

        /// <summary>
        /// The branch methods write each of these on every path through Update. The service and
        /// data acquisition values are then copied into the tray array, for example {1049, 1063}
        /// after a Stopped service.
        /// </summary>
        private static int _serviceStatusDictionaryConst;
        private static int _dataAcquisitionStatusDictionaryConst;
        private static int _alarmStatusDictionaryConst;
        private static int _schedulerStatusDictionaryConst;

        /// <summary>
        /// Update does not touch this field; only the ComputerNameText setter changes it.
        /// </summary>
        private static string _computerNameText;

        /// <summary>
        /// While a branch method runs, these web paths hold bare file names such as
        /// "ServiceStopped.gif". They hold full paths such as
        /// "/media/img/Statusbar/ServiceStopped.gif" only after Update has added the prefix.
        /// </summary>
        private static string _serviceStatusWebImagePathLarge;
        private static string _serviceStatusWebImagePath;
        private static string _dataAcquisitionStatusWebImagePath;
        private static string _alarmStatusWebImagePath;
        private static string _schedulerStatusWebImagePath;

        /// <summary>
        /// Like the web paths, these hold bare file names during a branch and "\Resources\" plus
        /// the name once Update returns.
        /// </summary>
        private static string _serviceStatusWindowsImagePath;
        private static string _dataAcquisitionStatusWindowsImagePath;
        private static string _alarmStatusWindowsImagePath;
        private static string _schedulerStatusWindowsImagePath;
        /// <summary>
        /// Holds an .ico file name chosen by the service branch, or by the data acquisition branch
        /// when the service is Started. Update prefixes it like the other Windows paths.
        /// </summary>
        private static string _trayIconImagePath;

        /// <summary>
        /// Each branch sets these to CSS_NOTICE or CSS_EMPTY. No other value is assigned by Update.
        /// </summary>
        private static string _serviceStatusCssClass;
        private static string _dataAcquistionStatusCssClass;
        private static string _alarmStatusCssClass;
        private static string _schedulerStatusCssClass;

        /// <summary>
        /// On every branch in this class a flag is true exactly when its matching CSS class is
        /// CSS_NOTICE, so the two always agree after Update.
        /// </summary>
        private static bool _serviceStatusIsHighlighted;
        private static bool _dataAcquistionStatusIsHighlighted;
        private static bool _alarmStatusIsHighlighted;
        private static bool _schedulerStatusIsHighlighted;

        #endregion

        #region Properties

        /// <summary>
        /// As the const values visible to all in Windows
        /// </summary>
        public static String RenvoraLogoWindowsImagePath
        {
            // This getter is computed on every read and has no backing field, so Update never
            // changes it.
            get { return @"\Resources\" + "RenvoraLogo.png"; }
        }

        /// <summary>
        /// As the const values visible to all in Web
        /// </summary>
        public static String RenvoraLogoWebImagePath
        {
            // This fixed web path uses a different file name from the Windows logo path, and
            // Update never changes it.
            get { return "/media/img/Common/" + "ProductLogo.gif"; }
        }

        /// <summary>
        /// All status list plus their image 
        /// </summary>
        public static ServiceStatus ServiceStatus
        {
            // Assigning a status here only stores it. The const, CSS class, highlight flag and
            // image paths keep their old values until the next Update call recomputes them.
            set { _serviceStatus = value; }
            get { return _serviceStatus; }
        }

        public static DataAcquisitionStatus DataAcquisitionStatus
        {
            set { _dataAcquisitionStatus = value; }
            get { return _dataAcquisitionStatus; }
        }

        public static AlarmsStatus AlarmStatus
        {
            set { _alarmStatus = value; }
            get { return _alarmStatus; }
        }

        public static SchedulerStatus SchedulerStatus
        {
            set { _schedulerStatus = value; }
            get { return _schedulerStatus; }
        }

        /// <summary>
        /// The last time the supervisor status was checked
        /// </summary>
        public static DateTime LastCheck
        {
            // Update does not stamp this value, so a caller that wants it current must set it
            // whenever it calls Update.
            set { _lastCheck = value; }
            get { return _lastCheck; }
        }

        /// <summary>
        /// The dictionary const that were updated by the immediately
        /// preceding call to Update()
        /// </summary>
        public static int ServiceStatusDictionaryConst
        {
            // A value assigned here is not copied into TrayIconDictionaryConst. The next Update
            // overwrites both this value and the array.
            set { _serviceStatusDictionaryConst = value; }
            get { return _serviceStatusDictionaryConst; }
        }

        public static int DataAcquisitionStatusDictionaryConst
        {
            set { _dataAcquisitionStatusDictionaryConst = value; }
            get { return _dataAcquisitionStatusDictionaryConst; }
        }

        public static int AlarmStatusDictionaryConst
        {
            set { _alarmStatusDictionaryConst = value; }
            get { return _alarmStatusDictionaryConst; }
        }

        public static int SchedulerStatusDictionaryConst
        {
            set { _schedulerStatusDictionaryConst = value; }
            get { return _schedulerStatusDictionaryConst; }
        }       

        public static string TrayIconImagePath
        {
            // A value assigned here is stored as given, with no prefix added. The next Update
            // replaces it with a new prefixed path.
            set { _trayIconImagePath = value; }
            get { return _trayIconImagePath; }
        }

        /// <summary>
        /// The dictionary consts of the service and data acquisition status
        /// </summary>
        public static Int32[] TrayIconDictionaryConst
        {
            // The getter returns the same array instance that Update writes into, so a caller
            // holding the reference sees later updates. Update writes indexes 0 and 1, so an array
            // assigned here that is null or has fewer than two elements makes the next Update
            // throw.
            set { _trayIconDictionaryConst = value; }
            get { return _trayIconDictionaryConst; }
        }

        /// <summary>
        /// The web path to the service status image
        /// </summary>
        public static string ServiceStatusWebImagePathLarge
        {
            // Only the service status has a large web image. Update fills it from a "...Large.gif"
            // name on every branch and then adds the status-bar prefix.
            set { _serviceStatusWebImagePathLarge = value; }
            get { return _serviceStatusWebImagePathLarge; }
        }

        public static string ServiceStatusWebImagePath
        {
            set { _serviceStatusWebImagePath = value; }
            get { return _serviceStatusWebImagePath; }
        }

        public static string DataAcquisitionStatusWebImagePath
        {
            set { _dataAcquisitionStatusWebImagePath = value; }
            get { return _dataAcquisitionStatusWebImagePath; }
        }

        public static string AlarmStatusWebImagePath
        {
            set { _alarmStatusWebImagePath = value; }
            get { return _alarmStatusWebImagePath; }
        }

        public static string SchedulerStatusWebImagePath
        {
            set { _schedulerStatusWebImagePath = value; }
            get { return _schedulerStatusWebImagePath; }
        }
        
        /// <summary>
        /// The name of the computer running the supervisor for 
        /// the image and status so we know which computer we're using
        /// </summary>
        public static string ComputerNameText
        {
            // This is a plain stored value; Update neither reads nor changes it.
            set { _computerNameText = value; }
            get { return _computerNameText; }
        }

        /// <summary>
        /// The web path to the service computer name
        /// </summary>
        public static string ComputerNameWebImagePath
        {
            // Fixed path with no backing field, so Update leaves it unchanged.
            get { return "/media/img/Statusbar/" + "Computer.gif"; }
        }
                
        /// <summary>
        /// The path to the service status image in use by the windows application
        /// </summary>
        public static string ServiceStatusWindowsImagePath
        {
            // The Windows service image is always taken from a "...Large.png" file name, because
            // the Windows side has no separate small service image.
            set { _serviceStatusWindowsImagePath = value; }
            get { return _serviceStatusWindowsImagePath; }
        }

        public static string DataAcquisitionStatusWindowsImagePath
        {
            set { _dataAcquisitionStatusWindowsImagePath = value; }
            get { return _dataAcquisitionStatusWindowsImagePath; }
        }

        public static string AlarmStatusWindowsImagePath
        {
            set { _alarmStatusWindowsImagePath = value; }
            get { return _alarmStatusWindowsImagePath; }
        }

        public static string SchedulerStatusWindowsImagePath
        {
            set { _schedulerStatusWindowsImagePath = value; }
            get { return _schedulerStatusWindowsImagePath; }
        }

        /// <summary>
        /// The path to computer name image
        /// </summary>
        public static string ComputerNameWindowsImagePath
        {
            get { return @"\Resources\" + "Computer.png"; }
        }        

        /// <summary>
        /// Determines which CSS class in "css/style.css" will be applied to the web
        /// applications divs that are concerned with service status.
        /// </summary>
        public static string ServiceStatusCssClass
        {
            // Holds " notice" when the service is Stopped or StartedWithErrors. For every other
            // service state it holds the empty string.
            set { _serviceStatusCssClass = value; }
            get { return _serviceStatusCssClass; }
        }

        /// <summary>
        /// Determines which CSS class in "css/style.css" will be applied to the web
        /// applications divs that are concerned with data acquisition status.
        /// </summary>
        public static string DataAcquistionStatusCssClass
        {
            // Holds " notice" only when the service is Started and data acquisition is NotRunning,
            // NotComputable or Errors.
            set { _dataAcquistionStatusCssClass = value; }
            get { return _dataAcquistionStatusCssClass; }
        }

        /// <summary>
        /// Determines which CSS class in "css/style.css" will be applied to the web
        /// applications divs that are concerned with ALARM status.
        /// </summary>
        public static string AlarmStatusCssClass
        {
            // Holds " notice" only when the service is Started, data acquisition is Running and
            // the alarm is Active or Confirmed.
            set { _alarmStatusCssClass = value; }
            get { return _alarmStatusCssClass; }
        }

        /// <summary>
        /// Determines which CSS class in "css/style.css" will be applied to the web
        /// applications divs that are concerned with scheduler status.
        /// </summary>
        public static string SchedulerStatusCssClass
        {
            // Holds " notice" only when the service is Started and the scheduler is NotRunning.
            set { _schedulerStatusCssClass = value; }
            get { return _schedulerStatusCssClass; }
        }

        /// <summary>
        /// Determines if the supervisor status' service component's text should be
        /// highlighted to catch the users attention.
        /// </summary>
        public static bool ServiceStatusIsHighlighted
        {
            // Mirrors ServiceStatusCssClass: this is true exactly when that class is " notice".
            set { _serviceStatusIsHighlighted = value; }
            get { return _serviceStatusIsHighlighted; }
        }

        /// <summary>
        /// Determines if the supervisor status' data acquisition component's 
        /// text should be highlighted to catch the users attention.
        /// </summary>
        public static bool DataAcquistionStatusIsHighlighted
        {
            set { _dataAcquistionStatusIsHighlighted = value; }
            get { return _dataAcquistionStatusIsHighlighted; }
        }

        /// <summary>
        /// Determines if the supervisor status' alarms component's 
        /// text should be highlighted to catch the users attention.
        /// </summary>
        public static bool AlarmStatusIsHighlighted
        {
            set { _alarmStatusIsHighlighted = value; }
            get { return _alarmStatusIsHighlighted; }
        }

        /// <summary>
        /// Determines if the supervisor status' scheduler component's 
        /// text should be highlighted to catch the users attention.
        /// </summary>
        public static bool SchedulerStatusIsHighlighted
        {
            set { _schedulerStatusIsHighlighted = value; }
            get { return _schedulerStatusIsHighlighted; }
        }
        
        #endregion

        #region Methods

        /// <summary>
        /// Updates the supervisor status object to hold values that represent the
        /// suppplied supervisor and dta acquisition status'.
        /// </summary>
        /// <param name="serviceStatus">An enedor service status text / description and image to use to inform the user how the enedor service is currently running</param>
        /// <param name="dataAcquisitionStatus">An enedor data acquisition status text / description and image to use to inform the user how enedor data acquisition is currently running</param>
        public static void Update(ServiceStatus serviceStatus,
                                  DataAcquisitionStatus dataAcquisitionStatus,
                                  AlarmsStatus alarmResourceStatus,
                                  SchedulerStatus schedulerStatus)
        {
            // These assignments must come before the switch. SwitchCaseStarted and
            // SwitchCaseDataAcquisitionRunning read the fields, not the parameters.
            _serviceStatus = serviceStatus;
            _dataAcquisitionStatus = dataAcquisitionStatus;
            _alarmStatus = alarmResourceStatus;
            _schedulerStatus = schedulerStatus;

            // Only Started goes on to look at the other three inputs. Every other service state
            // forces fixed "not computable" values for data acquisition, alarm and scheduler,
            // whatever inputs were passed.
            switch (serviceStatus)
            {
                case ServiceStatus.None: SwitchCaseNone(); break;
                case ServiceStatus.Stopped: SwitchCaseStopped(); break;
                case ServiceStatus.Started: SwitchCaseStarted(); break;
                case ServiceStatus.StartedBusy: SwitchCaseStartedBusy(); break;
                case ServiceStatus.StartedWithErrors: SwitchCaseStartedWithErrors(); break;
                // This catches any ServiceStatus value not listed above, such as an integer cast
                // to the enum.
                default: SwitchCaseDefault(); break;
            }           
            
            // The array is written in place rather than replaced, so any reference obtained
            // earlier from TrayIconDictionaryConst reflects the new pair.
            _trayIconDictionaryConst[0] = _serviceStatusDictionaryConst;
            _trayIconDictionaryConst[1] = _dataAcquisitionStatusDictionaryConst ;
            
            // The prefixing is safe to repeat on each call only because every branch path assigns
            // a fresh bare name to each of these fields first. A new branch that skipped a field
            // would make the next Update put the prefix in front of an already-prefixed path. For
            // example, Started with Running data acquisition gives
            // "\Resources\ServiceStartedDataAcquisitionRunning.ico".
            _trayIconImagePath = @"\Resources\" + _trayIconImagePath;
            _serviceStatusWindowsImagePath = @"\Resources\" + _serviceStatusWindowsImagePath;
            _serviceStatusWebImagePathLarge = "/media/img/Statusbar/" + _serviceStatusWebImagePathLarge;
            _serviceStatusWebImagePath      = "/media/img/Statusbar/" + _serviceStatusWebImagePath;

            _dataAcquisitionStatusWindowsImagePath = @"\Resources\" +  _dataAcquisitionStatusWindowsImagePath;
            _dataAcquisitionStatusWebImagePath = "/media/img/Statusbar/" + _dataAcquisitionStatusWebImagePath;
 
            _alarmStatusWindowsImagePath = @"\Resources\" +  _alarmStatusWindowsImagePath;
            _alarmStatusWebImagePath     = "/media/img/Statusbar/" + _alarmStatusWebImagePath;

            _schedulerStatusWindowsImagePath = @"\Resources\" + _schedulerStatusWindowsImagePath;
            // Every scheduler branch sets its paths to string.Empty, so after this step the two
            // scheduler paths hold only the bare prefixes "\Resources\" and
            // "/media/img/Statusbar/".
            _schedulerStatusWebImagePath     = "/media/img/Statusbar/" + _schedulerStatusWebImagePath;
        }

        /// <summary>
        /// Service startup Status 
        /// </summary>
        private static void SwitchCaseNone()
        {
            _trayIconImagePath = "ServiceNone.ico";

            // This matches the const that SwitchCaseDataAcquisitionNone and SwitchCaseAlarmsNone
            // use, so the same number shows up for a None state in each component.
            _serviceStatusDictionaryConst = 1061; //None
            _serviceStatusCssClass = CSS_EMPTY;
            _serviceStatusIsHighlighted = false;
            _serviceStatusWindowsImagePath = "ServiceNoneLarge.png";
            _serviceStatusWebImagePathLarge = "ServiceNoneLarge.gif";
            _serviceStatusWebImagePath = "ServiceNone.gif";

            // Data acquisition, alarm and scheduler all get 1063, with no notice class or
            // highlight, because their inputs are not looked at in this branch.
            _dataAcquisitionStatusDictionaryConst = 1063; //Not computable
            _dataAcquistionStatusCssClass = CSS_EMPTY;
            _dataAcquistionStatusIsHighlighted = false;
            _dataAcquisitionStatusWindowsImagePath = "DataAcquisitionNotComputable.png";
            _dataAcquisitionStatusWebImagePath = "DataAcquisitionNotComputable.gif";

            _alarmStatusDictionaryConst = 1063; //Not computable
            _alarmStatusCssClass = CSS_EMPTY;
            _alarmStatusIsHighlighted = false;
            _alarmStatusWindowsImagePath = "AlarmNotComputable.png";
            _alarmStatusWebImagePath = "AlarmNotComputable.gif";

            _schedulerStatusDictionaryConst = 1063; //Not computable
            _schedulerStatusCssClass = CSS_EMPTY;
            _schedulerStatusIsHighlighted = false;
            // The scheduler never has an image on any path, so these are set to empty and only
            // gain a prefix in Update.
            _schedulerStatusWindowsImagePath = string.Empty;
            _schedulerStatusWebImagePath = string.Empty;
        }

        /// <summary>
        /// Handles a stopped service. Only the service part is highlighted, and the rest matches
        /// SwitchCaseNone apart from the tray icon and service images.
        /// </summary>
        private static void SwitchCaseStopped()
        {
            _trayIconImagePath = "ServiceStopped.ico";

            // The array written by Update becomes {1049, 1063} in this case.
            _serviceStatusDictionaryConst = 1049; //Stopped
            _serviceStatusCssClass = CSS_NOTICE;
            _serviceStatusIsHighlighted = true;
            _serviceStatusWindowsImagePath = "ServiceStoppedLarge.png";
            _serviceStatusWebImagePathLarge = "ServiceStoppedLarge.gif";
            _serviceStatusWebImagePath = "ServiceStopped.gif";

            _dataAcquisitionStatusDictionaryConst = 1063; //Not computable
            _dataAcquistionStatusCssClass = CSS_EMPTY;
            _dataAcquistionStatusIsHighlighted = false;
            _dataAcquisitionStatusWindowsImagePath = "DataAcquisitionNotComputable.png";
            _dataAcquisitionStatusWebImagePath = "DataAcquisitionNotComputable.gif";

            _alarmStatusDictionaryConst = 1063; //Not computable
            _alarmStatusCssClass = CSS_EMPTY;
            _alarmStatusIsHighlighted = false;
            _alarmStatusWindowsImagePath = "AlarmNotComputable.png";
            _alarmStatusWebImagePath = "AlarmNotComputable.gif";

            _schedulerStatusDictionaryConst = 1063; //Not computable
            _schedulerStatusCssClass = CSS_EMPTY;
            _schedulerStatusIsHighlighted = false;
            _schedulerStatusWindowsImagePath = string.Empty;
            _schedulerStatusWebImagePath = string.Empty;
        }

        /// <summary>
        /// Handles a busy service. The dependent statuses get the same fixed values as in
        /// SwitchCaseNone, and the service itself is not highlighted.
        /// </summary>
        private static void SwitchCaseStartedBusy()
        {
            _trayIconImagePath = "ServiceStartedBusy.ico";

            _serviceStatusDictionaryConst = 1047; //AlreadyRunning
            _serviceStatusCssClass = CSS_EMPTY;
            _serviceStatusIsHighlighted = false;
            _serviceStatusWindowsImagePath = "ServiceStartedBusyLarge.png";
            _serviceStatusWebImagePathLarge = "ServiceStartedBusyLarge.gif";
            _serviceStatusWebImagePath = "ServiceStartedBusy.gif";

            _dataAcquisitionStatusDictionaryConst = 1063; //Not computable
            _dataAcquistionStatusCssClass = CSS_EMPTY;
            _dataAcquistionStatusIsHighlighted = false;
            _dataAcquisitionStatusWindowsImagePath = "DataAcquisitionNotComputable.png";
            _dataAcquisitionStatusWebImagePath = "DataAcquisitionNotComputable.gif";

            _alarmStatusDictionaryConst = 1063; //Not computable
            _alarmStatusCssClass = CSS_EMPTY;
            _alarmStatusIsHighlighted = false;
            _alarmStatusWindowsImagePath = "AlarmNotComputable.png";
            _alarmStatusWebImagePath = "AlarmNotComputable.gif";

            _schedulerStatusDictionaryConst = 1063; //Not computable
            _schedulerStatusCssClass = CSS_EMPTY;
            _schedulerStatusIsHighlighted = false;
            _schedulerStatusWindowsImagePath = string.Empty;
            _schedulerStatusWebImagePath = string.Empty;
        }

        /// <summary>
        /// Handles a service started with errors. It is highlighted like Stopped, and the dependent
        /// statuses are fixed at "not computable".
        /// </summary>
        private static void SwitchCaseStartedWithErrors()
        {
            _trayIconImagePath = "ServiceStartedWithErrors.ico";

            _serviceStatusDictionaryConst = 1048; //StoppedWithErrors
            _serviceStatusCssClass = CSS_NOTICE;
            _serviceStatusIsHighlighted = true;
            _serviceStatusWindowsImagePath = "ServiceStartedWithErrorsLarge.png";
            _serviceStatusWebImagePathLarge = "ServiceStartedWithErrorsLarge.gif";
            _serviceStatusWebImagePath = "ServiceStartedWithErrors.gif";

            _dataAcquisitionStatusDictionaryConst = 1063; //Not computable
            _dataAcquistionStatusCssClass = CSS_EMPTY;
            _dataAcquistionStatusIsHighlighted = false;
            _dataAcquisitionStatusWindowsImagePath = "DataAcquisitionNotComputable.png";
            _dataAcquisitionStatusWebImagePath = "DataAcquisitionNotComputable.gif";

            _alarmStatusDictionaryConst = 1063; //Not computable
            _alarmStatusCssClass = CSS_EMPTY;
            _alarmStatusIsHighlighted = false;
            _alarmStatusWindowsImagePath = "AlarmNotComputable.png";
            _alarmStatusWebImagePath = "AlarmNotComputable.gif";

            _schedulerStatusDictionaryConst = 1063; //Not computable
            _schedulerStatusCssClass = CSS_EMPTY;
            _schedulerStatusIsHighlighted = false;
            _schedulerStatusWindowsImagePath = string.Empty;
            _schedulerStatusWebImagePath = string.Empty;
        }

        /// <summary>
        /// This is the only service branch that looks deeper. It chooses the service const here,
        /// lets the data acquisition switch choose the tray icon, service images, data acquisition
        /// fields and alarm fields, and lets the scheduler switch choose the scheduler fields.
        /// </summary>
        private static void SwitchCaseStarted()
        {
            _serviceStatusDictionaryConst = 1046; //Started            

            // This reads the field that Update assigned just before the outer switch.
            switch (_dataAcquisitionStatus)
            {
                case DataAcquisitionStatus.None: SwitchCaseDataAcquisitionNone(); break;
                case DataAcquisitionStatus.NotRunning: SwitchCaseDataAcquisitionNotRunning();break;
                case DataAcquisitionStatus.Running: SwitchCaseDataAcquisitionRunning();break;
                case DataAcquisitionStatus.NotComputable: SwitchCaseDataAcquisitionNotComputable();break;
                case DataAcquisitionStatus.Errors: SwitchCaseDataAcquisitionErrors(); break;
                default: SwitchCaseDataAcquisitionDefault(); break;
            }

            // The scheduler result does not depend on data acquisition. Any scheduler state gets
            // its own const even when data acquisition is not Running.
            switch (_schedulerStatus)
            {
                case SchedulerStatus.None: SwitchCaseSchedulerNone(); break;
                case SchedulerStatus.Running: SwitchCaseSchedulerRunning(); break;
                case SchedulerStatus.NotRunning: SwitchCaseSchedulerNotRunning(); break;
                case SchedulerStatus.NotComputable: SwitchCaseSchedulerNotComputable(); break;
                default: SwitchCaseSchedulerDefault(); break;
            }

            
            // These are set after both inner switches. None of the child methods touch the service
            // CSS or highlight, so the service is never flagged when it is Started.
            _serviceStatusCssClass = CSS_EMPTY;
            _serviceStatusIsHighlighted = false;
        }

        /// <summary>
        /// Each data acquisition branch also sets the tray icon and service images, because a
        /// Started service is drawn differently depending on data acquisition. Alarm is fixed to
        /// "not computable" here.
        /// </summary>
        private static void SwitchCaseDataAcquisitionNone()
        {
            _trayIconImagePath = "ServiceStartedDataAcquisitionNone.ico";
            _serviceStatusWindowsImagePath = "ServiceStartedDataAcquisitionNoneLarge.png";
            _serviceStatusWebImagePathLarge = "ServiceStartedDataAcquisitionNoneLarge.gif";
            _serviceStatusWebImagePath = "ServiceStartedDataAcquisitionNone.gif";

            _dataAcquisitionStatusDictionaryConst = 1061; //None
            _dataAcquistionStatusCssClass = CSS_EMPTY;
            _dataAcquistionStatusIsHighlighted = false;
            _dataAcquisitionStatusWindowsImagePath = "DataAcquisitionNone.png";
            _dataAcquisitionStatusWebImagePath = "DataAcquisitionNone.gif";

            _alarmStatusDictionaryConst = 1063; //Not computable
            _alarmStatusCssClass = CSS_EMPTY;
            _alarmStatusIsHighlighted = false;
            _alarmStatusWindowsImagePath = "AlarmNotComputable.png";
            _alarmStatusWebImagePath = "AlarmNotComputable.gif";
        }

        /// <summary>
        /// Only this branch delegates alarm handling. All other data acquisition branches set the
        /// alarm fields to "not computable" themselves.
        /// </summary>
        private static void SwitchCaseDataAcquisitionRunning()
        {
            _trayIconImagePath = "ServiceStartedDataAcquisitionRunning.ico";
            _serviceStatusWindowsImagePath = "ServiceStartedDataAcquisitionRunningLarge.png";
            _serviceStatusWebImagePathLarge = "ServiceStartedDataAcquisitionRunningLarge.gif";
            _serviceStatusWebImagePath = "ServiceStartedDataAcquisitionRunning.gif";

         
            _dataAcquisitionStatusDictionaryConst = 465; //Running
            _dataAcquistionStatusCssClass = CSS_EMPTY;
            _dataAcquistionStatusIsHighlighted = false;
            _dataAcquisitionStatusWindowsImagePath = "DataAcquisitionRunning.png";
            _dataAcquisitionStatusWebImagePath = "DataAcquisitionRunning.gif";

            // This reads the _alarmStatus field that Update assigned. Each alarm branch sets all
            // five alarm fields, which keeps Update's prefix step correct.
            switch (_alarmStatus)
            {
                case AlarmsStatus.None: SwitchCaseAlarmsNone(); break;
                case AlarmsStatus.Sleeping: SwitchCaseAlarmsSleeping(); break;
                case AlarmsStatus.Ended: SwitchCaseAlarmsEnded(); break;
                case AlarmsStatus.Confirmed: SwitchCaseAlarmsConfirmed(); break;
                case AlarmsStatus.Active: SwitchCaseAlarmsActive();break;
                default: SwitchCaseAlarmsDefault(); break;
            }


        }

        private static void SwitchCaseDataAcquisitionNotRunning()
        {
            _trayIconImagePath = "ServiceStartedDataAcquisitionNotRunning.ico";
            _serviceStatusWindowsImagePath = "ServiceStartedDataAcquisitionNotRunningLarge.png";
            _serviceStatusWebImagePathLarge = "ServiceStartedDataAcquisitionNotRunningLarge.gif";
            _serviceStatusWebImagePath = "ServiceStartedDataAcquisitionNotRunning.gif";

            _dataAcquisitionStatusDictionaryConst = 1014; //Not running            
            // Update(Started, NotRunning, any alarm, Running) gives the service const 1046
            // unflagged, data acquisition 1014 flagged, alarm 1063, and tray consts {1046, 1014}.
            _dataAcquistionStatusCssClass = CSS_NOTICE;
            _dataAcquistionStatusIsHighlighted = true;
            _dataAcquisitionStatusWindowsImagePath = "DataAcquisitionNotRunning.png";
            _dataAcquisitionStatusWebImagePath = "DataAcquisitionNotRunning.gif";

            _alarmStatusDictionaryConst = 1063; //Not computable            
            _alarmStatusCssClass = CSS_EMPTY;
            _alarmStatusIsHighlighted = false;
            _alarmStatusWindowsImagePath = "AlarmNotComputable.png";
            _alarmStatusWebImagePath = "AlarmNotComputable.gif";
        }

        private static void SwitchCaseDataAcquisitionNotComputable()
        {
            _trayIconImagePath = "ServiceStartedDataAcquisitionNotComputable.ico";
            _serviceStatusWindowsImagePath = "ServiceStartedDataAcquisitionNotComputableLarge.png";
            _serviceStatusWebImagePathLarge = "ServiceStartedDataAcquisitionNotComputableLarge.gif";
            _serviceStatusWebImagePath = "ServiceStartedDataAcquisitionNotComputable.gif";

            _dataAcquisitionStatusDictionaryConst = 1063; //Not computable
            // This differs from the unflagged 1063 set when the service is not Started. Here the
            // status is also highlighted with the notice class.
            _dataAcquistionStatusCssClass = CSS_NOTICE;
            _dataAcquistionStatusIsHighlighted = true;
            _dataAcquisitionStatusWindowsImagePath = "DataAcquisitionNotComputable.png";
            _dataAcquisitionStatusWebImagePath = "DataAcquisitionNotComputable.gif";

            _alarmStatusDictionaryConst = 1063; //Not computable            
            _alarmStatusCssClass = CSS_EMPTY;
            _alarmStatusIsHighlighted = false;
            _alarmStatusWindowsImagePath = "AlarmNotComputable.png";
            _alarmStatusWebImagePath = "AlarmNotComputable.gif";
        }

        private static void SwitchCaseDataAcquisitionErrors()
        {
            _trayIconImagePath = "ServiceStartedDataAcquisitionErrors.ico";
            _serviceStatusWindowsImagePath = "ServiceStartedDataAcquisitionErrorsLarge.png";
            _serviceStatusWebImagePathLarge = "ServiceStartedDataAcquisitionErrorsLarge.gif";
            _serviceStatusWebImagePath = "ServiceStartedDataAcquisitionErrors.gif";

            // Highlighted with the notice class, like NotRunning and NotComputable.
            _dataAcquisitionStatusDictionaryConst = 1258; //Errors
            _dataAcquistionStatusCssClass = CSS_NOTICE;
            _dataAcquistionStatusIsHighlighted = true;
            _dataAcquisitionStatusWindowsImagePath = "DataAcquisitionErrors.png";
            _dataAcquisitionStatusWebImagePath = "DataAcquisitionErrors.gif";

            _alarmStatusDictionaryConst = 1063; //Not computable            
            _alarmStatusCssClass = CSS_EMPTY;
            _alarmStatusIsHighlighted = false;
            _alarmStatusWindowsImagePath = "AlarmNotComputable.png";
            _alarmStatusWebImagePath = "AlarmNotComputable.gif";
        }

        private static void SwitchCaseDataAcquisitionDefault()
        {
            // This catches any DataAcquisitionStatus value not listed in SwitchCaseStarted. It
            // writes the unexpected const, unflagged.
            _trayIconImagePath = "ServiceStartedDataAcquisitionUnexpected.ico";
            _serviceStatusWindowsImagePath = "ServiceStartedDataAcquisitionUnexpectedLarge.png";
            _serviceStatusWebImagePathLarge = "ServiceStartedDataAcquisitionUnexpectedLarge.gif";
            _serviceStatusWebImagePath = "ServiceStartedDataAcquisitionUnexpected.gif";

            _dataAcquisitionStatusDictionaryConst = 1062; //Unexpected            
            _dataAcquistionStatusCssClass = CSS_EMPTY;
            _dataAcquistionStatusIsHighlighted = false;
            _dataAcquisitionStatusWindowsImagePath = "DataAcquisitionUnexpected.png";
            _dataAcquisitionStatusWebImagePath = "DataAcquisitionUnexpected.gif";

            _alarmStatusDictionaryConst = 1063; //Not computable            
            _alarmStatusCssClass = CSS_EMPTY;
            _alarmStatusIsHighlighted = false;
            _alarmStatusWindowsImagePath = "AlarmNotComputable.png";
            _alarmStatusWebImagePath = "AlarmNotComputable.gif";
        }

        private static void SwitchCaseAlarmsNone()
        {          
            // Reached only when the service is Started and data acquisition is Running. The same
            // applies to every alarm branch below.
            _alarmStatusDictionaryConst = 1061; //None            
            _alarmStatusCssClass = CSS_EMPTY;
            _alarmStatusIsHighlighted = false;
            _alarmStatusWindowsImagePath = "AlarmNone.png";
            _alarmStatusWebImagePath = "AlarmSleeping.gif";
        }

        private static void SwitchCaseAlarmsSleeping()
        {            
            // Both Sleeping and Ended write 1011. Only their images differ, so a caller reading
            // the const alone cannot tell them apart.
            _alarmStatusDictionaryConst = 1011; //Sleeping            
            _alarmStatusCssClass = CSS_EMPTY;
            _alarmStatusIsHighlighted = false;
            _alarmStatusWindowsImagePath = "AlarmSleeping.png";
            _alarmStatusWebImagePath = "AlarmSleeping.gif";
        }

        private static void SwitchCaseAlarmsActive()
        {
            // Update(Started, Running, Active, Running) gives the alarm const 146 with " notice",
            // data acquisition 465, scheduler 465 and tray consts {1046, 465}.
            _alarmStatusDictionaryConst = 146; //active            
            _alarmStatusCssClass = CSS_NOTICE;
            _alarmStatusIsHighlighted = true;
            _alarmStatusWindowsImagePath = "AlarmActive.png";
            _alarmStatusWebImagePath = "AlarmActive.gif";

        }

        private static void SwitchCaseAlarmsConfirmed()
        {
            // Confirmed is highlighted just like Active, although its const and images differ.
            _alarmStatusDictionaryConst = 1012; //Confirmed            
            _alarmStatusCssClass = CSS_NOTICE;
            _alarmStatusIsHighlighted = true;
            _alarmStatusWindowsImagePath = "AlarmConfirmed.png";
            _alarmStatusWebImagePath = "AlarmConfirmed.gif";
        }

        private static void SwitchCaseAlarmsEnded()
        {
            _alarmStatusDictionaryConst = 1011; //Sleeping            
            _alarmStatusCssClass = CSS_EMPTY;
            _alarmStatusIsHighlighted = false;
            _alarmStatusWindowsImagePath = "AlarmEnded.png";
            _alarmStatusWebImagePath = "AlarmEnded.gif";
        }

        private static void SwitchCaseAlarmsDefault()
        {
            // This catches alarm values not matched in SwitchCaseDataAcquisitionRunning. It writes
            // const 1062 unflagged, the same const used for unexpected service and data
            // acquisition values.
            _alarmStatusDictionaryConst = 1062; //Unexpected            
            _alarmStatusCssClass = CSS_EMPTY;
            _alarmStatusIsHighlighted = false;
            _alarmStatusWindowsImagePath = "AlarmUnexpected.png";
            _alarmStatusWebImagePath = "AlarmUnexpected.gif";
        }

        /// <summary>
        /// Reached for unlisted service values. It fills every component unflagged, so an unknown
        /// service state never triggers a highlight.
        /// </summary>
        private static void SwitchCaseDefault()
        {
            _trayIconImagePath = "ServiceUnexpected.ico";

            _serviceStatusDictionaryConst = 1062; //Unexpected            
            _serviceStatusCssClass = CSS_EMPTY;
            _serviceStatusIsHighlighted = false;
            _serviceStatusWindowsImagePath = "ServiceUnexpectedLarge.png";
            _serviceStatusWebImagePathLarge = "ServiceUnexpectedLarge.gif";
            _serviceStatusWebImagePath = "ServiceUnexpected.gif";

            _dataAcquisitionStatusDictionaryConst = 1063; //Not computable            
            _dataAcquistionStatusCssClass = CSS_EMPTY;
            _dataAcquistionStatusIsHighlighted = false;
            _dataAcquisitionStatusWindowsImagePath = "DataAcquisitionNotComputable.png";
            _dataAcquisitionStatusWebImagePath = "DataAcquisitionNotComputable.gif";

            _alarmStatusDictionaryConst = 1063; //Not computable
            _alarmStatusCssClass = CSS_EMPTY;
            _alarmStatusIsHighlighted = false;
            _alarmStatusWindowsImagePath = "AlarmNotComputable.png";
            _alarmStatusWebImagePath = "AlarmNotComputable.gif";

            _schedulerStatusDictionaryConst = 1063; //Not computable
            _schedulerStatusCssClass = CSS_EMPTY;
            _schedulerStatusIsHighlighted = false;
            _schedulerStatusWindowsImagePath = string.Empty;
            _schedulerStatusWebImagePath = string.Empty;
        }

        /// <summary>
        /// None and NotComputable give identical results: const 1063, no class, no highlight.
        /// </summary>
        private static void SwitchCaseSchedulerNone()
        {
            _schedulerStatusDictionaryConst = 1063; //Not computable
            _schedulerStatusCssClass = CSS_EMPTY;
            _schedulerStatusIsHighlighted = false;
            _schedulerStatusWindowsImagePath = string.Empty;
            _schedulerStatusWebImagePath = string.Empty;
        }

        private static void SwitchCaseSchedulerNotRunning()
        {
            // This is the only scheduler branch that highlights. It uses 1014, the same const as
            // the data acquisition NotRunning branch.
            _schedulerStatusDictionaryConst = 1014; //Not running            
            _schedulerStatusCssClass = CSS_NOTICE;
            _schedulerStatusIsHighlighted = true;
            _schedulerStatusWindowsImagePath = string.Empty;
            _schedulerStatusWebImagePath = string.Empty;
        }

        private static void SwitchCaseSchedulerRunning()
        {
            // Running shares 465 with the data acquisition Running branch.
            _schedulerStatusDictionaryConst = 465; //Running            
            _schedulerStatusCssClass = CSS_EMPTY;
            _schedulerStatusIsHighlighted = false;
            _schedulerStatusWindowsImagePath = string.Empty;
            _schedulerStatusWebImagePath = string.Empty;
        }

        private static void SwitchCaseSchedulerDefault()
        {
            // This catches SchedulerStatus values not listed in SwitchCaseStarted.
            _schedulerStatusDictionaryConst = 1062; //Unexpected            
            _schedulerStatusCssClass = CSS_EMPTY;
            _schedulerStatusIsHighlighted = false;
            _schedulerStatusWindowsImagePath = string.Empty;
            _schedulerStatusWebImagePath = string.Empty;
        }

        private static void SwitchCaseSchedulerNotComputable()
        {
            _schedulerStatusDictionaryConst = 1063; //Not computable            
            _schedulerStatusCssClass = CSS_EMPTY;
            _schedulerStatusIsHighlighted = false;
            _schedulerStatusWindowsImagePath = string.Empty;
            _schedulerStatusWebImagePath = string.Empty;
        }

        #endregion

        #region Static Fields

        /// <summary>
        /// THE STATUS' REAL DICTIONARY CONST VALUES BY SERVICE AND DATA ACQUISITION
        /// </summary>
        private static Int32[] _trayIconDictionaryConst = new Int32[2];

        #endregion
    }
}
