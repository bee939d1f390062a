/*
 * Implements IAlarmClassesManager by handing every call, with its arguments unchanged, to a second
 * IAlarmClassesManager found in the Ixvoto.Compact.Supervisor assembly. The LateBound property
 * finds that instance on first use and keeps it in _lateBound for the life of this object. The
 * assembly is therefore not touched until some member is called. No result is cached, checked or
 * converted here: whatever the inner manager returns or throws reaches the caller as is.
 */
using System.Collections.Generic;
using Ixvoto.Business.Interfaces;
using System.Reflection;
using Ixvoto.Common;
using Ixvoto.BusinessObjects;

namespace Ixvoto.Business
{
  /// <summary>
  /// Forwards alarm classes, responsivity periods, actions and digital outputs to
  /// Ixvoto.Compact.Supervisor.
  /// </summary>
  public  class AlarmClassesManagerCompactProxy : IAlarmClassesManager
    {
        /// <summary>
        /// Simple assembly name passed to AssemblyHelper.GetAssembly; it has no .dll extension,
        /// unlike the file names that the Renvora proxies load.
        /// </summary>
        protected const string ASSEMBLY_NAME = "Ixvoto.Compact.Supervisor";
        /// <summary>
        /// Per instance; it stays unset until the first LateBound read or until a value is assigned
        /// through the setter.
        /// </summary>
        protected IAlarmClassesManager _lateBound;
        protected IAlarmClassesManager LateBound
        {
            // The lookup runs only while _lateBound is null, so a null result from
            // GetInstanceOfInterface is not kept and the next read tries the assembly again.
            get
            {
                // Costruzione IAlarmClassesManager correlato alla dll Ixvoto.Compact.Supervisor.
                if (_lateBound == null)
                {
                    Assembly assembly = AssemblyHelper.GetAssembly(ASSEMBLY_NAME);
                    _lateBound = AssemblyHelper.GetInstanceOfInterface<IAlarmClassesManager>(assembly);
                }
                return _lateBound;
            }
            // Assigning an instance skips the assembly lookup entirely; assigning null makes the
            // next read look it up again.
            set
            {
                _lateBound = value;
            }
        }

        #region IAlarmClassesManager Members

        /// <summary>
        /// No checking is done here before the object is handed on.
        /// </summary>
        public void SaveAlarmClass(IAlarmClass theAlarmClass)
        {
           LateBound.SaveAlarmClass(theAlarmClass);
        }

        public void DeleteAlarmClass(int alarmClassID)
        {
          LateBound.DeleteAlarmClass(alarmClassID);
        }

        /// <summary>
        /// languageID is forwarded untouched, and each call reaches the inner manager because this
        /// class caches no lists.
        /// </summary>
        public IList<IAlarmClass> GetAllAlarmClasses(int languageID)
        {
            return LateBound.GetAllAlarmClasses(languageID);
        }

        public IAlarmClass GetAlarmClass(int alarmClassID, int languageID)
        {
            return LateBound.GetAlarmClass(alarmClassID, languageID);
        }

        public IAlarmClass CreateNewAlarmClass(int languageID)
        {
            return LateBound.CreateNewAlarmClass(languageID); 
        }

        public void SaveResponsivityPeriod(IResponsivityPeriod theResponsivityPeriod)
        {
           LateBound.SaveResponsivityPeriod(theResponsivityPeriod);
        }

        public void DeleteResponsivityPeriod(int responsivityPeriodID)
        {
          LateBound.DeleteResponsivityPeriod(responsivityPeriodID);
        }

        public IList<IResponsivityPeriod> GetAllResponsivityPeriods()
        {
            return LateBound.GetAllResponsivityPeriods();
        }

        public IResponsivityPeriod GetResponsivityPeriod(int responsivityPeriodID)
        {
           return LateBound.GetResponsivityPeriod(responsivityPeriodID);
        }

        public IResponsivityPeriod GetResponsivityPeriodOfTypeAlways()
        {
            return LateBound.GetResponsivityPeriodOfTypeAlways();
        }

        public IResponsivityPeriod CreateNewResponsivityPeriod()
        {
            return LateBound.CreateNewResponsivityPeriod();
        }

        public IResponsivityPeriodInterval CreateNewResponsivityPeriodInterval()
        {
          return LateBound.CreateNewResponsivityPeriodInterval();
        }

        public IList<IAlarmClassAction> GetAllActions(int languageID)
        {
            return LateBound.GetAllActions(languageID);
        }

        public IAlarmClassAction GetAction(int actionID, int languageID)
        {
           return LateBound.GetAction(actionID, languageID);
        }

        public IList<IAlarmClassDigitalOutput> GetAllDigitalOutputs()
        {
            return LateBound.GetAllDigitalOutputs();
        }

        /// <summary>
        /// digitalOutputID is a string here, unlike the integer IDs used by the other lookups.
        /// </summary>
        public IAlarmClassDigitalOutput GetDigitalOutput(string digitalOutputID)
        {
           return LateBound.GetDigitalOutput(digitalOutputID);
        }

        public IList<IAvailableAlarm> GetAllAvailableAlarms(int languageID)
        {
            return LateBound.GetAllAvailableAlarms(languageID);
        }

        public IAvailableAlarm GetAvailableAlarm(int availableAlarmID, int languageID)
        {
            return LateBound.GetAvailableAlarm(availableAlarmID, languageID);
        }

        public ITriggeredAlarm CreateTriggeredAlarm(IAvailableAlarm avAlarm)
        {
            return LateBound.CreateTriggeredAlarm(avAlarm);
        }

        #endregion
    }
}
