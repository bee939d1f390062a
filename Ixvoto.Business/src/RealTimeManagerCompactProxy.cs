/*
 * Implements IRealTimeManager by forwarding each query to an instance from
 * Ixvoto.Compact.Supervisor; the Remote property builds that instance when first read and keeps it
 * per object. Collections, the queue and the alarm status DTO come back exactly as the inner
 * manager returns them.
 */
using System.Collections.Generic;
using Ixvoto.Business.Interfaces;
using System.Reflection;
using Ixvoto.Common;
using System.Collections.ObjectModel;
using System.Collections;
using Ixvoto.BusinessObjects;

namespace Ixvoto.Business
{
    /// <summary>
    /// Forwards real-time value queries to the implementation in Ixvoto.Compact.Supervisor, which
    /// is located on first use.
    /// </summary>
    class RealTimeManagerCompactProxy : IRealTimeManager
    {
        protected const string ASSEMBLY_NAME = "Ixvoto.Compact.Supervisor";
        protected IRealTimeManager _remote;
        protected IRealTimeManager Remote
        {
            // The lookup runs only while _remote is null, so a null result is retried on the next
            // read, and an instance set through the setter is used without loading the assembly.
            get
            {
                // Costruzione IRealTimeManager correlato alla dll Ixvoto.Compact.Supervisor.
                if (_remote == null)
                {
                    Assembly assembly = AssemblyHelper.GetAssembly(ASSEMBLY_NAME);
                    _remote = AssemblyHelper.GetInstanceOfInterface<IRealTimeManager>(assembly);
                }
                return _remote;
            }
            set
            {
                _remote = value;
            }
        }


        #region IRealTimeManager Members

        public Collection<VirtualResource> GetRealTimeValues()
        {
            return Remote.GetRealTimeValues();
        }

        /// <summary>
        /// Returns a non-generic Queue, so callers must cast its items.
        /// </summary>
        public Queue GetLastNResValues()
        {
            return Remote.GetLastNResValues();
        }

        public Collection<VirtualResource> GetRealTimeValuesTimeFiltered(int alarmTimeFilter)
        {
            return Remote.GetRealTimeValuesTimeFiltered(alarmTimeFilter);
        }

        public AlarmStatusDTO ServiceAlarmStatus(AlarmStatusFilterDTO ASFilterDTO)
        {
            return Remote.ServiceAlarmStatus(ASFilterDTO);
        }

        #endregion
    }
}
