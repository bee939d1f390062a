/*
 * Exposes the plant's licence data over WCF. Each operation checks that the static service core,
 * its plant and the plant's licence object exist, and otherwise throws a PlantException carrying
 * the SERVICE_IS_BUSY message. Clients calling before initialization finishes therefore get that
 * error instead of a null reference.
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
    /// One instance serves every call and calls may run in parallel; the class holds no fields, so
    /// all state lives in the shared plant objects.
    /// </summary>
    [ServiceBehavior(
        InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class WCFRenvoraServicePlantLicence : IWCFRenvoraServicePlantLicence
    {
        public int GetLicensedControllers()
        {
            if (RenvoraService._serviceCore == null
                || RenvoraService._serviceCore.RenvoraPlant == null
                || RenvoraService._serviceCore.RenvoraPlant.PlantLicence == null)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
                throw new PlantException(MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
            }

            return RenvoraService._serviceCore.RenvoraPlant.PlantLicence.GetLicensedControllers();
        }

        public LicencePermissions4Service GetLicensePermissions4Service()
        {
            if (RenvoraService._serviceCore == null
                || RenvoraService._serviceCore.RenvoraPlant == null
                || RenvoraService._serviceCore.RenvoraPlant.PlantLicence == null)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
                throw new PlantException(MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
            }

            return RenvoraService._serviceCore.RenvoraPlant.PlantLicence.GetLicensePermissions4Service();
        }

        /// <summary>
        /// Unlike the two getters, a failed check here throws without tracing. The check requires
        /// PlantLicence even though the call goes to the plant's own KeepAlive.
        /// </summary>
        public void KeepAlive()
        {
            if (RenvoraService._serviceCore == null
                || RenvoraService._serviceCore.RenvoraPlant == null
                || RenvoraService._serviceCore.RenvoraPlant.PlantLicence == null)
            {
                throw new PlantException(MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
            }

            RenvoraService._serviceCore.RenvoraPlant.KeepAlive();
        }
    }
}
