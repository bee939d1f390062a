/*
 * Forwards RVD operations, each addressed by a network handle and an address, from WCF clients to
 * the plant's PlantRVD object. Each operation first calls checkIntegrity, which throws a
 * PlantException with the SERVICE_IS_BUSY message when the static core, its plant or the plant's
 * PlantScheduler is missing. The exception carries the calling method's name, and KeepAlive is the
 * only operation that skips the trace on that path.
 */
using System;
using System.ServiceModel;

using System.Runtime.Serialization.Formatters.Binary;
using Ixvoto.Renvora.Service.Common;

using Ixvoto.Dictionary;
using Ixvoto.Common;
using System.Reflection;

namespace Ixvoto.Renvora.Service
{
    using Ixvoto.Renvora.Common;
    using Ixvoto.Trace;


         /// <summary>
         /// A single shared instance serves concurrent calls and keeps no state of its own.
         /// </summary>
         [ServiceBehavior(
        InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class WCFRenvoraServicePlantRVD : IWCFRenvoraServicePlantRVD
    {
        /// <summary>
        /// Overload that always traces on failure.
        /// </summary>
        private void checkIntegrity(String callingMethodName)
        {
            checkIntegrity(callingMethodName, true);
        }
        /// <summary>
        /// callingMethodName prefixes both the trace and the exception text; for example, a failing
        /// StopRVDMode produces "StopRVDMode - " followed by the busy message.
        /// </summary>
        private void checkIntegrity(String callingMethodName, Boolean enableTrace)
        {
            if (RenvoraService._serviceCore == null
                || RenvoraService._serviceCore.RenvoraPlant == null
                || RenvoraService._serviceCore.RenvoraPlant.PlantScheduler == null)
            {
                // Only KeepAlive passes false, so its failed checks throw without adding a trace
                // entry.
                if (enableTrace)
                {
                    Tracer.Trace(TraceLevel.Error, this, callingMethodName + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
                }

                throw new PlantException(callingMethodName + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
            }
        }

        /// <summary>
        /// The mask folder and file name are passed straight to PlantRVD without any check here.
        /// </summary>
        public void StartRVDMode(Int32 networkHandle, Int32 address, String maskFolder, String fileName)
        {
            checkIntegrity(MethodBase.GetCurrentMethod().Name);
            RenvoraService._serviceCore.RenvoraPlant.PlantRVD.StartRVDMode(networkHandle, address, maskFolder, fileName);
        }

        public void StopRVDMode(Int32 networkHandle, Int32 address)
        {
            checkIntegrity(MethodBase.GetCurrentMethod().Name);
            RenvoraService._serviceCore.RenvoraPlant.PlantRVD.StopRVDMode(networkHandle, address);
        }

        public DisplayRVD4Service GetDisplayRVD4Service(Int32 networkHandle, Int32 address)
        {

            checkIntegrity(MethodBase.GetCurrentMethod().Name);

            return RenvoraService._serviceCore.RenvoraPlant.PlantRVD.GetDisplayRVD4Service(networkHandle, address);
        }

        public MaskStatusRVD4Service GetMaskStatusRVD4Service(Int32 networkHandle, Int32 address, String factoryCode)
        {
            checkIntegrity(MethodBase.GetCurrentMethod().Name);

            return RenvoraService._serviceCore.RenvoraPlant.PlantRVD.GetMaskStatusRVD4Service(networkHandle, address, factoryCode);
        }

        /// <summary>
        /// Mouse down and mouse click differ only in the PlantRVD method called; functionCode and
        /// timestamp pass through unchanged.
        /// </summary>
        public void ExecuteMouseDownRVD(Int32 networkHandle, Int32 address, String functionCode, String timestamp)
        {
            checkIntegrity(MethodBase.GetCurrentMethod().Name);

            RenvoraService._serviceCore.RenvoraPlant.PlantRVD.ExecuteMouseDownRVD(networkHandle, address, functionCode, timestamp);
        }

        public void ExecuteMouseClickRVD(Int32 networkHandle, Int32 address, String functionCode, String timestamp)
        {
            checkIntegrity(MethodBase.GetCurrentMethod().Name);

            RenvoraService._serviceCore.RenvoraPlant.PlantRVD.ExecuteMouseClickRVD(networkHandle, address, functionCode, timestamp);
        }


        /// <summary>
        /// Calls RenvoraPlant.KeepAlive, the same call the licence service makes, after an untraced
        /// check.
        /// </summary>
        public void KeepAlive()
        {
            checkIntegrity(MethodBase.GetCurrentMethod().Name, false);

            RenvoraService._serviceCore.RenvoraPlant.KeepAlive();
        }
    }
}
