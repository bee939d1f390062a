using System;
using System.ServiceModel;
using System.Reflection;

using Ixvoto.Common;
using Ixvoto.Enums;
using Ixvoto.Trace;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Persistence;
using Ixvoto.Renvora.Service.Common;

namespace Ixvoto.Renvora.Service
{
    /// <summary>
    /// Class that impements the IWCFRenvoraServicePlantScheduler contract.
    /// All the enpoint should be implemented here.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = System.ServiceModel.InstanceContextMode.Single, ConcurrencyMode = System.ServiceModel.ConcurrencyMode.Multiple)]
    public class WCFRenvoraServicePlantScheduler : IWCFRenvoraServicePlantScheduler
    {
        #region [IWCFRenvoraServicePlantScheduler Operation contracts implementation]

        /// <summary>
        /// Default overload: tracing is on. Every operation except KeepAlive uses it.
        /// </summary>
        private void checkIntegrity(string callingMethodName)
        {
            checkIntegrity(callingMethodName, true);
        }

        /// <summary>
        /// Any of the core, the plant or PlantScheduler being null throws before the scheduler is
        /// touched.
        /// </summary>
        private void checkIntegrity(string callingMethodName, bool enalbeTrace)
        {
            // verify if the service core is ready
            if (RenvoraService._serviceCore == null || RenvoraService._serviceCore.RenvoraPlant == null || RenvoraService._serviceCore.RenvoraPlant.PlantScheduler == null)
            {
                // Only KeepAlive passes false, so keep-alive probes while busy are not traced.
                if (enalbeTrace)
                    Tracer.Trace(TraceLevel.Info, this, callingMethodName + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
                
                // The message starts with the caller's name, e.g. "Start - " followed by the busy
                // text.
                throw new PlantException(callingMethodName + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
            }
        }
        /// <summary>
        /// Activate the scheduler
        /// </summary>
        public bool Start()
        {
            //Check Integrity
            checkIntegrity(MethodBase.GetCurrentMethod().Name);

            // The bool from StartScheduler is returned unchanged; its meaning is set by
            // PlantScheduler.
            return RenvoraService._serviceCore.RenvoraPlant.PlantScheduler.StartScheduler();
        }

        /// <summary>
        /// Deactivate the scheduler
        /// </summary>
        public bool Stop()
        {
            //Check Integrity
            checkIntegrity(MethodBase.GetCurrentMethod().Name);

            return RenvoraService._serviceCore.RenvoraPlant.PlantScheduler.StopScheduler();
        }

        /// <summary>
        /// Enable the scheduler
        /// </summary>
        public void Enable()
        {
            //Check Integrity
            checkIntegrity(MethodBase.GetCurrentMethod().Name);

            // Enable and Disable map to different scheduler calls than Start and Stop. IsEnabled
            // and IsRunning report the two states separately.
            RenvoraService._serviceCore.RenvoraPlant.PlantScheduler.EnableScheduler();
        }


        /// <summary>
        /// Disable the scheduler
        /// </summary>
        public void Disable()
        {
            //Check Integrity
            checkIntegrity(MethodBase.GetCurrentMethod().Name);

            RenvoraService._serviceCore.RenvoraPlant.PlantScheduler.DisableScheduler();
        }

        /// <summary>
        /// Verifies if the scheduler is enabled
        /// </summary>
        /// <returns></returns>
        public bool IsEnabled()
        {
            //Check Integrity
            checkIntegrity(MethodBase.GetCurrentMethod().Name);

            return RenvoraService._serviceCore.RenvoraPlant.PlantScheduler.IsSchedulerEnabled();
        }

        /// <summary>
        /// Verifies if the scheduler is running
        /// </summary>
        /// <returns></returns>
        public bool IsRunning()
        {
            //Check Integrity
            checkIntegrity(MethodBase.GetCurrentMethod().Name);

            return RenvoraService._serviceCore.RenvoraPlant.PlantScheduler.IsSchedulerRunning();
        }

        /// <summary>
        /// Gets all states of the scheduler
        /// </summary>
        /// <returns></returns>
        public SchedulerStatus GetSchedulerStatus()
        {
            //Check Integrity
            checkIntegrity(MethodBase.GetCurrentMethod().Name);
            return RenvoraService._serviceCore.RenvoraPlant.PlantScheduler.GetSchedulerStatus();
        }

        /// <summary>
        /// Keeps the alive between server and client transactions
        /// </summary>
        public void KeepAlive()
        {
            //Check Integrity
            checkIntegrity(MethodBase.GetCurrentMethod().Name, false);
            // Keep-alive goes to the plant, not the scheduler, but still requires PlantScheduler
            // to be non-null.
            RenvoraService._serviceCore.RenvoraPlant.KeepAlive();
        }
        #endregion [IWCFRenvoraServicePlantScheduler Operation contracts implementation]
    }
}
