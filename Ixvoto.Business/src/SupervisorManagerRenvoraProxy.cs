/*
 * Implements ISupervisorManager by delegating to the instance that
 * ManagerHelper.ManagerProxyFactory builds from the Renvora proxy assembly in the constructor;
 * each status query returns the inner result unchanged.
 */
using Ixvoto.Enums;
using Ixvoto.BusinessObjects;
using Ixvoto.Business.Interfaces;

namespace Ixvoto.Business
{
    /// <summary>
    /// Forwards supervisor status queries to the implementation in the Renvora proxy assembly.
    /// </summary>
    class SupervisorManagerRenvoraProxy : ISupervisorManager
    {

        #region Fields

        /// <summary>
        /// Null if the proxy assembly has no type implementing ISupervisorManager, since GetManager
        /// then returns default(T).
        /// </summary>
        private ISupervisorManager _supervisorManager = null;

        #endregion


        #region Constructors

        public SupervisorManagerRenvoraProxy()
        {
            _supervisorManager = ManagerHelper.ManagerProxyFactory.GetManager<ISupervisorManager>(ManagerHelper.ManagerProxyFactory.RENVORA_PROXY_ASSEMBLY);
        }

        #endregion


        #region Public Functions
        /// <summary>
        /// CloseManager is forwarded but leaves _supervisorManager set, so later calls still reach
        /// the same inner instance.
        /// </summary>
        public void CloseManager()
        {
            _supervisorManager.CloseManager();
        }
        public ServiceStatus GetServiceStatus()
        {
            return _supervisorManager.GetServiceStatus();
        }
        public DataAcquisitionStatus GetDataAcquisitionStatus()
        {
            return _supervisorManager.GetDataAcquisitionStatus();
        }
        public string GetSiteName()
        {
            return _supervisorManager.GetSiteName();
        }
        public AlarmsStatus GetAlarmsStatus()
        {
            return _supervisorManager.GetAlarmsStatus();
        }
        #endregion
    }
}
