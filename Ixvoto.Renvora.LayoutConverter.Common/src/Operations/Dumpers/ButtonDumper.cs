/*
 * Saves status-0 images into the button folder and inserts a row pointing at them, with no image
 * bytes stored in the database.
 */
using System.IO;

using Ixvoto.Renvora.LayoutConverter.Common.Interfaces;
using Ixvoto.Renvora.LayoutConverter.Common.Commands;

namespace Ixvoto.Renvora.LayoutConverter.Common.Operations.Dumpers
{
    public class ButtonDumper : IDumper
    {
        private string _buttonPath;
        public ButtonDumper(string buttonPath, string staticImagesPath)
        {
            _buttonPath = buttonPath;
        }

        public void DumpToFileSystem(LayoutImage image)
        {
            try
            {
                // A save error is logged and swallowed, so WriteRowToDB can still run for an image
                // that never reached disk.
                image.Image.Save(Path.Combine(_buttonPath, image.FileName));
            }
            catch
            {
                LogWriter.WriteLog(this.GetType().Name, "Failed to write image " + image.FileName + " to filesystem");
            }
        }

        public void WriteRowToDB(int id, string fileName)
        {
            // E.g. BUTTONS_PATH "C:\out\buttons" and "ok.png" give "buttons/ok.png".
            fileName = DirectoryHelper.GetLastFolder(Params.BUTTONS_PATH) + "/" + fileName;
            SQLManager.ExecuteCommand(new InsertImage(id, 0, fileName));            
        }
    }
}
