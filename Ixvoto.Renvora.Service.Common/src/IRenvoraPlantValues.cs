/*
 * Supplies real-time virtual resource values, optionally filtered by alarm time, and alarm status
 * for a filter DTO.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ixvoto.Renvora.Service.Common
{
    public interface IRenvoraPlantValues
    {
        Collection<VirtualResource4Service> GetRealTimeValues4Service();

        /// <summary>
        /// The queue is non-generic, so its items come back as object and must be cast.
        /// </summary>
        System.Collections.Queue GetLastNResValues();

        Collection<VirtualResource4Service> GetRealTimeValuesTimeFiltered4Service(int alarmTimeFilter);

        AlarmStatusDTO4Service ServiceAlarmStatus4Service(AlarmStatusFilterDTO4Service ASFilterDTO);
    }
}
