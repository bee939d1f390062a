/*
 * Starts the monitor as a single instance, shows a waiting message, and runs the monitor form only
 * after SQL Server is reachable. Wait4SqlService reads four timing settings and polls the
 * MSSQLSERVER service status. It then retries two separate IsSqlStarted checks until both pass or
 * time runs out. WaitTime supplies every pause and pumps Windows messages, so the waiting form
 * keeps repainting. A false result from the wait ends the program with a warning box.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Configuration;
using System.ServiceProcess;
using System.Threading;

using Ixvoto.Renvora.Persistence;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Presentation.Common;
using Ixvoto.Common;
using Ixvoto.Trace;
using Stopwatch = System.Diagnostics.Stopwatch;


namespace Ixvoto.Renvora.Presentation.Windows.Monitor
{
    static class Program
    {
        /// <summary>
        /// App setting keys read once per Wait4SqlService call; all four values are treated as
        /// whole seconds because they are compared with TotalSeconds or passed to WaitTime.
        /// </summary>
        public const string SQLSERVICE_STATUS_TIMEPUT = "SqlServiceStatusTimeout";
        public const string SLEEP_TIME_SQLSERVICE_STATUS = "SleepTimeSqlServiceStatus";
        public const string SLEEP_TIME_SQLSERVICE_STARTED = "SleepTimeSqlServiceStarted";
        public const string SQLSERVICE_TESTCONNECTION_TIMEOUT = "SqlServiceTestConnectionTimeout";
        
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                using (SingleProgramInstance sp=new SingleProgramInstance("RenvoraMonitor"))
                {
                    // A second launch takes the else branch and calls RaiseOtherProcess instead of
                    // starting its own UI.
                    if (sp.IsSingleInstance)
                    {
                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);
                        frmMessage frm = new frmMessage();
                        frm.Title = "Renvora Monitor";
                        frm.Message = EnglishMessageConstants.CONNECTING_SQL_SERVER.Get();
                        frm.Show();
                        // Pumps pending messages once so the waiting form paints before the
                        // blocking wait begins.
                        Application.DoEvents();

                        //Wait 4 SqlService
                        if (!Wait4SqlService())
                        {
                            frm.Hide();
                            frm.Dispose();
                            MessageBox.Show(EnglishMessageConstants.ERROR_CONNECTION_SQL_SERVER.Get(), "Renvora Monitor",
                                                                                                        MessageBoxButtons.OK,
                                                                                                        MessageBoxIcon.Warning);
                            return;
                        }

                        // The monitor form is built hidden and fully transparent; its
                        // MustExit4Error flag is read right after construction, before the message
                        // loop starts.
                        frmMonitor BottonForm = new frmMonitor();
                        
                        BottonForm.Visible = false;
                        BottonForm.Opacity = 0;

                        // When the flag is set, the method returns without running the message
                        // loop at all.
                        if (BottonForm.MustExit4Error)
                        {
                            Application.Exit();
                            return;
                        }

                        // The waiting form is removed only once the monitor form is ready, so one
                        // form or the other is shown throughout startup.
                        frm.Hide();
                        frm.Dispose();

                        Application.Run(BottonForm);
                    }
                    else
                    {
                        sp.RaiseOtherProcess("Renvora Monitor");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception escaping startup, including one from the single-instance object,
                // is shown in full text rather than ending silently.
                MessageBox.Show(ex.ToString(), "Renvora Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static bool Wait4SqlService()
        {
            try
            {
                Tracer.Trace(TraceLevel.WARN, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - Start");

                bool ret;
                RenvoraDb db = new RenvoraDb();
                ret = false;

                // GetValues returns null for a missing key, and Convert.ToInt32 throws on
                // non-numeric text; either error reaches the outer catch and makes the method
                // return false.
                int countSqlServiceStatusTimeOut = Convert.ToInt32(ConfigurationManager.AppSettings.GetValues(SQLSERVICE_STATUS_TIMEPUT).GetValue(0));
                int sleepTime4SqlServiceStatus = Convert.ToInt32(ConfigurationManager.AppSettings.GetValues(SLEEP_TIME_SQLSERVICE_STATUS).GetValue(0));
                int sleepTime4SqlServiceStarted = Convert.ToInt32(ConfigurationManager.AppSettings.GetValues(SLEEP_TIME_SQLSERVICE_STARTED).GetValue(0));
                int sqlServiceTestConnectionTimeout = Convert.ToInt32(ConfigurationManager.AppSettings.GetValues(SQLSERVICE_TESTCONNECTION_TIMEOUT).GetValue(0));

                using (ServiceController sqlServiceController = new ServiceController("MSSQLSERVER"))
                {
                    if (sqlServiceController != null)
                    {
                        Tracer.Trace(TraceLevel.WARN, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - MSSQLSERVICE control service was open");

                        // Mono has no service controller: its status cannot be read, so it is not
                        // known and the connection test below decides alone.
                        bool statusKnown = true;
                        try { sqlServiceController.Refresh(); ServiceControllerStatus status = sqlServiceController.Status; } catch (Exception) { statusKnown = false; }
                        // This only polls Refresh and Status and never starts the service. With a
                        // 60-second timeout and 5-second sleeps, the check passes after about 12
                        // waits.
                        if (statusKnown && sqlServiceController.Status != ServiceControllerStatus.Running)
                        {
                            Tracer.Trace(TraceLevel.WARN, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - MSSQLSERVICE service is not running - try to start");

                            Stopwatch timeStarted = Stopwatch.StartNew();
                            do
                            {
                                WaitTime(sleepTime4SqlServiceStatus);

                                sqlServiceController.Refresh();

                                // The timeout is tested after a sleep, so the total wait can
                                // exceed the limit by up to one sleep period.
                                if (timeStarted.Elapsed.TotalSeconds > countSqlServiceStatusTimeOut)
                                {
                                    Tracer.Trace(TraceLevel.WARN, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - MSSQLSERVICE service is not running - try to start - TIMEOUT");
                                    break;
                                }
                            }
                            while (sqlServiceController.Status != ServiceControllerStatus.Running) ;

                            // This extra pause also runs after a timeout break, before the status
                            // is tested again.
                            WaitTime(sleepTime4SqlServiceStarted); // the sqlservice could be starting yet!
                        }

                        // The Status read here returns the value cached by the last Refresh; an
                        // unknown status skips straight to the connection test.
                        if (!statusKnown || sqlServiceController.Status == ServiceControllerStatus.Running)
                        {
                            Tracer.Trace(TraceLevel.WARN, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - MSSQLSERVICE service is running");  

                            // Set optimistically and cleared only if the connection loop times
                            // out.
                            ret = true;
                            bool connected = false;
                            Stopwatch timeToConnectSql = Stopwatch.StartNew();

                            while (connected == false)
                            {
                                // Both checks run on every pass, even when the first fails, so
                                // each failure is traced separately; the loop ends only when both
                                // succeed in the same pass.
                                connected = true;

                                if(DBMWrapper.GetInstance().IsSqlStarted()==false)
                                {
                                    connected = false;
                                    Tracer.Trace(TraceLevel.WARN, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - DBMWrapper - IsSqlStarted() - FAILED !");   
                                }

                                if (db.IsSqlStarted() == false)
                                {
                                    connected = false;
                                    Tracer.Trace(TraceLevel.WARN, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - RenvoraDatabase - IsSqlStarted() - FAILED !");
                                }

                                if (!connected)
                                {
                                    WaitTime(sleepTime4SqlServiceStatus); //wait for the service to start at later check

                                    // This limit is measured from the first connection attempt,
                                    // separately from the service-status timeout.
                                    if (timeToConnectSql.Elapsed.TotalSeconds > sqlServiceTestConnectionTimeout)
                                    {
                                        Tracer.Trace(TraceLevel.WARN, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - Try db connection - TIMEOUT");
                                        ret = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                Tracer.Trace(TraceLevel.WARN, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - End - ret: " + ret.ToString());
                return ret;
            }
            catch (Exception)
            {
                // Every exception is turned into false, which Main reports as a failed SQL Server
                // connection.
                return false;
            }
        }

        /// <summary>
        /// This is a busy wait in seconds rather than a plain Sleep, so the UI thread keeps
        /// handling messages. Because the exit test uses strict greater-than, zero or a negative
        /// value still makes at least one DoEvents pass.
        /// </summary>
        public static void WaitTime(int second)
        {
            Stopwatch time = Stopwatch.StartNew();
            while (true)
            {
                // Sleep(0) gives up the rest of the time slice to other ready threads; the loop
                // itself never blocks.
                Thread.Sleep(0);
                Application.DoEvents();
                TimeSpan elapsedTime = time.Elapsed;
                if ((elapsedTime.TotalSeconds > second))
                {
                    break;
                }
            }
        }
    }
}
