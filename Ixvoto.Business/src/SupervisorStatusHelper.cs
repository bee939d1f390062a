using System;

using Ixvoto.BusinessObjects;
using Ixvoto.Enums;
using Ixvoto.Common;
using Ixvoto.Business.Interfaces;


namespace Ixvoto.Business
{
    /// <summary>
    /// Web pages rely on a status object which has to be constantly updated
    /// by other manager objects.  The status object is updated when this class
    /// is invoked but also when a 'rate limit window' as passed.
    /// <para>
    /// Must be shared among Supervisor and Scheduler.
    /// </para>
    /// </summary>
    [  Legacy( @"Web pages rely on a status object which has to be constantly updated" ) ]
    public static class SupervisorStatusHelper
    {
        #region Parameters and Preferences
        
        //Default to wait at least one second
        public static TimeSpan UpdateWindow = TimeSpan.FromSeconds(1);

        #endregion

        #region Private Fields
        private static DateTime _lastUpdate = DateTime.MinValue;
        private static bool _updateScheduled;

        #endregion
        /// <summary>
        /// The Supervisor Manager calls here whenever its status may have
        /// changed, but very frequently.
        /// </summary>
        public static void Update()
        {

            // With the default one-second window, a call 0.4 s after the last update falls here
            // into the else branch and schedules a retry about one second later.
            if (DateTime.Now >= _lastUpdate + UpdateWindow)
            {
                // While either manager type is Null, nothing is pushed and _lastUpdate is left
                // unchanged, so the next call tries again at once.
                if (SupervisorManager.Type != ManagerType.Null && 
                    SchedulerManager.Type != ManagerType.Null)
                {
                    // The stamp and flag are reset before the status is gathered, so a failing
                    // manager call leaves no pending retry behind.
                    _lastUpdate = DateTime.Now;
                    _updateScheduled = false;

                    // Status is gathered from both singletons, so both Instance getters must be
                    // able to build their proxies here.
                    SupervisorStatus.Update(SupervisorManager.Instance.GetServiceStatus(), SupervisorManager.Instance.GetDataAcquisitionStatus(),
                        SupervisorManager.Instance.GetAlarmsStatus(),
                        SchedulerManager.Instance.GetSchedulerStatus());
                 }
            }
            else if (!_updateScheduled)
            {
                // The flag limits callers inside one window to a single pending retry instead of
                // one timer per call.
                _updateScheduled = true;
                // The timer re-enters Update, which rechecks the window, so a delayed wake-up
                // still goes through the same guard.
                Awaker alarm = new Awaker( new Activity( new Procedure( SendUpdate ) ) );
                alarm.Enable( UpdateWindow );
            }
        }

        private static void SendUpdate()
        {
            // Goes through Update rather than pushing directly, so the time and manager-type
            // checks still apply.
            Update();
        }

    }
}
