/*
 * Gives process-wide access to plant information and the development stage string through one
 * lazily created PlantInformationManager, which forwards to a proxy picked from the static Type at
 * construction. Type has to be set before Instance is first read, because the cached instance and
 * its proxy are not rebuilt when Type changes later.
 */
using System;
using Ixvoto.BusinessObjects;

using Ixvoto.Enums;
using Ixvoto.Business.Interfaces;

namespace Ixvoto.Business
{
    public class PlantInformationManager : IPlantInformationManager
    {
        #region Private Variables
        private static ManagerType _type = ManagerType.Undefined;
        private static IPlantInformationManager _specializedManager = null;
        private static IPlantInformationManager _manager = null;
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
        public static IPlantInformationManager Instance
        {
            get 
            {
				lock(_syncLock)
				{
					// Checked inside the lock so that threads racing on the first read share one
					// instance.
					if (_manager == null)
					{
						_manager = new PlantInformationManager(_type);
					} 
				}
                return _manager;
            }
        }
        /// <summary>
        /// PlantInformationManager constructor.
        /// </summary>
        /// <param name="type">Manager type</param>
        private PlantInformationManager(ManagerType type)
        {            
            _type = type;

            // Renvoraion and Compact each get their own proxy, while Undefined stores null, after
            // which both members throw NullReferenceException. Other enum values leave the field
            // untouched.
            switch (_type)
            {
				case ManagerType.Undefined:
					_specializedManager = null;
					break;
				case ManagerType.Renvoraion:
					_specializedManager = new PlantInformationManagerRenvoraProxy();
					break;
				case ManagerType.Compact:
					_specializedManager = new PlantInformationManagerCompactProxy();
					break;					
			}
        }
        #endregion

        #region IPlantInformationManager Members
        /// <summary>
        /// Standard method.
        /// </summary>>
        public PlantInformation GetPlantInformation()
        {
            return _specializedManager.GetPlantInformation();
        }
        /// <summary>
        /// Standard method.
        /// </summary>>
        public string GetDevelopmentStage()
        {
            // Served by the same proxy as GetPlantInformation, since both read the one
            // _specializedManager set at construction.
            return _specializedManager.GetDevelopmentStage();
        }
        #endregion
   }
}
