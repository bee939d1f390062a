/*
 * Satisfies the alarm-classes contract for the compact-supervisor setting without doing any work.
 * Save and delete methods return at once, and every query or factory method returns null. The
 * class holds no state. Callers reaching it through AlarmClassesManager get null instead of empty
 * lists and must check the result before iterating.
 */
using System.Collections.Generic;
using Ixvoto.BusinessObjects;
using Ixvoto.Business.Interfaces;

namespace Ixvoto.Business
{
    class AlarmClassesManagerCompactProxy : IAlarmClassesManager
    {
        #region IAlarmClassesManager Members

        /// <summary>
        /// Both save methods ignore their argument, so nothing is stored and a null argument raises
        /// no error.
        /// </summary>
        public void SaveAlarmClass(IAlarmClass theAlarmClass)
        {
        }

        public void DeleteAlarmClass(int alarmClassID)
        {
        }

        /// <summary>
        /// Returns null rather than an empty list, so a foreach over the result throws
        /// NullReferenceException.
        /// </summary>
        public IList<IAlarmClass> GetAllAlarmClasses(int languageID)
        {
            return null;
        }

        public IAlarmClass GetAlarmClass(int alarmClassID, int languageID)
        {
            return null;
        }

        /// <summary>
        /// The Create methods also return null, so nothing obtained here can be filled in and
        /// handed back to a save method.
        /// </summary>
        public IAlarmClass CreateNewAlarmClass(int languageID)
        {
            return null;
        }

        public void SaveResponsivityPeriod(IResponsivityPeriod theResponsivityPeriod)
        {
        }

        public void DeleteResponsivityPeriod(int responsivityPeriodID)
        {
        }

        public IList<IResponsivityPeriod> GetAllResponsivityPeriods()
        {
            return null;
        }

        public IResponsivityPeriod GetResponsivityPeriod(int responsivityPeriodID)
        {
            return null;
        }

        public IResponsivityPeriod GetResponsivityPeriodOfTypeAlways()
        {
            return null;
        }

        public IResponsivityPeriod CreateNewResponsivityPeriod()
        {
            return null;
        }

        public IResponsivityPeriodInterval CreateNewResponsivityPeriodInterval()
        {
            return null;
        }

        public IList<IAlarmClassAction> GetAllActions(int languageID)
        {
            return null;
        }

        public IAlarmClassAction GetAction(int actionID, int languageID)
        { 
            return null;   
        }

        public IList<IAlarmClassDigitalOutput> GetAllDigitalOutputs()
        {
            return null;
        }

        public IAlarmClassDigitalOutput GetDigitalOutput(string digitalOutputID)
        {
            return null;
        }

        public IList<IAvailableAlarm> GetAllAvailableAlarms(int languageID)
        {
            return null;
        }

        public IAvailableAlarm GetAvailableAlarm(int availableAlarmID, int languageID)
        {
            return null;
        }

        /// <summary>
        /// Returns null for every input, including a null alarm.
        /// </summary>
        public ITriggeredAlarm CreateTriggeredAlarm(IAvailableAlarm avAlarm)
        {
            return null;
        }

        #endregion
    }
}
