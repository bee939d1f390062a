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
using RealTimeAlarmData = Ixvoto.Constants.DataTableConstants.RealTimeAlarmData;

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
                alarmStatus.AlarmStatusData = GetAlarmStatusData(ASFilterDTO.TimeSpan);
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

        /// <summary>
        /// The alarm resources of the plant with their last alarm (the real-time alarm data table):
        /// those still open, and those whose last change falls in the last minutes given (all of
        /// them with -1). An open alarm is active until it is confirmed; a device takes the highest
        /// state of its resources (active, then confirmed, then ended). Dates not set are MinValue.
        /// </summary>
        private static System.Data.DataTable GetAlarmStatusData(int minutes)
        {
            Ixvoto.Renvora.Business.DBManager db = new Ixvoto.Renvora.Business.DBManager();
            System.Data.DataTable alarms = db.GetAlarmStatus();
            System.Data.DataTable network = db.GetVirtualNetworkAll();

            System.Data.DataTable table = new System.Data.DataTable(RealTimeAlarmData.TableName);
            table.Columns.Add(RealTimeAlarmData.DEVICE_ID, typeof(int));
            table.Columns.Add(RealTimeAlarmData.DEVICE_NAME, typeof(string));
            table.Columns.Add(RealTimeAlarmData.DEVICE_NO_LINK, typeof(bool));
            table.Columns.Add(RealTimeAlarmData.DEVICE_ALARM_STATUS, typeof(int));
            table.Columns.Add(RealTimeAlarmData.RESOURCE_ID, typeof(int));
            table.Columns.Add(RealTimeAlarmData.RESOURCE_NAME, typeof(string));
            table.Columns.Add(RealTimeAlarmData.RESOURCE_ALARM_STATUS, typeof(int));
            table.Columns.Add(RealTimeAlarmData.ALARM_BEGIN_TIMESTAMP, typeof(DateTime));
            table.Columns.Add(RealTimeAlarmData.ALARM_CONFIRMED_TIMESTAMP, typeof(DateTime));
            table.Columns.Add(RealTimeAlarmData.ALARM_END_TIMESTAMP, typeof(DateTime));

            DateTime since = minutes < 0 ? DateTime.MinValue : DateTime.Now.AddMinutes(-minutes);
            List<int> listed = new List<int>();
            // The rows of a resource come newest first: its first row is its last alarm.
            foreach (System.Data.DataRow alarm in alarms.Rows)
            {
                int resourceId = Convert.ToInt32(alarm["ResourceId"]);
                System.Data.DataRow[] resource = network.Select("ID_VirtualResource = " + resourceId);
                bool open = Convert.ToInt32(alarm["AlarmState"]) == 1;
                DateTime changed = Convert.ToDateTime(alarm["CurrTimeStamp"]);
                if (listed.Contains(resourceId) || resource.Length == 0 || (!open && changed < since))
                {
                    continue;
                }
                listed.Add(resourceId);

                AlarmsStatus state = !open ? AlarmsStatus.Ended
                    : (Convert.ToInt32(alarm["ConfirmationId"]) == 0 ? AlarmsStatus.Active : AlarmsStatus.Confirmed);
                System.Data.DataRow row = table.NewRow();
                row[RealTimeAlarmData.DEVICE_ID] = resource[0]["ID_VirtualInstrument"];
                row[RealTimeAlarmData.DEVICE_NAME] = resource[0]["InstName"];
                row[RealTimeAlarmData.DEVICE_NO_LINK] = false;
                row[RealTimeAlarmData.DEVICE_ALARM_STATUS] = (int)state;
                row[RealTimeAlarmData.RESOURCE_ID] = resourceId;
                row[RealTimeAlarmData.RESOURCE_NAME] = resource[0]["ResName"];
                row[RealTimeAlarmData.RESOURCE_ALARM_STATUS] = (int)state;
                row[RealTimeAlarmData.ALARM_BEGIN_TIMESTAMP] = open ? changed : DateOrMin(alarm["PrevTimeStamp"]);
                row[RealTimeAlarmData.ALARM_CONFIRMED_TIMESTAMP] = state == AlarmsStatus.Confirmed ? DateOrMin(alarm["ConfirmedTimeStamp"])
                    : (open ? DateTime.MinValue : DateOrMin(alarm["ConfirmedTimeStampPrev"]));
                row[RealTimeAlarmData.ALARM_END_TIMESTAMP] = open ? DateTime.MinValue : changed;
                table.Rows.Add(row);
            }

            // A device takes the highest state of its resources.
            foreach (System.Data.DataRow row in table.Rows)
            {
                foreach (System.Data.DataRow other in table.Select(RealTimeAlarmData.DEVICE_ID + " = " + row[RealTimeAlarmData.DEVICE_ID]))
                {
                    int otherState = Convert.ToInt32(other[RealTimeAlarmData.RESOURCE_ALARM_STATUS]);
                    if (otherState > Convert.ToInt32(row[RealTimeAlarmData.DEVICE_ALARM_STATUS]))
                        row[RealTimeAlarmData.DEVICE_ALARM_STATUS] = otherState;
                }
            }
            return table;
        }

        private static DateTime DateOrMin(object value)
        {
            return value == null || value == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(value);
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
