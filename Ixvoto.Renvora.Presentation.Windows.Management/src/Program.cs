/*
 * Starts the management tool as a single instance. A second launch hands off to the running
 * process. The first launch shows a connecting notice, waits until the SQL Server service and two
 * database probes respond, and only then builds the main form and runs it behind a login check.
 * Wait4SqlService reads its timeouts and poll intervals, in seconds, from appSettings and polls
 * through WaitTime, which keeps the message loop pumping so the notice stays painted.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Reflection;
using System.ServiceProcess;
using System.Windows.Forms;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Persistence;
using Ixvoto.Renvora.Presentation.Common;
using Ixvoto.Trace;
using TraceLevel = Ixvoto.Trace.TraceLevel;

namespace Ixvoto.Renvora.Presentation.Windows.Management
{
    static class Program
    {
        #region *** CONSTANTS ***
        /// <summary>
        /// These constants are appSettings key names, not values. Each key must hold a whole number
        /// of seconds for Wait4SqlService, and a missing or non-numeric entry makes that method
        /// return false.
        /// </summary>
        public const string SQLSERVICE_STATUS_TIMEPUT = "SqlServiceStatusTimeout";
        public const string SLEEP_TIME_SQLSERVICE_STATUS = "SleepTimeSqlServiceStatus";
        public const string SLEEP_TIME_SQLSERVICE_STARTED = "SleepTimeSqlServiceStarted";
        public const string SQLSERVICE_TESTCONNECTION_TIMEOUT = "SqlServiceTestConnectionTimeout";
        #endregion

        /// <summary>
        /// Entry Point.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                // single instance process control
                using (SingleProgramInstance spi =
                    new SingleProgramInstance("RenvoraManagment"))
                {
                    // Only the process that holds the named instance opens the UI; a later launch
                    // takes the else branch and just raises the running one.
                    if (spi.IsSingleInstance)
                    {
                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);

                        frmMessage frmMsg = new frmMessage();
                        frmMsg.Title = "Renvora Management";
                        frmMsg.Message = Ixvoto.Common.EnglishMessageConstants.CONNECTING_SQL_SERVER.Get();
                        frmMsg.Show();

                        // Pumps pending messages once so the notice form gets painted before
                        // Wait4SqlService starts; WaitTime keeps pumping from there on.
                        Application.DoEvents();

                        // wait MSSQLSERVICE running
                        if (!Wait4SqlService())
                        {                            
                            frmMsg.Hide();
                            frmMsg.Dispose();
                            Tracer.Trace(TraceLevel.Error, MethodBase.GetCurrentMethod().Name, Ixvoto.Common.EnglishMessageConstants.ERROR_CONNECTION_SQL_SERVER.Get());
                            MessageBox.Show(Ixvoto.Common.EnglishMessageConstants.ERROR_CONNECTION_SQL_SERVER.Get(), "Renvora Management", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                        frmManagement frm = new frmManagement();
                        // The form reports a fatal start-up problem through MustExit4Error after
                        // its constructor runs, and Main then returns without any login.
                        if (frm.MustExit4Error)
                        {
                            Application.Exit();
                            return;
                        }

                        frmMsg.Hide();
                        frmMsg.Dispose();

                        // The message loop runs only when LoginForm returns true; otherwise Main
                        // falls through and the process ends.
                        if (frm.LoginForm())
                        { 
                            Application.Run(frm);
                        }
                    }
                    else
                    {
                        spi.RaiseOtherProcess(Process.GetCurrentProcess(), Assembly.GetExecutingAssembly().GetName().Name);
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, MethodBase.GetCurrentMethod().Name, ex);
                MessageBox.Show(ex.ToString(), "Renvora Management", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private static bool Wait4SqlService()
        {
            try
            {
                Tracer.Trace(TraceLevel.Info, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - Start");
                RenvoraDb db = new RenvoraDb();
                bool ret = false;

                // GetValues returns null for a missing key, so GetValue(0) throws and the outer
                // catch turns that into a false result; the same happens when Convert.ToInt32
                // meets non-numeric text.
                int _sqlServiceStatusTimeout = Convert.ToInt32(ConfigurationManager.AppSettings.GetValues(SQLSERVICE_STATUS_TIMEPUT).GetValue(0));
                int _sleepTimeSqlServiceStatus = Convert.ToInt32(ConfigurationManager.AppSettings.GetValues(SLEEP_TIME_SQLSERVICE_STATUS).GetValue(0));
                int _sleepTimeSqlStarted = Convert.ToInt32(ConfigurationManager.AppSettings.GetValues(SLEEP_TIME_SQLSERVICE_STARTED).GetValue(0));
                int _sqlConnectionTimeout = Convert.ToInt32(ConfigurationManager.AppSettings.GetValues(SQLSERVICE_TESTCONNECTION_TIMEOUT).GetValue(0));

                using (ServiceController svSql = new ServiceController("MSSQLSERVER"))
                {
                    if (null != svSql)
                    {
                        Tracer.Trace(TraceLevel.Info, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - MSSQLSERVICE control service was open");
                        // Mono has no service controller: its status cannot be read, so it is not
                        // known and the connection test below decides alone.
                        bool statusKnown = true;
                        // Reading Status inside this try means a platform that cannot query
                        // services leaves statusKnown false instead of throwing at the comparison
                        // below.
                        try { svSql.Refresh(); ServiceControllerStatus status = svSql.Status; } catch (Exception) { statusKnown = false; }
                        if (statusKnown && svSql.Status != ServiceControllerStatus.Running)
                        {
                            Tracer.Trace(TraceLevel.Info, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - MSSQLSERVICE service is not running - try to start");
                            Stopwatch stopWatch = Stopwatch.StartNew();
                            // Polls every _sleepTimeSqlServiceStatus seconds until the service
                            // reports Running. With a 30-second timeout and 2-second polls it
                            // gives up after about 15 polls, since each wait lasts a bit over 2
                            // seconds.
                            do
                            {
                                WaitTime(_sleepTimeSqlServiceStatus);
                                svSql.Refresh();
                                if (stopWatch.Elapsed.TotalSeconds > _sqlServiceStatusTimeout)
                                {
                                    Tracer.Trace(TraceLevel.Info, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - MSSQLSERVICE service is not running - try to start - TIMEOUT");
                                    break;
                                }
                            }
                            while (svSql.Status != ServiceControllerStatus.Running);
                            // This settle delay runs whether the loop ended on Running or on
                            // timeout.
                            WaitTime(_sleepTimeSqlStarted);
                        }

                        // After a timeout with a known, non-running status, nothing sets ret, so
                        // the method returns false.
                        if (!statusKnown || svSql.Status == ServiceControllerStatus.Running)
                        {
                            Tracer.Trace(TraceLevel.Info, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - MSSQLSERVICE service is running");
                            // ret is set true up front and reset to false only when the connection
                            // timeout below is exceeded.
                            ret = true;
                            bool isSqlServiceReady = false;
                            Stopwatch stopWatch = Stopwatch.StartNew();
                            while (!isSqlServiceReady)
                            {
                                // Each pass checks both probes, and the server counts as ready
                                // only when both succeed in the same pass; a single failing probe
                                // is enough to wait and retry.
                                isSqlServiceReady = true;
                                if (!DBMWrapper.GetInstance().IsSqlStarted())
                                {
                                    isSqlServiceReady = false;
                                    Tracer.Trace(TraceLevel.Info, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - DBMWrapper - IsSqlStarted() - FAILED !");
                                }

                                if (!db.IsSqlStarted())
                                {
                                    isSqlServiceReady = false;
                                    Tracer.Trace(TraceLevel.Info, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - RenvoraDatabase - IsSqlStarted() - FAILED !");

                                }

                                if (!isSqlServiceReady)
                                {
                                    WaitTime(_sleepTimeSqlServiceStatus);

                                    // The timeout is measured from the start of this second loop,
                                    // separately from the status wait. With a 60-second limit and
                                    // 2-second polls, about 30 failed passes end it.
                                    if (stopWatch.Elapsed.TotalSeconds > _sqlConnectionTimeout)
                                    {
                                        Tracer.Trace(TraceLevel.Info, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - Try db connection - TIMEOUT");
                                        ret = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                Tracer.Trace(TraceLevel.Info, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - End - ret: " + ret.ToString());
                return ret;
            }
            catch (Exception)
            {
                // Any exception, including a bad setting or a probe that throws, ends the wait as
                // not ready without a trace entry.
                return false;
            }
        }

        /// <summary>
        /// Wait (not block)
        /// </summary>
        /// <param name="second"></param>
        public static void WaitTime(int second)
        {
            // Spins rather than sleeping. Sleep(0) gives up the rest of the time slice and
            // DoEvents handles pending window messages, so open forms stay responsive while the
            // caller waits.
            Stopwatch stopWatch = Stopwatch.StartNew();

            while (true)
            {
                System.Threading.Thread.Sleep(0);
                Application.DoEvents();
                TimeSpan ts = stopWatch.Elapsed;
                // The test is strictly greater, so the wait lasts a little over the given number
                // of seconds; zero or a negative value returns after a single pass.
                if (ts.TotalSeconds > second)
                {
                    break;
                }
            }
        }

    }
}
