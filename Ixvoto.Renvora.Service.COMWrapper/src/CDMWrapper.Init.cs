using System;
using System.Reflection;
using CDMLib;
using EAMLib;
using Ixvoto.Trace;
using TraceLevel = Ixvoto.Trace.TraceLevel;

namespace Ixvoto.Renvora.Service.COMWrapper
{
    /// <summary>
    /// Creation and release of the collected-data manager and of the event and alarm manager.
    /// </summary>
    public partial class CDMWrapper
    {
        /// <summary>
        /// Database the collected data manager writes the acquired values to.
        /// </summary>
        private const string ACQUIRED_DB_SERVER = "localhost";
        private const string ACQUIRED_DB_NAME = "_AcquiredDB_x";

        /// <summary>
        /// Creates the two managers and attaches the handlers, once; each acquisition start calls
        /// it again and keeps the managers already made.
        /// </summary>
        private void Init()
        {
            if (_cdm != null)
            {
                return;
            }

            Tracer.Entering(typeof(CDMWrapper), MethodBase.GetCurrentMethod().Name);

            _cdm = new CollectedDataManagerClass();
            object initializEAM;
            _cdm.BasicInitialization(ACQUIRED_DB_SERVER, ACQUIRED_DB_NAME, out initializEAM, null);
            _cdm.add_NotifyLRsLevelANewValue(this.cdm_NotifyLRsLevelANewValue);

            // The server may hand over the alarm manager it started; otherwise one is created.
            _eam = initializEAM as EventAlarmManager ?? new EventAlarmManager();
            _eam.add_NotifyCmdCompletion(this.eam_NotifyCmdCompletion);
            _eam.add_NotifyNewAlarmInDB(this.eam_NotifyNewAlarmInDB);
            _eam.add_NotifyNewAlarmPopUp(this.eam_NotifyNewAlarmPopUp);
            _eam.add_NotifyNewAlarmPrint(this.eam_NotifyNewAlarmPrint);

            Tracer.Exiting(typeof(CDMWrapper), MethodBase.GetCurrentMethod().Name);
        }

        public void Dispose()
        {
            try
            {
                if (_isAcquisitionRunning)
                {
                    this.StopAcquisition();
                }
                if (_eam != null)
                {
                    _eam.remove_NotifyCmdCompletion(this.eam_NotifyCmdCompletion);
                    _eam.remove_NotifyNewAlarmInDB(this.eam_NotifyNewAlarmInDB);
                    _eam.remove_NotifyNewAlarmPopUp(this.eam_NotifyNewAlarmPopUp);
                    _eam.remove_NotifyNewAlarmPrint(this.eam_NotifyNewAlarmPrint);
                }
                if (_cdm != null)
                {
                    _cdm.remove_NotifyLRsLevelANewValue(this.cdm_NotifyLRsLevelANewValue);
                }
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.ERROR, this, MethodBase.GetCurrentMethod().Name, e);
            }

            _eam = null;
            _cdm = null;
            _cdmWapper = null;
        }
    }
}
