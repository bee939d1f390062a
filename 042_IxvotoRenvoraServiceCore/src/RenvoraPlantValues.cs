using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Reflection;
using Ixvoto.BusinessObjects;
using Ixvoto.Enums;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Persistence;
using Ixvoto.Renvora.Service.Common;
using Ixvoto.Renvora.Service.COMWrapper;
using Ixvoto.Trace;

namespace Ixvoto.Renvora.Service.Core
{
    /// <summary>
    /// Renvora Plant values: the last values the collected data manager holds for the resources of
    /// the plant, the history of the last values, the alarm status of the resources and the
    /// overall alarm state of the plant.
    /// </summary>
    public class RenvoraPlantValues : IRenvoraPlantValues
    {
        /// <summary>
        /// Alarm transitions still open (state 1): not confirmed first, so the first row tells the
        /// plant state.
        /// </summary>
        private const string SELECT_OPEN_ALARMS =
            "SELECT ConfirmatorPhDestID FROM FlashAlarms WHERE AlarmState = 1 ORDER BY ConfirmatorPhDestID";

        private ServiceContainer _serviceContainer;

        #region Constructor

        public RenvoraPlantValues(ServiceContainer serviceContainer)
        {
            _serviceContainer = serviceContainer;
        }

        #endregion Constructor

        #region IRenvoraPlantValues Members

        public Collection<VirtualResource4Service> GetRealTimeValues4Service()
        {
            return GetValues(DateTime.MinValue);
        }

        public Queue GetLastNResValues()
        {
            Queue values = _serviceContainer.CdmManager.LastNResValues;
            return values == null ? new Queue() : new Queue(values);
        }

        public Object[] GetLastNResValuesArray()
        {
            return GetLastNResValues().ToArray();
        }

        /// <summary>
        /// Only the values collected in the last alarmTimeFilter minutes.
        /// </summary>
        public Collection<VirtualResource4Service> GetRealTimeValuesTimeFiltered4Service(int alarmTimeFilter)
        {
            return GetValues(DateTime.Now.AddMinutes(-alarmTimeFilter));
        }

        /// <summary>
        /// The last stored value of each resource, added to the values the client already has.
        /// </summary>
        public AlarmStatusDTO4Service ServiceAlarmStatus4Service(AlarmStatusFilterDTO4Service ASFilterDTO)
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantValues), MethodBase.GetCurrentMethod().Name);
                AlarmStatusFilterDTO filter = DTOConverter.Convert<AlarmStatusFilterDTO>(ASFilterDTO);
                if (filter.ResourcesCache == null)
                {
                    filter.ResourcesCache = new Dictionary<int, CdmValue>();
                }
                AlarmStatusDTO alarmStatus = new DataAlarmStatus().Run(filter);
                Tracer.Exiting(typeof(RenvoraPlantValues), MethodBase.GetCurrentMethod().Name);
                return DTOConverter.Convert<AlarmStatusDTO4Service>(alarmStatus);
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, e);
                throw new PlantException(e);
            }
        }

        #endregion IRenvoraPlantValues Members

        /// <summary>
        /// Active while an alarm is open and not confirmed, Confirmed while the open alarms are all
        /// confirmed, Ended when none is open.
        /// </summary>
        public AlarmsStatus GetAlarmsStatus()
        {
            using (SqlConnection connection = ADONETHelper.SQLServer.GetConnection(DataSourceType.RenvoraAcquiredDB))
            using (SqlCommand command = new SqlCommand(SELECT_OPEN_ALARMS, connection))
            {
                object confirmator = command.ExecuteScalar();
                if (confirmator == null || confirmator == DBNull.Value)
                {
                    return AlarmsStatus.Ended;
                }
                return Convert.ToInt32(confirmator) == 0 ? AlarmsStatus.Active : AlarmsStatus.Confirmed;
            }
        }

        private Collection<VirtualResource4Service> GetValues(DateTime since)
        {
            Collection<VirtualResource4Service> result = new Collection<VirtualResource4Service>();
            Dictionary<int, CdmValue> cache = _serviceContainer.CdmManager.CacheValues;
            if (cache == null || _serviceContainer.Resources == null)
            {
                return result;
            }
            foreach (PhysicalResource resource in _serviceContainer.Resources)
            {
                CdmValue value;
                bool known = cache.TryGetValue(resource.Id, out value);
                if (known && value.ResourceTimestamp < since)
                {
                    continue;
                }
                VirtualResource4Service virtualResource = new VirtualResource4Service();
                virtualResource.ResourceId = resource.Id;
                virtualResource.ResourceCode = resource.ResourceCode;
                virtualResource.ResourceType = resource.ResourceType;
                virtualResource.InstrumentId = resource.Device != null ? resource.Device.Id : 0;
                virtualResource.InstNoLink = !known;
                virtualResource.ResourceValue = known ? value.ResourceValue : 0;
                virtualResource.ResourceValue4Layout = virtualResource.ResourceValue;
                virtualResource.InstrumentName = resource.Device != null ? resource.Device.Name : string.Empty;
                virtualResource.ResourceName = resource.Name;
                virtualResource.ResourceMeasureUnit = resource.MeasureUnitId;
                virtualResource.ResourceStandByFlag = resource.StandByFlag;
                result.Add(virtualResource);
            }
            return result;
        }
    }
}
