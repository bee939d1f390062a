/*
 * Console entry point that needs exactly three directory arguments. It stores them in Params, then
 * runs the image conversion, the function code update and the parameter table update in that
 * order, and flushes the log. Any other argument count shows a usage message box instead. An
 * exception from any step stops the remaining operations and is logged.
 */
using System;
using System.Collections.Generic;
using Ixvoto.Renvora.LayoutConverter.Common;
using Ixvoto.Renvora.LayoutConverter.Console.Operations;
using System.Windows.Forms;
using Ixvoto.Renvora.LayoutConverter.Console.FunctionUpdate;

namespace Ixvoto.Renvora.LayoutConverter.Console
{
    public class Program
    {
		private const string HIBERNATE_CONNECTION_STRING = "hibernate.connection.connection_string";

        public static void Main (string[] args)
        {
            try
            {
                if (args.Length == 3)
                {
                    // The paths must be in Params before the operations are built, because the
                    // ConvertImages constructor copies them into its fields.
                    Params.BUTTONS_PATH = args[0];
                    Params.STATIC_PICTURES_PATH = args[1];
                    Params.DYNAMIC_PICTURES_PATH = args[2];
                    // This is called before any operation runs, and its return value is not kept.
                    SQLManager.GetSQLConnectionString();

                    IList<IOperation> operations = new List<IOperation>();
                    operations.Add(new ConvertImages());
                    operations.Add(new UpdateFunctionCodes());
                    operations.Add(new UpdateParameterTable());
                    
                    foreach (IOperation op in operations) 
                    {
                        op.Execute(); 
                    }
                    
                    LogWriter.Flush();
                }
                else
                {
                    MessageBox.Show("                      RENVORA DB UPDATER"
                                + Environment.NewLine + Environment.NewLine
                                + "USAGE: RenvoraDBUpdater.exe buttonsDir staticDir dynamicDir"
                                + Environment.NewLine + Environment.NewLine
                                + "buttonsDir : the directory where the buttons images will be dumped"
                                + Environment.NewLine
                                + "staticDir : the directory where the static images will be dumped"
                                + Environment.NewLine
                                + "dynamicDir : the directory where the dynamic images will be dumped",
                                    "Wrong parameters",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);
                }
            }
            catch (Exception e)
            {
                LogWriter.WriteLog(e.Source.GetType().Name, e.Message);
                // The log is also flushed here, because an exception skips the flush that follows
                // the operations.
                LogWriter.Flush();
            }

        }
    }
}
