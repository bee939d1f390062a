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

        private static object _syncLock = new object();

        private static ManagerType _type = ManagerType.None;
        private static IRealTimeManager _specializedManager = null;
        private static IRealTimeManager _manager = null;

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
                return _manager;
            }
        }
        #endregion


        #region Constructors

        private RealTimeManager(ManagerType type)
        {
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

                default:
                    break;
            }
        }
        #endregion


        #region Public Functions

        public Collection<VirtualResource> GetRealTimeValues()
        {
            return _specializedManager.GetRealTimeValues();
        }

        public Queue GetLastNResValues()
        {
            return _specializedManager.GetLastNResValues();
        }

        /// <summary>
        /// alarmTimeFilter is passed through unchanged; its unit and meaning are defined by the
        /// specialized manager.
        /// </summary>
        public Collection<VirtualResource> GetRealTimeValuesTimeFiltered(int alarmTimeFilter)
        {
            return _specializedManager.GetRealTimeValuesTimeFiltered(alarmTimeFilter);
        }

        public AlarmStatusDTO ServiceAlarmStatus(AlarmStatusFilterDTO ASFilterDTO)
        {
            return _specializedManager.ServiceAlarmStatus(ASFilterDTO);
        }
        #endregion
    }
}
