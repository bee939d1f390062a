/*
 * Gives one process-wide entry point for running SQL script files, routed to a back end chosen
 * from the static Type. The first read of Instance builds the single object under a lock and
 * passes it the current Type. The constructor then picks a Renvora or compact-supervisor proxy.
 * ExecuteFile forwards its arguments to that proxy. Type must be set before the first read; with
 * none, or an unlisted value, ExecuteFile throws NullReferenceException.
 */
using Ixvoto.Enums;
using Ixvoto.Common;
using Ixvoto.Business.Interfaces;

namespace Ixvoto.Business
{
    public class ExecuteSqlScriptManager : IExecuteSqlScriptManager
    {
        #region Type

        private static ManagerType _type = ManagerType.none;

        public static ManagerType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        #endregion Type

        #region Specialized Manager

        private static IExecuteSqlScriptManager _specializedManager = null;

        #endregion Specialized Manager

        #region Singleton

        private static IExecuteSqlScriptManager _manager = null;

        public static IExecuteSqlScriptManager Instance 
        {
            get 
            {
                lock (syncLock)
                {
                    if (_manager == null)
                    {
                        // The constructor writes its argument back to _type, and since the
                        // argument is _type itself, the stored value is unchanged.
                        _manager = new ExecuteSqlScriptManager(_type);
                    }
                }
                return _manager;
            }
        }

        private static object syncLock = new object();

        private ExecuteSqlScriptManager(ManagerType type)
        {
            _type = type;

            // Unlisted values leave the back end null, the same as none.
            switch (_type)
            {
                case ManagerType.none:
                    _specializedManager = null;
                    break;
                case ManagerType.renvora:
                    _specializedManager = new ExecuteSqlScriptManagerRenvoraProxy();
                    break;
                case ManagerType.compactSupervisor:
                    _specializedManager = new ExecuteSqlScriptManagerCompactProxy();
                    break;
                // default: do not instantiate an invalid specialized manager 
                //          - the _specializedManager variable will remain null 
           }
        }

        #endregion Singleton

        #region IExecuteSqlScriptManager Members

        public bool ExecuteFile(string user, string password, string fileName, bool showLogFile)
        {
            // The user, password, file name and log flag reach the back end unchanged, with no
            // null check on the back end itself.
            return _specializedManager.ExecuteFile(user, password, fileName, showLogFile);
        }

        #endregion IExecuteSqlScriptManager Members    
           
    }
}
