/*
 * Returns the last segment of a path without touching the disk, e.g. "C:\out\buttons" gives
 * "buttons".
 */
using System.IO;

namespace Ixvoto.Renvora.LayoutConverter.Common
{
    public class DirectoryHelper
    {
        public static string GetLastFolder(string path)
        {
            var dir = new DirectoryInfo(path);

            return dir.Name;
        }
    }
}
