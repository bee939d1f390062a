using System.Collections.Generic;

namespace Ixvoto.Constants
{
    /// <summary>
    /// This class contains constants used to configure the trace system.
    /// Constants should only be added here to control code behavior.
    /// They should not be changed because future updates would not maintain the same configuration files.
    /// </summary>
    public static class TraceScopes
    {
        /// <summary>
        /// The value is a literal tag string, unlike the scope fields below, which are one-element
        /// arrays.
        /// </summary>
        public const string DebugFlowTag = "Flow";

        /// <summary>
        /// Each scope is a readonly array, so the reference is fixed but the elements can still be
        /// replaced by any caller.
        /// </summary>
        public static readonly string[] Alarms = new string[] { "Alarms" };
        public static readonly string[] Dictionary = new string[] { "Dictionary" };
        public static readonly string[] Discovery = new string[] { "Discovery" };

        public static readonly string[] Layout = new string[] { "Layout" };
        public static readonly string[] Persistence = new string[] { "Persistence" };
        public static readonly string[] Routers = new string[] { "Routers" };
        public static readonly string[] Services = new string[] { "Services" };
        public static readonly string[] UserScheduler = new string[] { "Scheduler" };
        public static readonly string[] Web = new string[] { "Web" };
        public static readonly string[] User = new string[] { "User" };
        /// <summary>
        /// This entry is a composite format string with two placeholders, so it has to go through
        /// string.Format before use.
        /// </summary>
        public static readonly string[] UserGroupSpecific = new string[] { "{0}({1})" };

        public static readonly string[] UserActivity = new string[] { "UserActivity" };
    } // TraceScopes
} // Ixvoto.Constants
