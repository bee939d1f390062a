/*
 * Declares the WCF contract for polling the service's overall state: data acquisition, service and
 * alarm status as enum values, plus the site name.
 */
using System.ServiceModel;
using Ixvoto.Enums;

namespace Ixvoto.Renvora.Service
{
    [ServiceContract]
    public interface IWCFRenvoraServicePlantStatus
    {
        [OperationContract]
        DataAcquisitionStatus GetDataAcquisitionStatus();

        [OperationContract]
        ServiceStatus GetServiceStatus();

        [OperationContract]
        string GetSiteName();

        [OperationContract]
        AlarmsStatus GetAlarmsStatus();

        [OperationContract]
        void KeepAlive();
    }
}
