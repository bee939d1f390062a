/*
 * Exposes plant-monitoring operations to service clients by forwarding each call to the
 * PlantMonitor object reached through the static RenvoraService._serviceCore.RenvoraPlant chain.
 * Every operation first checks that the core, the plant and its PlantMonitor all exist. If any
 * link is null, it raises a PlantException whose text is the calling method's name, a " - "
 * separator and the SERVICE_IS_BUSY message, so no call reaches the monitor until that chain is
 * built. The ServiceBehavior makes one shared instance serve all clients and lets calls run
 * concurrently. The class holds no fields and takes no locks, so its only shared state is the
 * static core it reads.
 */
using System;
using System.ServiceModel;

using Ixvoto.Common;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Service.Common;
using Ixvoto.Trace;

namespace Ixvoto.Renvora.Service
{
    /// <summary>
    /// Implementation of interface 'IWCFRenvoraServicePlantMonitor'
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class WCFRenvoraServicePlantMonitor : IWCFRenvoraServicePlantMonitor
    {
        #region IWCFRenvoraServicePlantMonitor Members

        /// <summary>
        /// Method StartAcquisitions()
        /// </summary>
        public void StartAcquisitions()
        {
            //Checks
            if ((RenvoraService._serviceCore == null) ||
                (RenvoraService._serviceCore.RenvoraPlant == null) ||
                (RenvoraService._serviceCore.RenvoraPlant.PlantMonitor == null))
            {
                // Logs the refusal at ERROR level before throwing; GetCurrentMethod().Name yields
                // the bare method name, so the text reads "StartAcquisitions - " followed by the
                // busy message.
                Tracer.Trace(TraceLevel.ERROR, this, System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get(new object[0]), null);
                // The exception carries the same text as the trace entry, so the caller sees which
                // operation was refused; the monitor is not called in this case.
                throw new PlantException(System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get(new object[0]), null);
            }

            //Invocation
            RenvoraService._serviceCore.RenvoraPlant.PlantMonitor.StartAcquisitions();
        }

        /// <summary>
        /// Method StopAcquisitions()
        /// </summary>
        public void StopAcquisitions()
        {
            //Checks
            if ((RenvoraService._serviceCore == null) ||
                (RenvoraService._serviceCore.RenvoraPlant == null) ||
                (RenvoraService._serviceCore.RenvoraPlant.PlantMonitor == null))
            {
                // Same guard as StartAcquisitions; here the logged text starts with
                // "StopAcquisitions - ".
                Tracer.Trace(TraceLevel.ERROR, this, System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get(new object[0]), null);
                // Throwing here means a stop request made before the plant exists is reported as
                // an error rather than ignored.
                throw new PlantException(System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get(new object[0]), null);
            }

            //Invocation
            RenvoraService._serviceCore.RenvoraPlant.PlantMonitor.StopAcquisitions();
        }

        /// <summary>
        /// Method StartStopTimerChartCachedValues(bool start)
        /// </summary>
        public void StartStopTimerChartCachedValues(bool start)
        {
            //Checks
            if ((RenvoraService._serviceCore == null) ||
                (RenvoraService._serviceCore.RenvoraPlant == null) ||
                (RenvoraService._serviceCore.RenvoraPlant.PlantMonitor == null))
            {
                // The start flag plays no part in the guard; true and false face the same
                // precondition.
                Tracer.Trace(TraceLevel.ERROR, this, System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get(new object[0]), null);
                // When the chain is complete, the flag is forwarded unchanged to the monitor's
                // method of the same name.
                throw new PlantException(System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get(new object[0]), null);
            }

            //Invocation
            RenvoraService._serviceCore.RenvoraPlant.PlantMonitor.StartStopTimerChartCachedValues(start);
        }

        /// <summary>
        /// Method SetClientInformations(ClientInfoDTO4Service clientInfoDTO)
        /// </summary>
        public void SetClientInformations(ClientInfoDTO4Service clientInfoDTO)
        {
            //Checks
            if ((RenvoraService._serviceCore == null) ||
                (RenvoraService._serviceCore.RenvoraPlant == null) ||
                (RenvoraService._serviceCore.RenvoraPlant.PlantMonitor == null))
            {
                // clientInfoDTO itself is not checked for null at this layer; only the service
                // chain is validated before the object is forwarded.
                Tracer.Trace(TraceLevel.ERROR, this, System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get(new object[0]), null);
                // On failure, the client information is not stored, because the monitor call below
                // is never reached.
                throw new PlantException(System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get(new object[0]), null);
            }

            //Invocation
            RenvoraService._serviceCore.RenvoraPlant.PlantMonitor.SetClientInformations(clientInfoDTO);
        }

        /// <summary>
        /// Method RemoveClientInformations(String sessionId)
        /// </summary>
        public void RemoveClientInformations(String sessionId)
        {
            //Checks
            if ((RenvoraService._serviceCore == null) ||
                (RenvoraService._serviceCore.RenvoraPlant == null) ||
                (RenvoraService._serviceCore.RenvoraPlant.PlantMonitor == null))
            {
                // sessionId is forwarded as given, with no null or empty check here; only the
                // core, plant and monitor links are tested.
                Tracer.Trace(TraceLevel.ERROR, this, System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get(new object[0]), null);
                throw new PlantException(System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get(new object[0]), null);
            }

            //Invocation
            RenvoraService._serviceCore.RenvoraPlant.PlantMonitor.RemoveClientInformations(sessionId);
        }

        /// <summary>
        /// Returns whatever the monitor builds; when the chain is incomplete, the guard throws
        /// instead of returning null.
        /// </summary>
        public NetworkStructureDTO4Service GetNetworkStructure4Service()
        {
            //Checks
            if ((RenvoraService._serviceCore == null) ||
                (RenvoraService._serviceCore.RenvoraPlant == null) ||
                (RenvoraService._serviceCore.RenvoraPlant.PlantMonitor == null))
            {
                // The logged text for this operation begins with "GetNetworkStructure4Service - ".
                Tracer.Trace(TraceLevel.ERROR, this, System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get(new object[0]), null);
                throw new PlantException(System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get(new object[0]), null);
            }

            //Invocation
            return RenvoraService._serviceCore.RenvoraPlant.PlantMonitor.GetNetworkStructure4Service();
        }

        /// <summary>
        /// Reads the monitor's ComputerName property rather than calling a method; the same guard
        /// applies, so the name cannot be read while the chain is incomplete.
        /// </summary>
        public String GetComputerName()
        {
            //Checks
            if ((RenvoraService._serviceCore == null) ||
                (RenvoraService._serviceCore.RenvoraPlant == null) ||
                (RenvoraService._serviceCore.RenvoraPlant.PlantMonitor == null))
            {
                Tracer.Trace(TraceLevel.ERROR, this, System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get(new object[0]), null);
                throw new PlantException(System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get(new object[0]), null);
            }

            //Invocation
            return RenvoraService._serviceCore.RenvoraPlant.PlantMonitor.ComputerName;
        }

        /// <summary>
        /// alarmID, userID and notes pass through untouched; no range, existence or null check
        /// happens at this layer.
        /// </summary>
        public void AcknowledgeAlarm(Int32 alarmID, Int32 userID, String notes)
        {
            //Checks
            if ((RenvoraService._serviceCore == null) ||
                (RenvoraService._serviceCore.RenvoraPlant == null) ||
                (RenvoraService._serviceCore.RenvoraPlant.PlantMonitor == null))
            {
                // A refused acknowledgement is logged with "AcknowledgeAlarm - " and the busy text
                // before the exception is raised.
                Tracer.Trace(TraceLevel.ERROR, this, System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get(new object[0]), null);
                // Because the throw happens before forwarding, a refused acknowledgement leaves
                // the alarm state unchanged by this call.
                throw new PlantException(System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get(new object[0]), null);
            }

            //Invocation
            RenvoraService._serviceCore.RenvoraPlant.PlantMonitor.AcknowledgeAlarm(alarmID, userID, notes);
        }
        #endregion

        #region IWCFRenvoraServicePlantMonitor - Common Members
        /// <summary>
        /// Method KeepAlive()
        /// </summary>
        public void KeepAlive()
        {
            //Checks
            if ((RenvoraService._serviceCore == null) ||
                (RenvoraService._serviceCore.RenvoraPlant == null) ||
                (RenvoraService._serviceCore.RenvoraPlant.PlantMonitor == null))
            {
                // Unlike the other operations, a refused KeepAlive throws without writing a trace
                // entry. It still requires PlantMonitor to exist, even though the forwarded call
                // goes to RenvoraPlant.KeepAlive rather than to the monitor.
                throw new PlantException(System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get(new object[0]), null);
            }

            //Invocation
            RenvoraService._serviceCore.RenvoraPlant.KeepAlive();
        }
        #endregion
    }
}
