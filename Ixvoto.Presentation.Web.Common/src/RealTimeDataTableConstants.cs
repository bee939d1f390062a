using Ixvoto.Constants;

namespace Ixvoto.Presentation.Web.Common
{
    /// <summary>
    /// Session keys, columns and the page address the real-time table pages and their grid
    /// controls share.
    /// </summary>
    public class RealTimeDataTableConstants
    {
        /// <summary>
        /// The real-time values table kept in session by the real-time table pages.
        /// </summary>
        public const string SS_RT_TABLE_RESOURCES = "RealTimeTableResources";

        /// <summary>
        /// The resource filter (DataView row filter) the grid control applies to each instrument's
        /// resources.
        /// </summary>
        public const string SS_RT_TABLE_USER_CHOICE = "RealTimeTableUserChoiceFilter";

        /// <summary>
        /// The resources of the instruments a grid control shows (a DataView).
        /// </summary>
        public const string SS_RT_TABLE_RESOURCES_FILTERED = "RealTimeTableResourcesFiltered";

        /// <summary>
        /// The value as shown, formatted with its unit.
        /// </summary>
        public const string RT_C_DISP_VALUE = DataTableConstants.RealTimeAlarmData.DISP_VALUE;

        public const string NOLINK_IMAGESRC = DataTableConstants.RealTimeAlarmData.DEVICE_NO_LINK_IMAGE_URL;

        public const string REAL_TIME_TABLE_MOBILE_WEBPAGE = WebFormsConstants.ALARMS_MOBILE_REAL_TIME_ALARMS_MOBILE_ASPX;
    }
}
