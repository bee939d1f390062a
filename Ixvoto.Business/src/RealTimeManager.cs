/*
 * Picks one real-time data provider from the static Type setting and sends every query to it
 * through a single lazily built instance. Callers set Type first and then read Instance. The first
 * read builds the object under a lock, and the constructor maps the type to a proxy implementation
 * held in a static field. Each of the four query methods passes its argument through and returns
 * the provider's result unchanged. The class also republishes the real-time alarm table's column
 * names as constants.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections;

using Ixvoto.Enums;
using Ixvoto.BusinessObjects;
using Ixvoto.Business.Interfaces;

namespace Ixvoto.Business
{
    /// <summary>
    /// Singleton facade that forwards real-time queries to the implementation chosen by Type.
    /// </summary>
    public class RealTimeManager : IRealTimeManager
    {

        #region Private

        /// <summary>
        /// Guards the lazy construction in Instance so that only one RealTimeManager is ever built.
        /// </summary>
        private static object _syncLock = new object();

        /// <summary>
        /// Read by Instance only on the first call. If Type was never set, the default None yields
        /// an instance with no provider.
        /// </summary>
        private static ManagerType _type = ManagerType.None;
        /// <summary>
        /// Shared by all query methods. Because it is static, every caller of Instance reaches the
        /// same provider.
        /// </summary>
        private static IRealTimeManager _specializedManager = null;
        /// <summary>
        /// Cached result of Instance. No shown code resets it, so after the first read it never
        /// changes.
        /// </summary>
        private static IRealTimeManager _manager = null;

        #endregion
                               

        #region Real-time data table columns

        // The columns of the real-time alarm data table (DataTableConstants.RealTimeAlarmData)
        // by the names the pages use.
        public const string RT_WSROW_INSTRUMENT_ID = Ixvoto.Constants.DataTableConstants.RealTimeAlarmData.DEVICE_ID;
        public const string RT_WSROW_INSTRUMENT_NAME = Ixvoto.Constants.DataTableConstants.RealTimeAlarmData.DEVICE_NAME;
        public const string RT_WSROW_INSTRUMENT_NO_LINK = Ixvoto.Constants.DataTableConstants.RealTimeAlarmData.DEVICE_NO_LINK;
        public const string RT_WSROW_INSTRUMENT_ALARM_STATUS = Ixvoto.Constants.DataTableConstants.RealTimeAlarmData.DEVICE_ALARM_STATUS;
        public const string RT_WSROW_INSTRUMENT_COMPRESSOR_STATUS = Ixvoto.Constants.DataTableConstants.RealTimeAlarmData.DEVICE_COMPRESSOR_STATUS;
        public const string RT_WSROW_INSTRUMENT_DEFROST_STATUS = Ixvoto.Constants.DataTableConstants.RealTimeAlarmData.DEVICE_DEFROST_STATUS;
        public const string RT_WSROW_INSTRUMENT_FAN_STATUS = Ixvoto.Constants.DataTableConstants.RealTimeAlarmData.DEVICE_FAN_STATUS;
        public const string RT_WSROW_INSTRUMENT_DOOR_OPEN_STATUS = Ixvoto.Constants.DataTableConstants.RealTimeAlarmData.DEVICE_DOOR_OPEN_STATUS;
        public const string RT_WSROW_RESOURCE_ID = Ixvoto.Constants.DataTableConstants.RealTimeAlarmData.RESOURCE_ID;
        public const string RT_WSROW_RESOURCE_ALARM_STATUS = Ixvoto.Constants.DataTableConstants.RealTimeAlarmData.RESOURCE_ALARM_STATUS;
        public const string RT_WSROW_RESOURCE_STAND_BY_FLAG = Ixvoto.Constants.DataTableConstants.RealTimeAlarmData.RESOURCE_STAND_BYFLAG;
        public const string RT_WSROW_RESOURCE_TYPE = Ixvoto.Constants.DataTableConstants.RealTimeAlarmData.RESOURCE_TYPE;
        public const string RT_WSROW_RESOURCE_VALUE = Ixvoto.Constants.DataTableConstants.RealTimeAlarmData.RESOURCE_VALUE;
        public const string RT_WSROW_RESOURCE_MEASURE_UNIT = Ixvoto.Constants.DataTableConstants.RealTimeAlarmData.RESOURCE_MU;
        public const string RT_INSTRUMENT_LINK_IMAGE_URL = Ixvoto.Constants.DataTableConstants.RealTimeAlarmData.DEVICE_LINK_IMAGE_URL;
        public const string RT_INSTRUMENT_ALARM_IMAGE_URL = Ixvoto.Constants.DataTableConstants.RealTimeAlarmData.DEVICE_ALARM_IMAGE_URL;
        public const string RT_INSTRUMENT_COMPRESSOR_IMAGE_URL = Ixvoto.Constants.DataTableConstants.RealTimeAlarmData.DEVICE_COMPRESSOR_IMAGE_URL;
        public const string RT_INSTRUMENT_DEFROST_IMAGE_URL = Ixvoto.Constants.DataTableConstants.RealTimeAlarmData.DEVICE_DEFROST_IMAGE_URL;
        public const string RT_INSTRUMENT_FAN_IMAGE_URL = Ixvoto.Constants.DataTableConstants.RealTimeAlarmData.DEVICE_FAN_IMAGE_URL;
        public const string RT_INSTRUMENT_DOOR_IMAGE_URL = Ixvoto.Constants.DataTableConstants.RealTimeAlarmData.DEVICE_DOOR_IMAGE_URL;
        public const string RT_RESOURCE_IMAGE_URL = Ixvoto.Constants.DataTableConstants.RealTimeAlarmData.RESOURCE_IMAGE_URL;

        #endregion

        #region Public

        /// <summary>
        /// Get/Set the type of manager used
        /// </summary>
        public static ManagerType Type
        {
            get
            {
                return _type;
            }
            set
            {
                // Setting Type after Instance has been read changes only _type. For example, with
                // an instance built as RenvoraProxy, setting CompactProxy later still leaves
                // queries going to the RenvoraProxy implementation.
                _type = value;
            }
        }


        /// <summary>
        /// Get the singleton instance of the RealTimeManager class.
        /// </summary>
        public static IRealTimeManager Instance
        {
            get
            {
                lock (_syncLock)
                {
                    if (_manager == null)
                    {
                        // The constructor writes the static fields, so this call must stay inside
                        // the lock to avoid two threads racing on _specializedManager.
                        _manager = new RealTimeManager(_type);
                    }
                }
                // Returned outside the lock. This is harmless because _manager is never set back
                // to null once assigned.
                return _manager;
            }
        }
        #endregion


        #region Constructors

        private RealTimeManager(ManagerType type)
        {
            // Instance passes _type itself, so this assignment rewrites the field with the value
            // it already holds.
            _type = type;

            switch (_type)
            {
                case ManagerType.None:
                    // With None or an unknown value, every query method throws a
                    // NullReferenceException.
                    _specializedManager = null;
                    break;

                case ManagerType.RenvoraProxy:
                    _specializedManager = new RealTimeManagerRenvoraProxy();
                    break;

                case ManagerType.CompactProxy:
                    _specializedManager = new RealTimeManagerCompactProxy();
                    break;

                // Leaves _specializedManager untouched. On the only construction path it is still
                // at its initial null here.
                default:
                    break;
            }
        }
        #endregion


        #region Public Functions

        public Collection<VirtualResource> GetRealTimeValues()
        {
            // The provider's collection is returned as is, with no copy or null check in this
            // facade.
            return _specializedManager.GetRealTimeValues();
        }

        public Queue GetLastNResValues()
        {
            // Returns a non-generic Queue. Callers must cast its items themselves, since this
            // facade adds no typing.
            return _specializedManager.GetLastNResValues();
        }

        /// <summary>
        /// alarmTimeFilter is passed through unchanged; its unit and meaning are defined by the
        /// specialized manager.
        /// </summary>
        public Collection<VirtualResource> GetRealTimeValuesTimeFiltered(int alarmTimeFilter)
        {
            // Unlike the other queries, this one carries a caller-supplied value, forwarded
            // without range checks, so zero or negative values reach the provider unchanged.
            return _specializedManager.GetRealTimeValuesTimeFiltered(alarmTimeFilter);
        }

        public AlarmStatusDTO ServiceAlarmStatus(AlarmStatusFilterDTO ASFilterDTO)
        {
            // The filter object is passed by reference to the provider, and the provider's DTO is
            // returned without change.
            return _specializedManager.ServiceAlarmStatus(ASFilterDTO);
        }
        #endregion
    }
}
