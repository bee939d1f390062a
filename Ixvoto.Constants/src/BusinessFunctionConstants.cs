using System;

namespace Ixvoto.Constants
{
    /// <summary>
    /// This class is used to define the constants 
    /// related to the business functions in Renvora.
    /// We use constants instead of enum because
    /// there is the Convert class in .NET framework
    /// to convert and int into a constant.
    /// </summary>
    public static class BusinessFunctionConstants
    {
        /// <summary>
        /// Means no business function is chosen; it is negative so it can never match a real code,
        /// which count up from 0.
        /// </summary>
        public const int NO_BUSINESS_FUNCTION = -1;
        /// <summary>
        /// Codes run from 0 to 9 with no gaps; other code may store or compare these numbers
        /// directly, so keep existing values when adding new ones.
        /// </summary>
        public const int ALARM_CONFIGURATION = 0;
        public const int COMMANDS = 1;
        public const int IP_ADDRESS_MANAGEMENT = 2;
        public const int NETWORK_DISCOVERY = 3;
        public const int PARAMETERS = 4;
        public const int START_STOP_ACQUISITIONS = 5;
        public const int UPGRADE_APPLICATION = 6;
        public const int UPGRADE_DRIVERS = 7;
        public const int UPGRADE_LANGUAGES = 8;
        public const int USER_MANAGEMENT = 9;
        /// <summary>
        /// Labels (module DictionaryType.BusinessFunction) that name the business areas in the
        /// pages' titles: DictionaryConstants' SETTINGS_1, NETWORKS_1 and MAINTENANCE_1.
        /// </summary>
        public const int SITES_DEF = 1039;
        public const int NETWORKS_DEF = 1052;
        public const int NETWORKS_MANUTENTION = 1057;
    }
}
