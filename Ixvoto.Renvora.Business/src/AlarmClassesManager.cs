/*
 * Forwards requests about alarm classes, responsivity periods, actions, digital outputs and
 * available alarms to static lookups and instance Save calls on the concrete business objects, and
 * keeps no state of its own. Interface arguments are cast to their concrete types before saving,
 * so only those implementations can be saved here. The Create methods build objects with -1 as
 * their ID, while storing goes through the separate Save methods.
 */
using System;
using System.Collections.Generic;

using Ixvoto.BusinessObjects;
using Ixvoto.Business.Interfaces;

namespace Ixvoto.Renvora.Business
{
    public class AlarmClassesManager : IAlarmClassesManager
    {
        #region Construction

        public AlarmClassesManager()
        {

        }

        #endregion


        #region IAlarmClassesManager Members

        /// <summary>
        /// A null argument fails fast with ArgumentNullException, and any implementation other than
        /// AlarmClass makes the cast throw InvalidCastException.
        /// </summary>
        public void SaveAlarmClass(IAlarmClass theAlarmClass)
        {
            if (theAlarmClass == null)
            {
                throw new ArgumentNullException("theAlarmClass");
            }

            ((AlarmClass)theAlarmClass).Save();
        }

        /// <summary>
        /// No check is made on the ID here; it goes straight to the static delete.
        /// </summary>
        public void DeleteAlarmClass(int alarmClassID)
        {
            AlarmClass.DeleteAlarmClass(alarmClassID);
        }

        public IList<IAlarmClass> GetAllAlarmClasses(int languageID)
        {
            return AlarmClass.GetAllAlarmClasses(languageID);
        }

        /// <summary>
        /// Returns whatever the static lookup returns, null included, so callers should test the
        /// result before using it.
        /// </summary>
        public IAlarmClass GetAlarmClass(int alarmClassID, int languageID)
        {
            AlarmClass alarmClass = AlarmClass.GetAlarmClass(alarmClassID, languageID);

            return (alarmClass != null) ? alarmClass : null;
        }

        public IAlarmClass CreateNewAlarmClass(int languageID)
        {
            return new AlarmClass(-1, languageID);
        }

        /// <summary>
        /// Same rule as SaveAlarmClass: null throws ArgumentNullException, and only a
        /// ResponsivityPeriod instance gets past the cast.
        /// </summary>
        public void SaveResponsivityPeriod(IResponsivityPeriod theResponsivityPeriod)
        {
            if (theResponsivityPeriod == null)
            {
                throw new ArgumentNullException("theResponsivityPeriod");
            }

            ((ResponsivityPeriod)theResponsivityPeriod).Save();
        }

        public void DeleteResponsivityPeriod(int responsivityPeriodID)
        {
            ResponsivityPeriod.DeleteResponsivityPeriod(responsivityPeriodID);
        }

        public IList<IResponsivityPeriod> GetAllResponsivityPeriods()
        {
            return ResponsivityPeriod.GetAllResponsivityPeriods();
        }

        public IResponsivityPeriod GetResponsivityPeriod(int responsivityPeriodID)
        {
            ResponsivityPeriod resPeriod = ResponsivityPeriod.GetItem(responsivityPeriodID);

            return (resPeriod != null) ? resPeriod : null;
        }

        /// <summary>
        /// Looks up the period whose ID equals the numeric value of
        /// ResponsivityPeriodType.TP_ALWAYS, so that enum value and the stored period's ID must
        /// stay equal.
        /// </summary>
        public IResponsivityPeriod GetResponsivityPeriodOfTypeAlways()
        {
            return GetResponsivityPeriod((int)ResponsivityPeriodType.TP_ALWAYS);
        }

        public IResponsivityPeriod CreateNewResponsivityPeriod()
        {
            return new ResponsivityPeriod(-1);
        }

        /// <summary>
        /// Like the other Create methods, passes -1 as the ID.
        /// </summary>
        public IResponsivityPeriodInterval CreateNewResponsivityPeriodInterval()
        {
            return new ResponsivityPeriodInterval(-1);
        }


        public IList<IAlarmClassAction> GetAllActions(int languageID)
        {
            return AlarmClassAction.GetAllAlarmClassActions(languageID);
        }

        public IAlarmClassAction GetAction(int actionID, int languageID)
        {
            return AlarmClassAction.GetItem(actionID, languageID);
        }


        public IList<IAlarmClassDigitalOutput> GetAllDigitalOutputs()
        {
            return AlarmClassDigitalOutput.GetAllAlarmClassDigitalOutputs();
        }

        /// <summary>
        /// Digital outputs are looked up by a string ID, unlike the integer IDs used by the other
        /// lookups in this class.
        /// </summary>
        public IAlarmClassDigitalOutput GetDigitalOutput(string digitalOutputID)
        {
            AlarmClassDigitalOutput alarmDigitalOutput = AlarmClassDigitalOutput.GetItem(digitalOutputID);

            return (alarmDigitalOutput != null) ? alarmDigitalOutput : null;
        }


        public IList<IAvailableAlarm> GetAllAvailableAlarms(int languageID)
        {
            return AvailableAlarm.GetAllAvailableAlarms(languageID);
        }

        public IAvailableAlarm GetAvailableAlarm(int availableAlarmID, int languageID)
        {
            AvailableAlarm alarm = AvailableAlarm.GetItem(availableAlarmID, languageID);

            return (alarm != null) ? alarm : null;
        }

        /// <summary>
        /// Unlike the Save methods, a null argument is not an error here: the method returns null
        /// instead of throwing.
        /// </summary>
        public ITriggeredAlarm CreateTriggeredAlarm(IAvailableAlarm avAlarm)
        {
            if (avAlarm == null)
            {
                return null;
            }

            return new TriggeredAlarm(avAlarm);
        }

        #endregion
    }
}
