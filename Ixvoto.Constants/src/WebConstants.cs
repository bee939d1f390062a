/*
 * Root-relative web paths for stylesheets and images, plus the values that locate page texts and
 * parameter-map sections. Every path starts and ends with a slash, so a file name can be appended
 * directly, e.g. IMAGES_PATH_COMMON + "Apply.png" gives "/media/img/Common/Apply.png".
 */
namespace Ixvoto.Constants
{
    #region WebConstants.
    public static class WebConstants
    {
        #region Attributes.
        public const string CSS_PATH = "/media/css/";
        /// <summary>
        /// Each nested IMAGES_PATH value spells out its parent's full path plus one segment, and
        /// none is built from another, so renaming a parent folder means editing every child
        /// constant too.
        /// </summary>
        public const string IMAGES_PATH = "/media/img/";
        public const string IMAGES_PATH_COMMON = "/media/img/Common/";
        public const string IMAGES_PATH_COMMON_AJAX = "/media/img/Common/Ajax/";
        public const string IMAGES_PATH_COMMON_DEBUG = "/media/img/Common/Debug/";
        public const string IMAGES_PATH_COMMON_GRID = "/media/img/Common/Grid/";
        public const string IMAGES_PATH_COMMON_MESSAGES = "/media/img/Common/Messages/";
        public const string IMAGES_PATH_ENTITIES = "/media/img/Entities/";
        public const string IMAGES_PATH_ENTITIES_HEADERS = "/media/img/Entities/Headers/";
        public const string IMAGES_PATH_ENTITIES_ITEMS = "/media/img/Entities/Items/";
        public const string IMAGES_PATH_ENTITIES_LISTS = "/media/img/Entities/Lists/";
        public const string IMAGES_PATH_ENTITIES_UTILITIES = "/media/img/Entities/Utilities/";
        public const string IMAGES_PATH_MENU = "/media/img/Menu/";
        public const string IMAGES_PATH_MENU_DECORATION = "/media/img/Menu/Decoration/";
        public const string IMAGES_PATH_MENU_LEVELS = "/media/img/Menu/Levels/";
        public const string IMAGES_PATH_MENU_TABS = "/media/img/Menu/Tabs/";
        /// <summary>
        /// These strings must match the deployed folder names exactly, and URL paths may be
        /// case-sensitive depending on the server, so "Networks" and "networks" are not
        /// interchangeable.
        /// </summary>
        public const string IMAGES_PATH_NETWORKS = "/media/img/Networks/";
        public const string IMAGES_PATH_NETWORKS_ALARMS = "/media/img/Networks/Alarms/";
        public const string IMAGES_PATH_NETWORKS_INTERFACES = "/media/img/Networks/Interfaces/";
        public const string IMAGES_PATH_NETWORKS_DEVICES = "/media/img/Networks/Devices/";
        public const string IMAGES_PATH_NETWORKS_RESOURCES = "/media/img/Networks/Resources/";
        public const string IMAGES_PATH_OTHERS = "/media/img/Others/";
        public const string IMAGES_PATH_OTHERS_COMMANDS = "/media/img/Others/Commands/";
        public const string IMAGES_PATH_OTHERS_FILTERS = "/media/img/Others/Filters/";
        public const string IMAGES_PATH_OTHERS_START_STOP = "/media/img/Others/StartStop/";
        public const string IMAGES_PATH_STATUSBAR = "/media/img/Statusbar/";
        public const string IMAGES_PATH_TOOLBAR = "/media/img/Toolbar/";

        /// <summary>
        /// The dictionary group of the pages' texts.
        /// </summary>
        public const int DictionaryResource = 1;
        /// <summary>
        /// Sections of a parameter map file (INI) and the DAM type name of a text parameter.
        /// </summary>
        public const string SetupSection = "Setup";
        public const string ParametersSection = "Parameters";
        public const string ParamTypeString = "DAM_TYPE_STRING";
        #endregion
    }
    #endregion
}
