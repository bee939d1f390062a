/*
 * Desktop resource folder and event-log names; "\\Resources\\" is the text \Resources\, so
 * appending "Save.png" gives \Resources\Save.png.
 */
namespace Ixvoto.Constants
{
    #region WindowsConstants.
    public static class WindowsConstants
    {
        #region Attributes
        public const string IMAGES_PATH = "\\Resources\\";
        public const string RENVORA_EVENTLOG_APPLICATION = "Renvora";
        public const string RENVORA_EVENTLOG_SOURCE_NAME = "Application Server";
        public const string RENVORA_LIFETEST_EVENTLOG_SOURCE_NAME = "Life Test";
        #endregion
    }
    #endregion
}
