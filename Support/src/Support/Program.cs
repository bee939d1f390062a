/*
 * Runs one command-line driver compilation and otherwise refuses to start. It reads the whole
 * input file as text, passes it with the output name to DllExport.StartCompilation, and writes the
 * returned log to compilationResult.txt in the current directory. Exceptions, caught or unhandled,
 * end in a message box.
 */
using System;
using System.IO;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.DriverGenerator.GUI;
using System.Windows.Forms;
using Ixvoto.DataAcquisition.DriverGenerator;

[assembly: CLSCompliant(true)]
namespace Support
{
    internal static class Launcher
    {

        [STAThread]
        private static void Main(string[] args)
        {
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);
            string applicationFolder = FileSystemHelper.ApplicationFolder;

            // For example, "--compileOldDbi out.drv --specifyOutput spec.txt" passes out.drv as
            // the output name and compiles the contents of spec.txt.
            if (args != null && args.Length == 4 && args[0] == "--compileOldDbi" && args[2] == "--specifyOutput")
	            try
	            {
                    string outputFilename = args[1];
                    string compileLog = DllExport.StartCompilation(outputFilename, File.ReadAllText(args[3]));
                    File.WriteAllText(Path.Combine(Directory.GetCurrentDirectory(),"compilationResult.txt"), compileLog);
	            }
	            catch (Exception ex)
	            {
	                OnUnhandledException(null, new UnhandledExceptionEventArgs(ex, true));
	            }
	            else
	            {
                    DialogResult r = MessageBox.Show("Driver Generator: \nYou are not allowed to launch this program.\nPlease launch the main program \"DATools.exe\"");
	            }


        }

        /// <summary>
        /// Shows the exception text, or fixed text when the object is not an Exception or has no
        /// message.
        /// </summary>
        private static void OnUnhandledException(object sender,UnhandledExceptionEventArgs e)
        {
            Exception ex = e.ExceptionObject as Exception;
            if (ex != null && ex.Message != null)
            {
                DialogResult r = MessageBox.Show(ex.Message);
            }
            else
            {
                DialogResult r = MessageBox.Show("Driver Generator: Unexpected Mono Compilation Error");
            }
        }
    }
}
