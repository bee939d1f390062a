/*
 * Exposes status snapshots for the service, data acquisition and alarms, plus the site name.
 */
using Ixvoto.Enums;

namespace Ixvoto.Renvora.Service.Common
{
    public interface IRenvoraPlantStatus
    {
        ServiceStatus GetServiceStatus();

        DataAcquisitionStatus GetDataAcquisitionStatus();
        
        string GetSiteName();

        AlarmsStatus GetAlarmsStatus();
    }
}
