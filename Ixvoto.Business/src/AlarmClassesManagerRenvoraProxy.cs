/*
 * Exposes alarm class, responsivity period, action, digital output and available alarm operations
 * through IAlarmClassesManager. It does so by handing each call, with its arguments and return
 * value unchanged, to a second IAlarmClassesManager obtained once in the constructor. That inner
 * manager comes from ManagerHelper.ManagerProxyFactory, which is asked for the interface under the
 * assembly name "Ixvoto.Renvora.Business.dll". No member adds checks, caching or translation, so
 * behaviour on null arguments, unknown IDs or failures is whatever the inner manager does.
 */
using System.Collections.Generic;

using Ixvoto.BusinessObjects;
using Ixvoto.Business.Interfaces;


namespace Ixvoto.Business
{
    /// <summary>
    /// This is the Proxy to the Renvora Monitoring system
    /// </summary>
    public class AlarmClassesManagerRenvoraProxy : IAlarmClassesManager
    {
        #region Private Members
        /// <summary>
        /// Inner manager that receives every forwarded call; only the constructor sets it, so one
        /// proxy keeps one inner instance for its whole life.
        /// </summary>
        private IAlarmClassesManager _alarmClassesManager = null;
        #endregion

        #region Constructor
        public AlarmClassesManagerRenvoraProxy()
        {
            // Resolved eagerly, so each new proxy asks the factory once; if the factory returns
            // null, construction still succeeds and the first forwarded call throws
            // NullReferenceException.
            _alarmClassesManager = ManagerHelper.ManagerProxyFactory.GetManager<IAlarmClassesManager>("Ixvoto.Renvora.Business.dll");
        }
        #endregion

        #region IAlarmClassesManager Members
        public void SaveAlarmClass(IAlarmClass theAlarmClass)
        {
            _alarmClassesManager.SaveAlarmClass(theAlarmClass);
        }

        public void DeleteAlarmClass(int alarmClassID)
        {
            _alarmClassesManager.DeleteAlarmClass(alarmClassID);
        }

        public IList<IAlarmClass> GetAllAlarmClasses(int languageID)
        {
            return _alarmClassesManager.GetAllAlarmClasses(languageID);
        }

        /// <summary>
        /// languageID is passed through untouched, so asking for the same alarmClassID in two
        /// languages makes two separate inner calls; nothing is cached here.
        /// </summary>
        public IAlarmClass GetAlarmClass(int alarmClassID, int languageID)
        {
            return _alarmClassesManager.GetAlarmClass(alarmClassID, languageID);
        }

        public IAlarmClass CreateNewAlarmClass(int languageID)
        {
            return _alarmClassesManager.CreateNewAlarmClass(languageID);
        }

        public void SaveResponsivityPeriod(IResponsivityPeriod theResponsivityPeriod)
        {
            _alarmClassesManager.SaveResponsivityPeriod(theResponsivityPeriod);
        }

        public void DeleteResponsivityPeriod(int responsivityPeriodID)
        {
            _alarmClassesManager.DeleteResponsivityPeriod(responsivityPeriodID);
        }

        public IList<IResponsivityPeriod> GetAllResponsivityPeriods()
        {
            return _alarmClassesManager.GetAllResponsivityPeriods();
        }

        public IResponsivityPeriod GetResponsivityPeriod(int responsivityPeriodID)
        {
            return _alarmClassesManager.GetResponsivityPeriod(responsivityPeriodID);
        }

        public IResponsivityPeriod GetResponsivityPeriodOfTypeAlways()
        {
            return _alarmClassesManager.GetResponsivityPeriodOfTypeAlways();
        }

        public IResponsivityPeriod CreateNewResponsivityPeriod()
        {
            return _alarmClassesManager.CreateNewResponsivityPeriod();
        }

        public IResponsivityPeriodInterval CreateNewResponsivityPeriodInterval()
        {
            return _alarmClassesManager.CreateNewResponsivityPeriodInterval();
        }

        public IList<IAlarmClassAction> GetAllActions(int languageID)
        {
            return _alarmClassesManager.GetAllActions(languageID);
        }

        public IAlarmClassAction GetAction(int actionID, int languageID)
        {
            return _alarmClassesManager.GetAction(actionID, languageID);
        }

        public IList<IAlarmClassDigitalOutput> GetAllDigitalOutputs()
        {
            return _alarmClassesManager.GetAllDigitalOutputs();
        }

        /// <summary>
        /// Unlike the other lookups here, digital outputs are keyed by a string ID rather than an
        /// int; the value reaches the inner manager exactly as given.
        /// </summary>
        public IAlarmClassDigitalOutput GetDigitalOutput(string digitalOutputID)
        {
            return _alarmClassesManager.GetDigitalOutput(digitalOutputID);
        }

        public IList<IAvailableAlarm> GetAllAvailableAlarms(int languageID)
        {
            return _alarmClassesManager.GetAllAvailableAlarms(languageID);
        }

        public IAvailableAlarm GetAvailableAlarm(int availableAlarmID, int languageID)
        {
            return _alarmClassesManager.GetAvailableAlarm(availableAlarmID, languageID);
        }

        /// <summary>
        /// Building the triggered alarm from avAlarm happens wholly in the inner manager; a null
        /// avAlarm is passed on unchecked.
        /// </summary>
        public ITriggeredAlarm CreateTriggeredAlarm(IAvailableAlarm avAlarm)
        {
            return _alarmClassesManager.CreateTriggeredAlarm(avAlarm);
        }
        #endregion
    }
}
