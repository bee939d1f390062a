/*
 * Forwards WCF requests for live values, recent result queues and alarm status to the shared
 * plant's PlantValues object. Each method first checks that RenvoraService._serviceCore, its plant
 * and PlantValues all exist. If any of them is null, it raises a PlantException whose text joins
 * the method name to the busy message, so clients get that message instead of a null reference.
 * The data methods also log that text at ERROR level before throwing, while KeepAlive throws
 * without logging.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Ixvoto.Trace;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Service.Common;
using Ixvoto.Common;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Collections;

namespace Ixvoto.Renvora.Service
{
    /// <summary>
    /// A single shared instance serves all calls concurrently, so the class holds no fields and
    /// every call re-reads the static core.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class WCFRenvoraServicePlantValues : IWCFRenvoraServicePlantValues
    {
        public Collection<VirtualResource4Service> GetRealTimeValues4Service()
        {
            if ((RenvoraService._serviceCore == null) || (RenvoraService._serviceCore.RenvoraPlant == null) || (RenvoraService._serviceCore.RenvoraPlant.PlantValues == null))
            {
                // The logged and the thrown text are built the same way, e.g.
                // "GetRealTimeValues4Service - " followed by the busy message, so a log entry
                // matches what the client receives.
                Tracer.Trace(TraceLevel.ERROR, this, (MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get()), null);
                throw new PlantException((MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get()));
            }
          
            return RenvoraService._serviceCore.RenvoraPlant.PlantValues.GetRealTimeValues4Service();
        }


        /// <summary>
        /// Returns the non-generic Queue produced by PlantValues; this layer does not fix or check
        /// its element type.
        /// </summary>
        public Queue GetLastNResValues()
        {

            if ((RenvoraService._serviceCore == null) || (RenvoraService._serviceCore.RenvoraPlant == null) || (RenvoraService._serviceCore.RenvoraPlant.PlantValues == null))
            {
                Tracer.Trace(TraceLevel.ERROR, this, (MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get()), null);
                throw new PlantException((MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get()));
            }

            return RenvoraService._serviceCore.RenvoraPlant.PlantValues.GetLastNResValues();
        }

        /// <summary>
        /// Same guard as GetLastNResValues; the object[] comes straight from PlantValues without
        /// conversion here.
        /// </summary>
        public object[] GetLastNResValuesArray()
        {

            if ((RenvoraService._serviceCore == null) || (RenvoraService._serviceCore.RenvoraPlant == null) || (RenvoraService._serviceCore.RenvoraPlant.PlantValues == null))
            {
                Tracer.Trace(TraceLevel.ERROR, this, (MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get()), null);
                throw new PlantException((MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get()));
            }

            return RenvoraService._serviceCore.RenvoraPlant.PlantValues.GetLastNResValuesArray();
        }


        /// <summary>
        /// alarmTimeFilter is passed through unchanged, so any range check or meaning is left to
        /// PlantValues.
        /// </summary>
        public Collection<VirtualResource4Service> GetRealTimeValuesTimeFiltered4Service(int alarmTimeFilter)
        {
            if ((RenvoraService._serviceCore == null) || (RenvoraService._serviceCore.RenvoraPlant == null) || (RenvoraService._serviceCore.RenvoraPlant.PlantValues == null))
            {
                Tracer.Trace(TraceLevel.ERROR, this, (MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get()), null);
                throw new PlantException((MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get()));
            }
            return RenvoraService._serviceCore.RenvoraPlant.PlantValues.GetRealTimeValuesTimeFiltered4Service(alarmTimeFilter);
        }

        /// <summary>
        /// The filter DTO is forwarded as is, including null, because this layer does no
        /// validation.
        /// </summary>
        public AlarmStatusDTO4Service ServiceAlarmStatus4Service(AlarmStatusFilterDTO4Service ASFilterDTO)
        {
            if ((RenvoraService._serviceCore == null) || (RenvoraService._serviceCore.RenvoraPlant == null) || (RenvoraService._serviceCore.RenvoraPlant.PlantValues == null))
            {
                Tracer.Trace(TraceLevel.ERROR, this, (MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get()), null);
                throw new PlantException((MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get()));
            }
            return RenvoraService._serviceCore.RenvoraPlant.PlantValues.ServiceAlarmStatus4Service(ASFilterDTO);
        }

        public void KeepAlive()
        {
            // PlantValues is required here as well, even though only RenvoraPlant.KeepAlive is
            // called. A plant without values therefore makes this throw, while the status
            // service's KeepAlive would succeed.
            if ((RenvoraService._serviceCore == null) || (RenvoraService._serviceCore.RenvoraPlant == null) || (RenvoraService._serviceCore.RenvoraPlant.PlantValues == null))
            {
                throw new PlantException(MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
            }
            RenvoraService._serviceCore.RenvoraPlant.KeepAlive();
        }
    }
}
