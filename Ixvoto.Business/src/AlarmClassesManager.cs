/*
 * Gives one process-wide entry point for alarm configuration, covering alarm classes, responsivity
 * periods and their intervals, actions, digital outputs, available alarms and triggered alarms.
 * The first read of Instance creates the single object under a lock. Its constructor picks a
 * Renvora or compact-supervisor back end from the static Type and stores it in
 * _specializedManager. Every public method forwards to that back end without checks. Type must
 * therefore be set before the first Instance read. With none, or an unlisted value, every call
 * throws NullReferenceException because the back end stays null.
 */
using System.Collections.Generic;
using Ixvoto.Enums;
using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Business.Interfaces;

namespace Ixvoto.Business
{
    public class AlarmClassesManager : IAlarmClassesManager
    {
        #region Type

        /// <summary>
        /// Read only inside the constructor, so changing it after the first Instance read has no
        /// effect on which back end is used.
        /// </summary>
        private static ManagerType _type = ManagerType.none;

        public static ManagerType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        #endregion Type

        #region Specialized Manager

        /// <summary>
        /// Static and assigned only in the constructor; it holds the back end fixed when the single
        /// instance was created.
        /// </summary>
        private static IAlarmClassesManager _specializedManager = null;

        #endregion Specialized Manager

        #region Singleton

        private static IAlarmClassesManager _manager = null;

        public static IAlarmClassesManager Instance 
        {
            get 
            {
                // The lock makes the null check and construction run on one thread at a time, so
                // concurrent first reads still share one object.
                lock (syncLock)
                {
                    if (_manager == null)
                    {
                        _manager = new AlarmClassesManager();
                    }
                }
                return _manager;
            }
        }

        private static object syncLock = new object();

        private AlarmClassesManager()
        {
            // For example, with Type set to compactSupervisor every call reaches the compact
            // proxy. Values not listed here leave the back end null, the same as none.
            switch (_type)
            {
                case ManagerType.none:
                    _specializedManager = null;
                    break;
                case ManagerType.renvora:
                    _specializedManager = new AlarmClassesManagerRenvoraProxy();
                    break;
                case ManagerType.compactSupervisor:
                    _specializedManager = new AlarmClassesManagerCompactProxy();
                    break;
                // default: do not instantiate an invalid specialized manager 
                //          - the _specializedManager variable will remain null 
            }
        }

        #endregion Singleton

        #region public methods

        public void SaveAlarmClass(IAlarmClass theAlarmClass)
        {
            // No null check is made on the back end or on the argument; both go straight through.
            _specializedManager.SaveAlarmClass(theAlarmClass);
        }

        public void DeleteAlarmClass(int alarmClassID)
        {
            _specializedManager.DeleteAlarmClass(alarmClassID);
        }

        public IList<IAlarmClass> GetAllAlarmClasses(int languageID)
        {
            return _specializedManager.GetAllAlarmClasses(languageID);
        }

        public IAlarmClass GetAlarmClass(int alarmClassID, int languageID)
        {
            return _specializedManager.GetAlarmClass(alarmClassID, languageID);
        }

        public IAlarmClass CreateNewAlarmClass(int languageID)
        {
            return _specializedManager.CreateNewAlarmClass(languageID);
        }

        public void SaveResponsivityPeriod(IResponsivityPeriod theResponsivityPeriod)
        {
            _specializedManager.SaveResponsivityPeriod(theResponsivityPeriod);
        }

        public void DeleteResponsivityPeriod(int responsivityPeriodID)
        {
            _specializedManager.DeleteResponsivityPeriod(responsivityPeriodID);
        }

        public IList<IResponsivityPeriod> GetAllResponsivityPeriods()
        {
            return _specializedManager.GetAllResponsivityPeriods();
        }

        public IResponsivityPeriod GetResponsivityPeriod(int responsivityPeriodID)
        {
            return _specializedManager.GetResponsivityPeriod(responsivityPeriodID);
        }

        /// <summary>
        /// Takes no arguments, so which period counts as the always type is decided entirely by the
        /// back end.
        /// </summary>
        public IResponsivityPeriod GetResponsivityPeriodOfTypeAlways()
        {
            return _specializedManager.GetResponsivityPeriodOfTypeAlways();
        }

        public IResponsivityPeriod CreateNewResponsivityPeriod()
        {
            return _specializedManager.CreateNewResponsivityPeriod();
        }

        public IResponsivityPeriodInterval CreateNewResponsivityPeriodInterval()
        {
            return _specializedManager.CreateNewResponsivityPeriodInterval();
        }

        public IList<IAlarmClassAction> GetAllActions(int languageID)
        {
            return _specializedManager.GetAllActions(languageID);
        }

        public IAlarmClassAction GetAction(int actionID, int languageID)
        {
            return _specializedManager.GetAction(actionID, languageID);
        }

        public IList<IAlarmClassDigitalOutput> GetAllDigitalOutputs()
        {
            return _specializedManager.GetAllDigitalOutputs();
        }

        public IAlarmClassDigitalOutput GetDigitalOutput(string digitalOutputID)
        {
            // The digital output is identified by a string ID, unlike the int IDs used elsewhere
            // in this class.
            return _specializedManager.GetDigitalOutput(digitalOutputID);
        }

        public IList<IAvailableAlarm> GetAllAvailableAlarms(int languageID)
        {
            return _specializedManager.GetAllAvailableAlarms(languageID);
        }

        public IAvailableAlarm GetAvailableAlarm(int availableAlarmID, int languageID)
        {
            return _specializedManager.GetAvailableAlarm(availableAlarmID, languageID);
        }

        /// <summary>
        /// The given available alarm is handed to the back end unchanged; any checking of it
        /// happens there.
        /// </summary>
        public ITriggeredAlarm CreateTriggeredAlarm(IAvailableAlarm avAlarm)
        {
            return _specializedManager.CreateTriggeredAlarm(avAlarm);
        }


        #endregion public methods
    }
}
