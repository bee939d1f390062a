/*
 * Saves images into the static pictures folder and inserts a LayoutImages row whose name is
 * prefixed with that folder's last segment.
 */
using System.IO;

using Ixvoto.Renvora.LayoutConverter.Common.Commands;
using Ixvoto.Renvora.LayoutConverter.Common.Interfaces;

namespace Ixvoto.Renvora.LayoutConverter.Common.Operations.Dumpers
{
    public class StaticDumper : IDumper
    {
        private string _staticPath;
        public StaticDumper(string staticPath)
        {
            _staticPath = staticPath;
        }

        public void DumpToFileSystem(LayoutImage image)
        {
            try
            {
                // Image.Save(string) keeps the image's own format, falling back to PNG when it has
                // no encoder, whatever the file extension says.
                image.Image.Save(Path.Combine(_staticPath, image.FileName));
            }
            catch
            {
                LogWriter.WriteLog(this.GetType().Name, "Failed to write image " + image.FileName + " to filesystem");
            }
        }

        public void WriteRowToDB(int id, string fileName)
        {
            // Reads Params at call time rather than the constructor's path, so the two must agree.
            fileName = DirectoryHelper.GetLastFolder(Params.STATIC_PICTURES_PATH) + "/" + fileName;
            SQLManager.ExecuteCommand(new InsertImage(id, 0, fileName));
        }
    }
}
