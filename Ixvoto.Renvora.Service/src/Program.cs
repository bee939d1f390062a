/*
 * Hosts the Windows service. Main creates one RenvoraService, keeps it in a static field that
 * MainServiceBase exposes, and hands it to ServiceBase.Run. Wait4SqlService blocks until the SQL
 * Server service is running and both database layers accept a connection, or until configured
 * timeouts run out, and reports which happened. WaitTime is its polling delay.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.ServiceProcess;
using Ixvoto.Renvora.Business;
using Ixvoto.Trace;
using TraceLevel = Ixvoto.Trace.TraceLevel;

namespace Ixvoto.Renvora.Service
{
    static class Program
    {
        /// <summary>
        /// These are keys of appSettings entries read by Wait4SqlService. Both timeouts and both
        /// sleep times are compared against elapsed seconds, so they are whole seconds.
        /// </summary>
        public const string SQLSERVICE_STATUS_TIMEPUT = "SqlServiceStatusTimeout";
        public const string SLEEP_TIME_SQLSERVICE_STATUS = "SleepTimeSqlServiceStatus";
        public const string SLEEP_TIME_SQLSERVICE_STARTED = "SleepTimeSqlServiceStarted";
        public const string SQLSERVICE_TESTCONNECTION_TIMEOUT = "SqlServiceTestConnectionTimeout";
        /// <summary>
        /// Only Main assigns this field, so it stays null until Main has run.
        /// </summary>
        static System.ServiceProcess.ServiceBase _serviceBase = null;
        public static ServiceBase MainServiceBase
        {
            get { return _serviceBase; }
        }
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ServiceBase[] servicesToRun = new ServiceBase[] { new RenvoraService() };
            // The field is stored before Run because Run blocks until the service stops, and
            // MainServiceBase must return the service while it runs.
            _serviceBase = servicesToRun[0];

            ServiceBase.Run(servicesToRun);
        }


        /// <summary>
        /// Returns true only when the connection test passes. It returns false when SQL Server
        /// stays not running past the status timeout, when the connection test times out, or when
        /// anything throws; the catch then also skips the End trace.
        /// </summary>
        public static bool Wait4SqlService()
        {
            try
            {
                Tracer.Trace(TraceLevel.INFO, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - Start");
                RenvoraDb renvoraDb = new RenvoraDb();
                bool ret = false;
                // GetValues returns null for a missing key, so GetValue(0) throws. A non-numeric
                // value makes ToInt32 throw. Either way the outer catch returns false.
                int timeout = System.Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.GetValues(SQLSERVICE_STATUS_TIMEPUT).GetValue(0));
                int sleepSt = System.Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.GetValues(SLEEP_TIME_SQLSERVICE_STATUS).GetValue(0));
                int sleepS = System.Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.GetValues(SLEEP_TIME_SQLSERVICE_STARTED).GetValue(0));
                int timeoutTC = System.Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.GetValues(SQLSERVICE_TESTCONNECTION_TIMEOUT).GetValue(0));
                // MSSQLSERVER is the service name of the default SQL Server instance. The using
                // block disposes the controller when the wait ends.
                using (var sc = new System.ServiceProcess.ServiceController("MSSQLSERVER"))
                {
                    if (sc != null)
                    {
                        Tracer.Trace(TraceLevel.INFO, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - MSSQLSERVICE control service was open");
                        // Mono has no service controller: its status cannot be read, so it is not
                        // known and the connection test below decides alone.
                        bool statusKnown = true;
                        try { sc.Refresh(); System.ServiceProcess.ServiceControllerStatus status = sc.Status; } catch (Exception) { statusKnown = false; }
                        // Polling runs only while the status is known and not yet Running.
                        // Example: with timeout 60 and sleepSt 5, the status is checked about
                        // every 5 s, and the loop gives up after about 61 s if Running never
                        // appears.
                        if (statusKnown && sc.Status != System.ServiceProcess.ServiceControllerStatus.Running)
                        {
                            Tracer.Trace(TraceLevel.INFO, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - MSSQLSERVICE service is not running - try to start");
                            Stopwatch sw = Stopwatch.StartNew();
                            do
                            {
                                WaitTime(sleepSt);
                                sc.Refresh();
                                // The timeout is checked after the refresh. A service that reaches
                                // Running on the last poll still counts, because the test further
                                // down reads the refreshed status.
                                if (sw.Elapsed.TotalSeconds > timeout)
                                {
                                    Tracer.Trace(TraceLevel.INFO, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - MSSQLSERVICE service is not running - try to start - TIMEOUT");
                                    break;
                                }
                            } while (sc.Status != System.ServiceProcess.ServiceControllerStatus.Running);
                            // This pause runs whether the loop ended on Running or on timeout, so
                            // a server that has just started gets sleepS more seconds before the
                            // connection test.
                            WaitTime(sleepS);
                        }

                        // If the status could not be read, the connection test alone decides. If
                        // the status was known and still not Running, ret stays false and no
                        // connection is tried.
                        if (!statusKnown || sc.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                        {
                            Tracer.Trace(TraceLevel.INFO, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - MSSQLSERVICE service is running");
                            ret = true;
                            bool ok2connect = false;
                            Stopwatch sw = Stopwatch.StartNew();
                            do
                            {
                                ok2connect = true;
                                // Both checks run on every pass, with no early exit, so a failed
                                // pass traces each layer that is not ready.
                                if (Persistence.DBMWrapper.GetInstance().IsSqlStarted() == false)
                                {
                                    ok2connect = false;
                                    Tracer.Trace(TraceLevel.INFO, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - DBMWrapper - IsSqlStarted() - FAILED !");
                                }
                                if (renvoraDb.IsSqlStarted() == false)
                                {
                                    ok2connect = false;
                                    Tracer.Trace(TraceLevel.INFO, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - RenvoraDatabase - IsSqlStarted() - FAILED !");
                                }
                                if (!ok2connect)
                                {
                                    WaitTime(sleepSt);
                                    // The timeout is checked only after a failed pass and its
                                    // wait. Example: timeoutTC 30 with sleepSt 5 allows about six
                                    // failed passes before returning false.
                                    if (sw.Elapsed.TotalSeconds > timeoutTC)
                                    {
                                        Tracer.Trace(TraceLevel.INFO, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - Try db connection - TIMEOUT");
                                        ret = false;
                                        break;
                                    }
                                }
                            } while (ok2connect == false);
                        }
                    }
                }

                Tracer.Trace(TraceLevel.INFO, MethodBase.GetCurrentMethod().Name, "Wait4SqlService - End - ret: " + ret);
                return ret;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sleeps in 100 ms slices until more than second seconds have passed. It can return up to
        /// about one slice late, and it sleeps at least one slice even for zero or negative values.
        /// </summary>
        static void WaitTime(int second)
        {
            Stopwatch sw = Stopwatch.StartNew();
            do
            {
                System.Threading.Thread.Sleep(100);
                if (sw.Elapsed.TotalSeconds > second)
                {
                    break;
                }
            } while (true);
        }
    }
}
