using System;

using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Enums;
using Ixvoto.BusinessObjects.Authentication;
using Ixvoto.Business.Interfaces;

namespace Ixvoto.Business
{
    /// <summary>
    /// The Singleton that offers methods for effective concurrency accessing to the Business Functionality
    /// </summary>
    public class ConcurrencyManager: IConcurrencyManager
    {
        #region Private and Protected Fields

        /// <summary>
        /// Guards only the creation of _instance; Type and the proxy calls are not locked.
        /// </summary>
        private static readonly object _instanceSynchronization = new object();
        private static IConcurrencyManager _proxy = null;
        /// <summary>
        /// This edition defaults to Renvora, unlike the other managers, which default to Null.
        /// </summary>
        private static ManagerType _type = ManagerType.Renvora;
        private static ConcurrencyManager _instance = null;
        #endregion //Private and Protected Fields
		
		#region Public Static Properties
		/// <summary>
        /// Gets or sets the type of the convert manager.
        /// </summary>
        /// <value>The type of the convert manager.</value>
        public static Enums.ManagerType Type
        {
            get
            {
                return _type;
            }
            set
            {
                // Changing Type has effect only before the first Instance access; after that the
                // singleton and its proxy stay fixed.
                _type = value;
            }
        }

        
        /// <summary>
        /// Gets the instance of the ConcurrencyManager (singleton)
        /// </summary>
        public static IConcurrencyManager Instance
        {
            get
            {
                // lock the instance synch object
                lock (_instanceSynchronization)
                {
                    // Creation happens once inside the lock, so concurrent first callers share one
                    // instance and one proxy.
                    if (_instance == null)
                    {
                        _instance = new ConcurrencyManager(_type);
                    }

                    return _instance;
                }
            }

        }
        #endregion
        /// <summary>
        /// Sets the fields early
        /// </summary>
        /// <param Name="type">The type of the convert manager.</param>
        private ConcurrencyManager(Enums.ManagerType type)
        {
            _type = type;
            // An unlisted type leaves _proxy null, the same as ManagerType.Null.
            switch (_type)
            {
                case ManagerType.Null:
                    // With Null, every business-function call below throws on the null proxy.
                    _proxy = null;                
                    break;                
                case ManagerType.Renvora:
                    _proxy = new ConcurrencyManagerRenvoraProxy();
                    break;
                case ManagerType.Compact:
                    _proxy = new ConcurrencyManagerCompactProxy();
                    break;                
            }
        }

        #region Concurrency Access to Business Function Methods
        /// <summary>
        /// Calls the proxy method RegisterToBusinessFunction()
        /// </summary>
        public string RegisterToBusinessFunction(string cultureCode, int businessFunctionId, IUser user)
        {
            // The returned string comes straight from the edition proxy; this class adds no
            // checks.
            return _proxy.RegisterToBusinessFunction(cultureCode, businessFunctionId, user);
        }

        /// <summary>
        /// Calls the proxy method ReleaseBusinessFunction()
        /// </summary>
        public void ReleaseBusinessFunction(int businessFunctionId, IUser user)
        {
            _proxy.ReleaseBusinessFunction(businessFunctionId, user);
        }

        #endregion
    }
}
