namespace Ixvoto.Presentation.Web.Common
{
    /// <summary>
    /// Contains shared cookie-storage constants.
    /// </summary>
    public class CookieConstants
    {
        #region Constants

        /// <summary>
        /// Defines true value for cookie storge.
        /// </summary>
        public const string TRUE = "True";

        #endregion

        /// <summary>
        /// Defines Alarm History Settings cookie constants.
        /// </summary>
        public class AlarmHistroySettings
        {
            /// <summary>
            /// The quick selection interval key.
            /// </summary>
            public const string QUICK_SELECTION = "quickSelection";

            /// <summary>
            /// The first interval key.
            /// </summary>
            public const string FIRST_INTERVAL = "lstInterval";

            /// <summary>
            /// The custom interval key.
            /// </summary>
            public const string CUSTOM_INTERVAL = "customInterval";

            /// <summary>
            /// The cookie name.
            /// </summary>
            public static string Name
            {
                // Name is a property rather than a const, so callers read the value at run time
                // instead of having it copied into their own build. Changing it still orphans the
                // interval choices already saved in browsers.
                get { return "AHSettings"; }
            }
        }

        /// <summary>
        /// Defines Alarm Status cookie constants.
        /// </summary>
        public class AlarmStatus
        {
            /// <summary>
            /// The show resources check key.
            /// </summary>
            public const string SHOW_RESOURCES = "FltShowRes";

            /// <summary>
            /// The show ending alarms check key.
            /// </summary>
            public const string SHOW_ENDING_ALARMS = "FltEndAlarm";

            /// <summary>
            /// The show active alarms check key.
            /// </summary>
            public const string SHOW_ACTIVE_ALARMS = "FltActAlarm";

            /// <summary>
            /// The show confirmed alarms check key.
            /// </summary>
            public const string SHOW_CONFIRMED_ALARMS = "FltAckAlarm";

            /// <summary>
            /// The minutes of timespan key.
            /// </summary>
            public const string TIMESPAN_MINUTES = "iFltTimeSpan";

            /// <summary>
            /// The cookie name.
            /// </summary>
            public static string Name
            {
                // Shares the FltShowRes key with RealTimeDataSettings, which is harmless only
                // while the two cookie names stay different. Renaming the cookie drops every
                // filter that browsers have already stored.
                get { return "AlarmStatus"; }
            }
        }

        /// <summary>
        /// Defines Web Access cookie constants.
        /// </summary>
        public class WebAccess
        {
            /// <summary>
            /// The user name key.
            /// </summary>
            public const string USER_NAME = "UserName";

            /// <summary>
            /// The language id key.
            /// </summary>
            public const string LANGUAGE_ID = "LangId";

            /// <summary>
            /// The culture key.
            /// </summary>
            public const string CULTURE = "Culture";

            /// <summary>
            /// The cookie name.
            /// </summary>
            public static string Name
            {
                // The user name, language id and culture keys all travel in this one cookie. A
                // rename loses every saved value, and pages fall back to whatever they do when the
                // cookie is missing.
                get { return "WebAccess"; }
            }
        }

        /// <summary>
        /// Defines Real Time Data cookie constants.
        /// </summary>
        public class RealTimeDataSettings
        {
            /// <summary>
            /// The filter selection key.
            /// </summary>
            public const string FILTER_SELECTION = "FltSelection";

            /// <summary>
            /// The show resources check key.
            /// </summary>
            public const string FILTER_SHOW_RESOURCES = "FltShowRes";

            /// <summary>
            /// The filter analog inputs check key.
            /// </summary>
            public const string FILTER_ANALOG_INPUTS = "FltAnalog";

            /// <summary>
            /// The filter digital inputs check key.
            /// </summary>
            public const string FILTER_DIGITAL_INPUTS = "FltDigital";

            /// <summary>
            /// The filter states check key.
            /// </summary>
            public const string FILTER_STATES = "FltStates";

            /// <summary>
            /// The number of grids key.
            /// </summary>
            public const string NUMBER_OF_GRIDS = "lstNumGrid";

            /// <summary>
            /// The cookie name.
            /// </summary>
            public static string Name
            {
                // This cookie's name does not follow the class name, so search for the stored name
                // when tracing it. Changing it leaves the values users already saved under the old
                // name unread. Its FltShowRes key repeats the one in AlarmStatus; the two do not
                // clash because each sits in its own cookie.
                get { return "HDTSettings"; }
            }

            /// <summary>
            /// The keys by their names in the cookie.
            /// </summary>
            public class Keys
            {
                public const string FltSelection = FILTER_SELECTION;
            }
        }
    }
}
