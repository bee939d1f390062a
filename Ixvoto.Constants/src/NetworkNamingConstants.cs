/*
 * Names the device and resource tags of the network naming file, with default values given as
 * strings, such as the address "00:00" and the delay "0".
 */
namespace Ixvoto.Constants
{
    /// <summary>
    /// Define the constants related to network naming file.
    /// </summary>
    public static class NetworkNamingConstants
    {
        public const string DEVICE_TAG = "Device";
        public const string DEVICE_ADDRESS_TAG = "address";
        public const string DEVICE_LONGNAME_TAG = "longname";
        public const string DEVICE_SHORTNAME_TAG = "shortname";
        public const string DEVICE_NAME_SEPARATOR = "|";
        public const string DEVICE_DEFAULT_ADDRESS = "00:00";


        public const string RESOURCES_TAG = "resources";
        public const string RESOURCE_TAG = "resource";
        /// <summary>
        /// These use the same strings as the device long and short name tags.
        /// </summary>
        public const string RESOURCE_LONGNAME = "longname";
        public const string RESOURCE_SHORTNAME = "shortname";
        public const string RESOURCE_ALARM_DELAY = "alarmdelay";
        public const string RESOURCE_DEFAULT_DELAY = "0";
    }
}
