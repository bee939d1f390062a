/*
 * Gives the networks grid one shared object for reading the site tree of networks, devices and
 * resources, saving edits and scans, and confirming alarms. Each call is forwarded unchanged to a
 * manager from the proxy factory. The static Type must be set before the first Instance read,
 * which builds the only instance and fixes the delegate; later Type changes don't rebuild it. Only
 * RenvoraProxy yields a delegate.
 */
using System;

using Ixvoto.Business;
using Ixvoto.Enums;

namespace Ixvoto.Presentation.Common
{
    /// <summary>
    /// The networks grid's access to the site, through the implementation the Type selects: with
    /// the Renvora proxy, the INetworksGridManager found in Ixvoto.Renvora.Business.dll.
    /// </summary>
    public class NetworksGridManager : INetworksGridManager
    {
        #region Private Variables
        private static ManagerType _type = ManagerType.None;
        /// <summary>
        /// Null unless the instance was built with RenvoraProxy; every member below dereferences it
        /// without a check, so with any other type each call throws NullReferenceException.
        /// </summary>
        private static INetworksGridManager _specializedManager = null;
        private static INetworksGridManager _manager = null;
        private static object _syncLock = new object();
        #endregion

        #region Contructors, Destructor
        public static ManagerType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public static INetworksGridManager Instance
        {
            get
            {
                lock (_syncLock)
                {
                    if (_manager == null)
                    {
                        _manager = new NetworksGridManager(_type);
                    }
                }
                return _manager;
            }
        }

        private NetworksGridManager(ManagerType type)
        {
            _type = type;

            switch (_type)
            {
                case ManagerType.RenvoraProxy:
                    // Uses the assembly name constant the factory itself defines, where the
                    // accounts manager names its file directly.
                    _specializedManager = ManagerHelper.ManagerProxyFactory.GetManager<INetworksGridManager>(ManagerHelper.ManagerProxyFactory.RENVORA_BUSINESS_ASSEMBLY);
                    break;
                default:
                    _specializedManager = null;
                    break;
            }
        }
        #endregion

        #region INetworksGridManager Members
        /// <summary>
        /// The two GetSiteDTO overloads each forward to the delegate's overload with the same
        /// parameters; the three-flag form supplies no value for activeAlarmsOnly here.
        /// </summary>
        public NetworksGridSiteDTO GetSiteDTO(bool activeOnly, string cultureCode, bool alarmsOnly)
        {
            return _specializedManager.GetSiteDTO(activeOnly, cultureCode, alarmsOnly);
        }

        public NetworksGridSiteDTO GetSiteDTO(bool activeOnly, string cultureCode, bool alarmsOnly, bool activeAlarmsOnly)
        {
            return _specializedManager.GetSiteDTO(activeOnly, cultureCode, alarmsOnly, activeAlarmsOnly);
        }

        /// <summary>
        /// The period bounds reach the delegate as given; no check that from precedes to is made
        /// here.
        /// </summary>
        public NetworksGridSiteDTO GetAggregatedSiteDTO(DateTime from, DateTime to, string cultureCode)
        {
            return _specializedManager.GetAggregatedSiteDTO(from, to, cultureCode);
        }

        public NetworksGridDeviceDTO GetDeviceDTO(string id, string cultureCode)
        {
            return _specializedManager.GetDeviceDTO(id, cultureCode);
        }

        public void SaveSite(NetworksGridPostedSiteInfo postedInfo, LogicalDataChange logicalDataChange)
        {
            _specializedManager.SaveSite(postedInfo, logicalDataChange);
        }

        public void ConfirmAlarm(string alarmId)
        {
            _specializedManager.ConfirmAlarm(alarmId);
        }

        public NetworksGridSiteDTO ScanSite(NetworksGridPostedSiteInfo scanInfo, string cultureCode)
        {
            return _specializedManager.ScanSite(scanInfo, cultureCode);
        }

        public void SaveScannedSite(NetworksGridPostedSiteInfo postedInfo)
        {
            _specializedManager.SaveScannedSite(postedInfo);
        }
        #endregion
    }
}
