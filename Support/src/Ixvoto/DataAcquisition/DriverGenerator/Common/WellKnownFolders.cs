/*
 * Holds the RVD folder path, made by appending Strings.RVD_FOLDER to the application folder.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator.Common
{
    public static class WellKnownFolders
    {
        public static string RVD_FOLDER = Ixvoto.Common.FileSystemHelper.ApplicationFolder + Strings.RVD_FOLDER;
    }
}
