/*
 * Gives process-wide access to licence queries through one lazily created LicenceManager, whose
 * calls go to a proxy picked from the static Type. Type must be set before Instance is first read:
 * the constructor reads it once, and later changes replace neither the cached instance nor its
 * proxy.
 */
using System;
using Ixvoto.BusinessObjects;

using Ixvoto.Enums;
using Ixvoto.Business.Interfaces;


namespace Ixvoto.Business
{
    public class LicenceManager : ILicenceManager
    {
        #region Private Variables
        private static ManagerType _type = ManagerType.Undefined;
        private static ILicenceManager _specializedManager = null;
        private static ILicenceManager _manager = null;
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
        public static ILicenceManager Instance
        {
            get 
            {
				// The lock makes concurrent first reads build only one LicenceManager and one
				// proxy.
				lock(_syncLock)
				{
					if (_manager == null)
					{
						_manager = new LicenceManager(_type);
					} 
				}
                return _manager;
            }
        }
        /// <summary>
        /// LicenceManager constructor.
        /// </summary>
        /// <param name="type">Manager type</param>
        private LicenceManager(ManagerType type)
        {            
            _type = type;

            // Undefined stores null, so every licence call then throws NullReferenceException; a
            // ManagerType value not listed here leaves _specializedManager as it was.
            switch (_type)
            {
				case ManagerType.Undefined:
					_specializedManager = null;
					break;
				case ManagerType.Renvoraion:
					_specializedManager = new LicenceManagerRenvoraProxy();
					break;
				case ManagerType.Compact:
					_specializedManager = new LicenceManagerCompactProxy();
					break;					
			}
        }
        #endregion

        #region ILicenceManager Members
        /// <summary>
        /// Standard method.
        /// </summary>>
        public int GetLicensedControllers()
        {
			// The controller count and the permissions both come from the same proxy chosen at
			// construction.
			return _specializedManager.GetLicensedControllers();
        }
        /// <summary>
        /// Standard method.
        /// </summary>
        public LicencePermissions GetLicensePermissions()
        {
            return _specializedManager.GetLicensePermissions();
        }
        #endregion
    }
}
