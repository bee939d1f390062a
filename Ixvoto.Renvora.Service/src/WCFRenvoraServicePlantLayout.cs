using System;
using System.ServiceModel;
using System.Reflection;

using Ixvoto.Common;
using Ixvoto.Enums;
using Ixvoto.Trace;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Persistence;
using Ixvoto.Renvora.Service.Common;
using Ixvoto.Renvora.Service.Common.BusinessObjects;
using Ixvoto.Renvora.Service.Common.Layout.DTOs.ForService;

namespace Ixvoto.Renvora.Service
{
    /// <summary>
    /// Class that impements the IWCFRenvoraServicePlantLayout contract.
    /// All the enpoint should be implemented here.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = System.ServiceModel.InstanceContextMode.Single, ConcurrencyMode = System.ServiceModel.ConcurrencyMode.Multiple)]
    public class WCFRenvoraServicePlantLayout : IWCFRenvoraServicePlantLayout
    {
        /// <summary>
        /// re-using object initialized in static constructor
        /// </summary>
        private static object _objLock = new object();
        
        #region [IWCFRenvoraServicePlantLayout Operation contracts implementation]

        /// <summary>
        /// Default overload: tracing is on. Every operation except KeepAlive uses it.
        /// </summary>
        private void checkIntegrity(string callingMethodName)
        {
            checkIntegrity(callingMethodName, true);
        }

        /// <summary>
        /// Returns normally only when the core, the plant and its PlantScheduler are all non-null.
        /// Otherwise it throws, so callers never reach the forwarding line.
        /// </summary>
        private void checkIntegrity(string callingMethodName, bool enableTrace)
        {
            // verify if the service core is ready
            if (RenvoraService._serviceCore == null || RenvoraService._serviceCore.RenvoraPlant == null || RenvoraService._serviceCore.RenvoraPlant.PlantScheduler == null)
            {
                // Only KeepAlive passes false. Keep-alive probes while busy still throw but add
                // nothing to the trace.
                if (enableTrace)
                    Tracer.Trace(TraceLevel.Info, this, callingMethodName + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
                
                // The message starts with the caller's name, e.g. "LoadLayouts4Service - "
                // followed by the busy text.
                throw new PlantException(callingMethodName + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
            }
        }
        /// <summary>
        /// Loads layouts headers (without associated informations)
        /// </summary>
        /// <returns>Array containing layout headers</returns>
        public LayoutPageHeader4Service[] LoadLayouts4Service()
        {
            //Check Integrity
            checkIntegrity(MethodBase.GetCurrentMethod().Name);

            // Headers only; the full structure comes from LoadFullLayouts4Service.
            return RenvoraService._serviceCore.RenvoraPlant.PlantLayout.LoadLayouts4Service();
        }

        /// <summary>
        /// Saves Layouts' Headers
        /// </summary>
        /// <param name="item">Layout Header Item</param>
        /// <param name="action">Action to save itens: 0 - inclusion | 1 - Update</param>
        public void LayoutPersister4Service(LayoutPageHeader4Service item, int action)
        {
            //Check Integrity
            checkIntegrity(MethodBase.GetCurrentMethod().Name);

            RenvoraService._serviceCore.RenvoraPlant.PlantLayout.LayoutPersister4Service(item, action);
        }

        /// <summary>
        /// Load the full Layout Structure 
        /// </summary>
        /// <returns>Array of full layouts</returns>
        public Layout4Service[] LoadFullLayouts4Service()
        {
            // The single shared instance runs calls concurrently, so this static lock makes
            // full-layout loads run one at a time. It is taken only here; saves and other
            // operations do not wait on it.
            lock (_objLock)
            {
                //Check Integrity
                checkIntegrity(MethodBase.GetCurrentMethod().Name);

                // The readiness check runs inside the lock, after any wait. The lock is released
                // whether the load returns or throws.
                return RenvoraService._serviceCore.RenvoraPlant.PlantLayout.LoadFullLayouts4Service();
            }
        }

        /// <summary>
        /// Load the full Layout Structure 
        /// </summary>
        /// <param name="LayoutId"> ID of associated layout</param>
        /// <returns>Array of Layout Structure</returns>
        public Poll4Service[] ReadValues4Service(int LayoutId)
        {
            //Check Integrity
            checkIntegrity(MethodBase.GetCurrentMethod().Name);

            return RenvoraService._serviceCore.RenvoraPlant.PlantLayout.ReadValues4Service(LayoutId);
        }

        /// <summary>
        /// Saves a full layout structure
        /// </summary>
        /// <param name="layout">Layout DTO object</param>
        public void SaveLayout4Service(Layout4Service layout)
        {
            //Check Integrity
            checkIntegrity(MethodBase.GetCurrentMethod().Name);

            RenvoraService._serviceCore.RenvoraPlant.PlantLayout.SaveLayout4Service(layout);
        }

        /// <summary>
        /// Execute a layout selecting all the inputs or output for the especified id
        /// </summary>
        /// <param name="idLayout">Layout Id</param>
        /// <param name="idObject">Object Id</param>
        public void Execute(int idLayout, int idObject)
        {
            //Check Integrity
            checkIntegrity(MethodBase.GetCurrentMethod().Name);

            RenvoraService._serviceCore.RenvoraPlant.PlantLayout.Execute(idLayout, idObject);
        }


        /// <summary>
        /// Get all registered Layout Images
        /// </summary>
        /// <returns>Array containing the Layout Images</returns>
        public LayoutImage4Service[] LoadLayoutImages4Service()
        {
            //Check Integrity
            checkIntegrity(MethodBase.GetCurrentMethod().Name);

            return RenvoraService._serviceCore.RenvoraPlant.PlantLayout.LoadLayoutImages4Service();
        }

        /// <summary>
        /// Method to Save a LayoutImage
        /// </summary>
        /// <param name="item">Layout Image Object</param>
        public void SaveLayoutImage4Service(LayoutImage4Service image)
        {
            //Check Integrity
            checkIntegrity(MethodBase.GetCurrentMethod().Name);

            RenvoraService._serviceCore.RenvoraPlant.PlantLayout.SaveLayoutImage4Service(image);
        }

        /// <summary>
        /// Keeps the alive between server and client transactions
        /// </summary>
        public void KeepAlive()
        {
            //Check Integrity
            checkIntegrity(MethodBase.GetCurrentMethod().Name, false);
            // The gate above skips tracing, so a failed keep-alive throws silently.
            RenvoraService._serviceCore.RenvoraPlant.KeepAlive();
        }

        #endregion [IWCFRenvoraServicePlantLayout Operation contracts implementation]
    }
}
