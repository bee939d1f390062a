/*
 * Maps UI states to image file paths under a Resources folder: event-log entry types, the sort
 * direction of a result column, and numbered frames of the tray-icon, service-status and alarm
 * animations. Each method returns RESOURCE_PATH immediately followed by one file-name constant.
 * Every method falls back to a fixed image for values it does not list, so no input yields null or
 * an exception.
 */
using System.Diagnostics;

namespace Ixvoto.Renvora.Presentation.Common
{
    /// <summary>
    /// 界面常用状态assistant类，如报警的几种状态、周波的几种状态等
    /// </summary>
    public static class StatusHelper
    {
        /// <summary>
        /// Begins and ends with a backslash, so results look like \Resources\EventLogError.png with
        /// no base directory in front.
        /// </summary>
        private const string RESOURCE_PATH = "\\Resources\\";

        private const string EVENT_LOG_ERROR_IMAGE_NAME = "EventLogError.png";
        private const string EVENT_LOG_INFO_IMAGE_NAME = "EventLogInfo.png";
        private const string EVENT_LOG_WARNING_IMAGE_NAME = "EventLogWarning.png";

        private const string SORT_COL_UP_IMAGE_NAME = "SortColumnUp.png";
        private const string SORT_COL_DOWN_IMAGE_NAME = "SortColumnDown.png";

        private const string SERVICE_STARTED_BUSY_ICON_NAME_1 = "ServiceStartedBusyStep1.ico";
        private const string SERVICE_STARTED_BUSY_ICON_NAME_2 = "ServiceStartedBusyStep2.ico";
        private const string SERVICE_STARTED_BUSY_ICON_NAME_3 = "ServiceStartedBusyStep3.ico";
        private const string SERVICE_STARTED_BUSY_ICON_NAME_4 = "ServiceStartedBusyStep4.ico";

        private const string SERVICE_STARTED_BUSY_LARGE_ICON_NAME_1 = "ServiceStartedBusyStep1Large.png";
        private const string SERVICE_STARTED_BUSY_LARGE_ICON_NAME_2 = "ServiceStartedBusyStep2Large.png";
        private const string SERVICE_STARTED_BUSY_LARGE_ICON_NAME_3 = "ServiceStartedBusyStep3Large.png";
        private const string SERVICE_STARTED_BUSY_LARGE_ICON_NAME_4 = "ServiceStartedBusyStep4Large.png";

        private const string ALARM_ACTIVE_ICON_NAME_1 = "AlarmActiveStep1.png";
        private const string ALARM_ACTIVE_ICON_NAME_2 = "AlarmActiveStep2.png";
        private const string ALARM_ACTIVE_ICON_NAME_3 = "AlarmActiveStep3.png";
        private const string ALARM_ACTIVE_ICON_NAME_4 = "AlarmActiveStep4.png";
        private const string ALARM_ACTIVE_ICON_NAME_5 = "AlarmActiveStep5.png";
        private const string ALARM_ACTIVE_ICON_NAME_6 = "AlarmActiveStep6.png";

        # region Event Log 状态信息

        /// <summary>
        /// 给定 EventLog 对应的图片名(Winform)
        /// </summary>
        /// <param name="type"></param>
        public static string GetEventLogImageUrlWinForm(EventLogEntryType type)
        {
            // Audit types share images with ordinary entries: SuccessAudit shows the info image
            // and FailureAudit the warning image.
            switch (type)
            {
                case EventLogEntryType.Error:
                    return string.Concat(RESOURCE_PATH, EVENT_LOG_ERROR_IMAGE_NAME);

                case EventLogEntryType.Information:
                case EventLogEntryType.SuccessAudit:
                    return string.Concat(RESOURCE_PATH, EVENT_LOG_INFO_IMAGE_NAME);

                case EventLogEntryType.Warning:
                case EventLogEntryType.FailureAudit:
                    return string.Concat(RESOURCE_PATH, EVENT_LOG_WARNING_IMAGE_NAME);

                // Reached only by values outside the named members, for example an int cast to
                // EventLogEntryType, and shows the info image.
                default:
                    return string.Concat(RESOURCE_PATH, EVENT_LOG_INFO_IMAGE_NAME);
            }
        }

        #endregion

        #region 查询结果集排序状态信息

        /// <summary>
        /// 给定结果集的排序状态（升、降）对应的图片名(WinForm)
        /// </summary>
        /// <param name="up"></param>
        public static string GetSortColumnImageUrlWinForm(bool up)
        {
            // Built with + rather than string.Concat, giving the same form, for example
            // \Resources\SortColumnUp.png for true.
            return RESOURCE_PATH + (up ? SORT_COL_UP_IMAGE_NAME : SORT_COL_DOWN_IMAGE_NAME);
        }
        #endregion

        #region 程序服务(后台)图标状态信息

        /// <summary>
        /// 给定的服务状态变化动画步骤对应的图片名(WinForm)
        /// </summary>
        /// <param name="step"></param>
        public static string GetTrayIconAnimationStepImagePath(int step)
        {
            // Steps 1 to 4 select the four small .ico frames.
            switch (step)
            {
                case 1:
                    return string.Concat(RESOURCE_PATH, SERVICE_STARTED_BUSY_ICON_NAME_1);
                case 2:
                    return string.Concat(RESOURCE_PATH, SERVICE_STARTED_BUSY_ICON_NAME_2);
                case 3:
                    return string.Concat(RESOURCE_PATH, SERVICE_STARTED_BUSY_ICON_NAME_3);
                case 4:
                    return string.Concat(RESOURCE_PATH, SERVICE_STARTED_BUSY_ICON_NAME_4);
                // Any other step, such as 0 or 5, shows frame 1, so a counter running 0 to 3 would
                // show frame 1 twice and never show frame 4.
                default:
                    return string.Concat(RESOURCE_PATH, SERVICE_STARTED_BUSY_ICON_NAME_1);
            }
        }

        /// <summary>
        /// 给定的服务状态变化动画步骤对应的图片名(WinForm)
        /// </summary>
        /// <param name="step"></param>
        public static string GetServiceStatusAnimationStepImagePath(int step)
        {
            // Uses the same numbering as the tray icon but returns the large .png frames, with the
            // same fallback to frame 1.
            switch (step)
            {
                case 1:
                    return string.Concat(RESOURCE_PATH, SERVICE_STARTED_BUSY_LARGE_ICON_NAME_1);
                case 2:
                    return string.Concat(RESOURCE_PATH, SERVICE_STARTED_BUSY_LARGE_ICON_NAME_2);
                case 3:
                    return string.Concat(RESOURCE_PATH, SERVICE_STARTED_BUSY_LARGE_ICON_NAME_3);
                case 4:
                    return string.Concat(RESOURCE_PATH, SERVICE_STARTED_BUSY_LARGE_ICON_NAME_4);
                default:
                    return string.Concat(RESOURCE_PATH, SERVICE_STARTED_BUSY_LARGE_ICON_NAME_1);
            }
        }
        #endregion

        #region 报警动作状态信息
        public static string GetAlarmStatusAnimationStepImagePath(int step)
        {
            // Alarm frames run 1 to 6, two more than the service animations, so a shared four-step
            // counter would never reach frames 5 and 6.
            switch (step)
            {
                case 1:
                    return string.Concat(RESOURCE_PATH, ALARM_ACTIVE_ICON_NAME_1);
                case 2:
                    return string.Concat(RESOURCE_PATH, ALARM_ACTIVE_ICON_NAME_2);
                case 3:
                    return string.Concat(RESOURCE_PATH, ALARM_ACTIVE_ICON_NAME_3);
                case 4:
                    return string.Concat(RESOURCE_PATH, ALARM_ACTIVE_ICON_NAME_4);
                case 5:
                    return string.Concat(RESOURCE_PATH, ALARM_ACTIVE_ICON_NAME_5);
                case 6:
                    return string.Concat(RESOURCE_PATH, ALARM_ACTIVE_ICON_NAME_6);
                // Steps outside 1 to 6, such as 7 after an increment past the last frame, show
                // frame 1, so an unbounded counter shows the first image and then stays on it.
                default:
                    return string.Concat(RESOURCE_PATH, ALARM_ACTIVE_ICON_NAME_1);
            }
        }
        #endregion
    }
}
