/*
 * Serves plant status to WCF clients by reading the process-wide RenvoraService._serviceCore and
 * its plant. One shared instance handles concurrent calls, so no per-call state is kept. While the
 * core, plant or needed sub-object is null, status queries return a fallback value (DATA_LOST,
 * FAILURE or an empty name), but KeepAlive throws.
 */
using System;
using System.ServiceModel;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Service.Common;
using Ixvoto.Enums;
using System.Reflection;
using Ixvoto.Common;

namespace Ixvoto.Renvora.Service
{
    /******* PLANT STATUS ********/
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class WCFRenvoraServicePlantStatus : IWCFRenvoraServicePlantStatus
    {
        #region Client Methods
        public DataAcquisitionStatus GetDataAcquisitionStatus()
        {
            if ((RenvoraService._serviceCore == null) || (RenvoraService._serviceCore.RenvoraPlant == null) || (RenvoraService._serviceCore.RenvoraPlant.PlantMonitor == null))
            {
                return DataAcquisitionStatus.DATA_LOST;
            }
            else
            {
                return RenvoraService._serviceCore.RenvoraPlant.PlantMonitor.GetDataAcquisitionStatus();
            }
        }


        /// <summary>
        /// Returns the shared status field with none of the null checks used elsewhere, so it
        /// answers even before the core exists.
        /// </summary>
        public ServiceStatus GetServiceStatus()
        {
            return RenvoraService._internalStatus;
        }

        public string GetSiteName()
        {
            if ((RenvoraService._serviceCore == null) || (RenvoraService._serviceCore.RenvoraPlant == null || (RenvoraService._serviceCore.RenvoraPlant.ServiceContainer == null)))
            {
                return string.Empty;
            }
            else
            {
                // A missing "PlantName" key yields the same empty string as a missing container,
                // so callers cannot tell the two cases apart.
                return RenvoraService._serviceCore.RenvoraPlant.ServiceContainer.GenericSettings.ContainsKey("PlantName") ? RenvoraService._serviceCore.RenvoraPlant.ServiceContainer.GenericSettings["PlantName"] : string.Empty;
            }
        }

        public AlarmsStatus GetAlarmsStatus()
        {
            if ((RenvoraService._serviceCore == null) || (RenvoraService._serviceCore.RenvoraPlant == null) || (RenvoraService._serviceCore.RenvoraPlant.PlantValues == null))
            {
                return AlarmsStatus.FAILURE;
            }
            else
            {
                return RenvoraService._serviceCore.RenvoraPlant.PlantValues.GetAlarmsStatus();
            }
        }

        /// <summary>
        /// A missing core or plant is raised as a PlantException whose text is the method name plus
        /// the busy message, e.g. "KeepAlive - " followed by that constant.
        /// </summary>
        public void KeepAlive()
        {
            if ((RenvoraService._serviceCore == null) || (RenvoraService._serviceCore.RenvoraPlant == null))
            {
                throw new PlantException(MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
            }
            RenvoraService._serviceCore.RenvoraPlant.KeepAlive();
        }
        #endregion
    }
}
