/*
 * Writes the "on" variant of a layout image. DumpToFileSystem saves it under the constructor's
 * folder with "_on" inserted before the extension, and WriteRowToDB inserts a database row for
 * that name with code 2.
 */
using System;
using System.IO;
using Ixvoto.Renvora.LayoutConverter.Common.Commands;
using Ixvoto.Renvora.LayoutConverter.Common.Interfaces;

namespace Ixvoto.Renvora.LayoutConverter.Common.Operations.Dumpers
{
    public class OnDumper : IDumper
    {
        private string _path;

        public OnDumper(string dynPicturePath)
        {
            this._path = dynPicturePath;
        }

        #region IDumper Members

        public void DumpToFileSystem(LayoutImage image)
        {
            // For FileName "logo.png" the file saved in _path is "logo_on.png"; any directory part
            // of FileName is dropped.
            image.Image.Save(Path.Combine(_path, Path.GetFileNameWithoutExtension(image.FileName) + "_on" + Path.GetExtension(image.FileName)));       
        }

        public void WriteRowToDB(int id, String fileName)
        {
            // The stored name is built from the last folder of Params.DYNAMIC_PICTURES_PATH,
            // joined with "/", giving for example "pics/logo_on.png".
            fileName = DirectoryHelper.GetLastFolder(Params.DYNAMIC_PICTURES_PATH) + "/" + Path.GetFileNameWithoutExtension(fileName) + "_on" + Path.GetExtension(fileName);
            SQLManager.ExecuteCommand(new InsertImage(id, (Int16)2, fileName));
        }

        #endregion
    }
}
