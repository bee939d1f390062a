/*
 * Three dialog modes; FileLoad, listed first, is the default value.
 */
using System.Windows.Forms;

namespace Ixvoto.DataAcquisition.DriverGenerator.CustomControls
{
    public enum FileDialogMode
    {
        FileLoad, FileSave, FolderBrowser
    }
}
