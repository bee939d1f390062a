/*
 * Controls acquisition start and stop and the chart cache timer, registers and removes clients by
 * session id, returns network structure, and acknowledges alarms with user and notes.
 */
using System;

namespace Ixvoto.Renvora.Service.Common
{
    public interface IRenvoraPlantMonitor
    {
        void StartAcquisitions();

        void StopAcquisitions();

        void StartStopTimerChartCachedValues(Boolean start);

        void SetClientInformations(ClientInfoDTO4Service clientInfoDTO);

        void RemoveClientInformations(string sessionId);

        String ComputerName { get; }

        NetworkStructureDTO4Service GetNetworkStructure4Service();

        void AcknowledgeAlarm(int alarmID, int userID, string notes);
    }
}
