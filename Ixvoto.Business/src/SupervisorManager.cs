/*
 * Gives process-wide access to supervisor status queries through one lazily created
 * SupervisorManager, which forwards to a proxy chosen from the static Type; callers can tear it
 * down with ResetInstance. After ResetInstance closes the current proxy and clears the cached
 * instance, the next read of Instance builds a new manager from whatever Type holds at that point,
 * which is how a Type change takes effect.
 */
using System;

using Ixvoto.Business.Interfaces;
using Ixvoto.Enums;

namespace Ixvoto.Business
{
    public class SupervisorManager : ISupervisorManager
    {
        #region Private Variables
        private static ManagerType _type = ManagerType.Undefined;
        private static ISupervisorManager _specializedManager = null;
        private static ISupervisorManager _manager = null;
		private static object _syncLock = new object();
        #endregion

        #region Contructors, Destructor
        /// <summary>
        /// Return the type of the manager.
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
        /// Return the instance of the manager.
        /// </summary>
        public static ISupervisorManager Instance
        {
            get 
            {
				lock(_syncLock)
				{
					if (_manager == null)
					{
						_manager = new SupervisorManager(_type);
					} 
				}
                return _manager;
            }
        }
        public static void ResetInstance()
        {
			lock(_syncLock)
			{
				// Does nothing when no instance exists. Otherwise the proxy is closed before
				// _manager is cleared, and _specializedManager keeps the closed proxy until a
				// constructor run assigns a new one.
				if (_manager != null)
				{
					if (_specializedManager != null)
						_specializedManager.CloseManager();

					_manager = null;
				}
			}
        }
        /// <summary>
        /// SupervisorManager constructor.
        /// </summary>
        /// <param name="type">Manager type</param>
        private SupervisorManager(ManagerType type)
        {            
            _type = type;

            switch (_type)
            {
				case ManagerType.Undefined:
					_specializedManager = null;
					break;
				case ManagerType.Renvoraion:
					_specializedManager = new SupervisorManagerRenvoraProxy();
					break;
				case ManagerType.Compact:
					_specializedManager = new SupervisorManagerCompactProxy();
					break;					
			}
        }
        #endregion

        #region ISupervisorManager Members
        /// <summary>
        /// Standard method.
        /// </summary>>
        public ServiceStatus GetServiceStatus()
        {
			// Each status query goes straight to the proxy; with Type Undefined the proxy is null
			// and the call throws NullReferenceException.
			return _specializedManager.GetServiceStatus();
        }
        /// <summary>
        /// Standard method.
        /// </summary>
		public DataAcquisitionStatus GetDataAcquisitionStatus()
        {
			return _specializedManager.GetDataAcquisitionStatus();
        }
		/// <summary>
        /// Standard method.
        /// </summary>
		public string GetSiteName()
		{
			return _specializedManager.GetSiteName();
		}
		/// <summary>
		/// Standard Method.
		/// </summary>
		public AlarmsStatus GetAlarmsStatus()
		{
			return _specializedManager.GetAlarmsStatus();
		}
		/// <summary>
		/// Closes the proxy but leaves _manager cached, so Instance keeps returning this manager
		/// with its closed proxy; ResetInstance is the path that also drops the instance.
		/// </summary>
		public void CloseManager()
		{
			_specializedManager.CloseManager();
		}

        #endregion      
    }
}
