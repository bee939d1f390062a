/*
 * Contract shared by AlarmClassesManager and its back-end proxies. It groups create, save, delete
 * and lookup operations for alarm classes and responsivity periods, read-only lookups for actions,
 * digital outputs and available alarms, and creation of a triggered alarm from an available one.
 * Most lookups that return display data take a languageID.
 */
using System.Collections.Generic;
using Ixvoto.BusinessObjects;

namespace Ixvoto.Business.Interfaces
{
    public interface IAlarmClassesManager
    {
        void SaveAlarmClass(IAlarmClass theAlarmClass);

        void DeleteAlarmClass(int alarmClassID);

        IList<IAlarmClass> GetAllAlarmClasses(int languageID);

        IAlarmClass GetAlarmClass(int alarmClassID, int languageID);

        IAlarmClass CreateNewAlarmClass(int languageID);

        void SaveResponsivityPeriod(IResponsivityPeriod theResponsivityPeriod);

        void DeleteResponsivityPeriod(int responsivityPeriodID);

        IList<IResponsivityPeriod> GetAllResponsivityPeriods();

        IResponsivityPeriod GetResponsivityPeriod(int responsivityPeriodID);

        IResponsivityPeriod GetResponsivityPeriodOfTypeAlways();

        IResponsivityPeriod CreateNewResponsivityPeriod();

        IResponsivityPeriodInterval CreateNewResponsivityPeriodInterval();

        IList<IAlarmClassAction> GetAllActions(int languageID);

        IAlarmClassAction GetAction(int actionID, int languageID);

        IList<IAlarmClassDigitalOutput> GetAllDigitalOutputs();

        IAlarmClassDigitalOutput GetDigitalOutput(string digitalOutputID);

        IList<IAvailableAlarm> GetAllAvailableAlarms(int languageID);

        IAvailableAlarm GetAvailableAlarm(int availableAlarmID, int languageID);

        ITriggeredAlarm CreateTriggeredAlarm(IAvailableAlarm avAlarm);
    }
}
