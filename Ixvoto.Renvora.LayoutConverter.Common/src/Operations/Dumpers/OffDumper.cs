/*
 * Writes the "off" variant of a layout image. DumpToFileSystem saves it under the constructor's
 * folder with "_off" inserted before the extension, and WriteRowToDB inserts a database row for
 * the same suffixed name with code 1.
 */
using System;
using System.IO;
using Ixvoto.Renvora.LayoutConverter.Common.Commands;
using Ixvoto.Renvora.LayoutConverter.Common.Interfaces;

namespace Ixvoto.Renvora.LayoutConverter.Common.Operations.Dumpers
{
    public class OffDumper : IDumper
    {
        private string _path;

        public OffDumper(string dynPicturesPath)
        {
            this._path = dynPicturesPath;
        }

        #region IDumper Members

        public void DumpToFileSystem(LayoutImage image)
        {
            // For FileName "logo.png" the file saved in _path is "logo_off.png"; any directory
            // part of FileName is dropped.
            image.Image.Save(Path.Combine(_path, Path.GetFileNameWithoutExtension(image.FileName) + "_off" + Path.GetExtension(image.FileName)));            
        }

        public void WriteRowToDB(int id, String fileName)
        {
            // The stored name is built from the last folder of Params.DYNAMIC_PICTURES_PATH rather
            // than _path, joined with "/", giving for example "pics/logo_off.png".
            fileName = DirectoryHelper.GetLastFolder(Params.DYNAMIC_PICTURES_PATH) + "/" + Path.GetFileNameWithoutExtension(fileName) + "_off" + Path.GetExtension(fileName);
            SQLManager.ExecuteCommand(new InsertImage(id, (Int16)1, fileName));
        }

        #endregion
    }
}
