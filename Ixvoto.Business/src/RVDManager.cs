/*
 * Gives process-wide access to RVD mode control, display and mask status reads, and mouse event
 * forwarding through one lazily created RVDManager. Every call passes its networkHandle and
 * address pair on to a proxy chosen in the private constructor from the static Type:
 * RVDManagerRenvoraProxy, RVDManagerCompactProxy, or null for Undefined. Type must be set before
 * Instance is first read; changing it afterwards leaves the cached instance and its proxy as they
 * were.
 */
using System;
using Ixvoto.Enums;
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;

namespace Ixvoto.Business
{
    public class RVDManager : IRVDManager
    {
        #region Private Variables
        /// <summary>
        /// Read only when Instance builds the single RVDManager; the constructor then writes the
        /// same value back.
        /// </summary>
        private static ManagerType _type = ManagerType.Undefined;
        private static IRVDManager _specializedManager = null;
        private static IRVDManager _manager = null;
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
        public static IRVDManager Instance
        {
            get
            {
				// The null check sits inside the lock, so concurrent first callers cannot build
				// two managers and two proxies.
				lock(_syncLock)
				{
					if (_manager == null)
					{
						_manager = new RVDManager(_type);
					} 
				}
                return _manager;
            }
        }
        /// <summary>
        /// RVDManager constructor.
        /// </summary>
        /// <param name="type">Manager type</param>
        private RVDManager(ManagerType type)
        {
            _type = type;

            // A ManagerType not covered here leaves _specializedManager at its previous value,
            // which is null on the first build.
            switch (_type)
            {
                case ManagerType.Undefined:
                    _specializedManager = null;
                    break;
                case ManagerType.Renvoraion:
                    _specializedManager = new RVDManagerRenvoraProxy();
                    break;
                case ManagerType.Compact:
                    _specializedManager = new RVDManagerCompactProxy();
                    break;
            }
        }
        #endregion

        #region IRVDManager Members
        /// <summary>
        /// Standard method.
        /// </summary>>
        public void StartRVDMode(int networkHandle, int address, string maskFolder, string fileName)
        {
            // No arguments are checked here; maskFolder and fileName go to the proxy exactly as
            // given.
            _specializedManager.StartRVDMode(networkHandle, address, maskFolder, fileName);
        }

        /// <summary>
        /// Standard method.
        /// </summary>>
        public void StopRVDMode(int networkHandle, int address)
        {
            _specializedManager.StopRVDMode(networkHandle, address);
        }

        /// <summary>
        /// Standard method.
        /// </summary>>
        public DisplayRVD GetDisplayRVD(int networkHandle, int address)
        {
            return _specializedManager.GetDisplayRVD(networkHandle, address);
        }

        /// <summary>
        /// Standard method.
        /// </summary>>
        public MaskStatusRVD GetMaskStatusRVD(int networkHandle, int address, string factoryCode)
        {
            return _specializedManager.GetMaskStatusRVD(networkHandle, address, factoryCode);
        }
        /// <summary>
        /// Standard method.
        /// </summary>>
        public void ExecuteMouseDownRVD(int networkHandle, int address, string functionCode, string timestamp)
        {
            // ExecuteMouseDownRVD and ExecuteMouseClickRVD share the same signature and are told
            // apart only by which proxy method receives the call.
            _specializedManager.ExecuteMouseDownRVD(networkHandle, address, functionCode, timestamp);
        }
        /// <summary>
        /// Standard method.
        /// </summary>>
        public void ExecuteMouseClickRVD(int networkHandle, int address, string functionCode, string timestamp)
        {
            _specializedManager.ExecuteMouseClickRVD(networkHandle, address, functionCode, timestamp);
        }

        #endregion      
    }
}
