/*
 * Entry point for the tool. Given exactly one argument, a directory path, it obtains the SQL
 * connection string and inserts the directory's supported images as new image rows. It then passes
 * the resulting name-to-ID map on so that matching static-image layout objects are updated. Any
 * other argument count only shows a usage message box.
 */
using System;
using System.Data.SqlClient;
using Ixvoto.Renvora.LayoutConverter.Common;
using Ixvoto.Renvora.LayoutConverter.Common.Commands;
using Ixvoto.Renvora.LayoutConverter.Common.Commands.PreConverter;
using System.Windows.Forms;

namespace Ixvoto.Renvora.LayoutConverter.PreConverter
{
    public class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length == 1)
            {
                // Called first, before any SQL command is issued.
                SQLManager.GetSQLConnectionString();
                StaticImageSaver isaver = new StaticImageSaver();
                LayoutObjectUpdater objUpdater = new LayoutObjectUpdater();
                objUpdater.UpdateDBRows(isaver.SaveImagesToDB(args[0]));                   
            }
            else
            {
                MessageBox.Show("                      RENVORA LAYOUT PRE_CONVERTER" + Environment.NewLine + Environment.NewLine + "USAGE: Ixvoto.Renvora.LayoutConverter.PreConverter.exe imagesPath" + Environment.NewLine + Environment.NewLine + "imagesPath : the directory where the static images are");
            }
        }
    }
}
