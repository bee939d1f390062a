using System;
using Ixvoto.BusinessObjects.Authentication;
using Ixvoto.Enums;
using Ixvoto.Business.Interfaces;

namespace Ixvoto.Business
{
    /// <summary>
    /// Call user management operations. Determines which type of manager 
    /// should be created and returns its reference. 
    /// </summary>
    public class AuthenticationManager : IAuthenticationManager
    {
        /// <summary>
        /// Gets or sets the type of the service manager.
        /// </summary>
        /// <value>The type of the service manager.</value>
        public static ManagerType Type
        {
            get
            {
                return _type;
            }
            set
            {
                // Only read when the constructor runs, so a change after first Instance access has
                // no effect.
                _type = value;		
            }
        }


        /// <summary>
        /// Gets the instance of the manager.
        /// </summary>
        /// <value>The instance of the manager.</value>
        public static IAuthenticationManager Instance
        {
            get
            {
                // lock the instance synch object
                lock (_syncLock)
                {
                    // Checked inside the lock, so the manager and its proxy are built only once.
                    if (_manager == null)
                    {
                        _manager = new AuthenticationManager(_type);
                    }
                }
                return _manager;
            }

        }
        /// <summary>
        /// Sets the fields early
        /// </summary>
        /// <param name="type">The type of the manager, convert for Renvora, null to get P2K testing</param>
        private AuthenticationManager(ManagerType type)
        {
            // The constructor stores the type it was built with back into the static field.
            _type = type;
            // An unlisted type leaves the proxy null, like Null.
            switch (_type)
            {
                case ManagerType.Null:
                    // With Null, the default here, Login throws on the null proxy.
                    _specializedManager = null;
                break;

                case ManagerType.Renvora:
                    _specializedManager = new AuthenticationManagerRenvoraProxy();
                    break;

                case ManagerType.Compact:
                    _specializedManager = new AuthenticationManagerCompactProxy();
                    break;

            }
        }



        /// <summary>
        /// Check user name and password and return an authentication 
        /// result.
        /// </summary>
        /// <param Name="userName">User name to connect.</param>
        /// <param Name="userPassword">Password.</param>
        /// <param Name="user">The resulting user, null if something went wrong</param>
        /// <returns>Authentication result</returns>
        public AuthenticationResults Login(string userName, string userPassword, out IUser user)
        {
            // The out user is set by the proxy; this class does not check the result.
            return _specializedManager.Login(userName, userPassword, out user);
        }

        /// <summary>
        /// Null by default; set Type before first Instance access to get a working proxy.
        /// </summary>
        private static ManagerType _type = ManagerType.Null;//Set for P2000 edition
        private static IAuthenticationManager _specializedManager = null;
        private static IAuthenticationManager _manager = null;
        private static Object _syncLock =  new Object();
    }
}
