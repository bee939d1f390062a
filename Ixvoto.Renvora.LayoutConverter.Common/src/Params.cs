/*
 * Shared, mutable output folders read by LayoutImage and the dumpers; assign them before loading
 * any images.
 */
namespace Ixvoto.Renvora.LayoutConverter.Common
{
    public static class Params
    {
        public static string BUTTONS_PATH = "";
        public static string STATIC_PICTURES_PATH = "";
        public static string DYNAMIC_PICTURES_PATH = "";
    }
}
