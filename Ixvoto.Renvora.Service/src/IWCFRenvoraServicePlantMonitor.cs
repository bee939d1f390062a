/*
 * Declares the WCF contract for a monitoring client. It starts and stops acquisitions and the
 * chart cache timer, registers client information and removes it again by session id, reads the
 * network structure and host name, and acknowledges an alarm with a user id and notes.
 */
using System;
using System.ServiceModel;
using Ixvoto.Renvora.Service.Common;

namespace Ixvoto.Renvora.Service
{
    [ServiceContract]
    public interface IWCFRenvoraServicePlantMonitor
    {
        [OperationContract]
        void StartAcquisitions();

        [OperationContract]
        void StopAcquisitions();

        [OperationContract]
        void StartStopTimerChartCachedValues(bool start);

        [OperationContract]
        void SetClientInformations(ClientInfoDTO4Service clientInfoDTO);

        [OperationContract]
        void RemoveClientInformations(string sessionId);

        [OperationContract]
        NetworkStructureDTO4Service GetNetworkStructure4Service();

        [OperationContract]
        string GetComputerName();

        [OperationContract]
        void AcknowledgeAlarm(int alarmID, int userID, String notes);

        [OperationContract]
        void KeepAlive();
    }
}
