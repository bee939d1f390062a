using System.Collections.Generic;
using System.Reflection;

using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Business.Interfaces;

namespace Ixvoto.Business
{
    #region Imports
	/// <summary>
    /// Proxy methods for ActivityLoggingManager under the Compact framework.
    ///
    /// All methods lazily invoke the implementation imported from the Supervisor class assembly,
    /// loaded with the AssemblyHelper class.
    /// </summary>
    /// <remarks>Methods defined in IActivityLoggingManager will be imported from the 
    /// Supervisor class assembly
    /// </remarks>
	#endregion

    internal class ActivityLoggingManagerCompactProxy: IActivityLoggingManager
    {
		#region Constants
		/// <summary>
        /// ActivityLoggingManagerCompactProxy currently resides in the Supervisor class assembly
        /// </summary>
        protected const string ASSEMBLY_NAME = "Ixvoto.Compact.Supervisor";
        #endregion
		#region Internal State
		/// <summary>
        /// Imported proxy for the true ActivityLoggingManager implementation
        /// </summary>
        protected IActivityLoggingManager _lateBound;

        /// <summary>
        /// Lazily instatiate the specific proxy for the Compact framework, turning it off if remote
        /// instantiation failed.
        /// </summary>
        protected IActivityLoggingManager LateBound
        {
            // Not locked; two threads entering together may each load an instance, and the last
            // write wins.
            get
            {
                if (_lateBound == null)
                {
                    Assembly compactAssemb = AssemblyHelper.GetAssembly(ASSEMBLY_NAME);
                    // A null result keeps _lateBound null, so the load is retried on every call
                    // until it succeeds.
                    _lateBound = AssemblyHelper.GetInstanceOfInterface<IActivityLoggingManager>(compactAssemb);
                }
                return _lateBound;
            }
            // Assigning an implementation skips the assembly lookup for all calls.
            set { _lateBound = value; }
        }

        
        #endregion
        #region Interface implementation
        /// <summary>
        /// The user, group, action and description are logged as given, with no checks in this
        /// proxy.
        /// </summary>
        public void SaveData(string userName, string groupName, Ixvoto.BusinessObjects.ActivityFunctionalityEnumeratedAction actionType, string description)
        {
            LateBound.SaveData(userName, groupName, actionType, description);
        }
        
        /// <summary>
        /// This overload has no filter; the one below narrows the results with an
        /// IActivityLoggingFilter.
        /// </summary>
        public IList<IActivityLoggingDetail> GetData(int languageID)
        {
            return LateBound.GetData(languageID);
        }

        public IList<IActivityLoggingDetail> GetData(IActivityLoggingFilter theFilter, int languageID)
        {
            return LateBound.GetData(theFilter, languageID);
        }

        /// <summary>
        /// Use this to get a filter the remote side accepts, then fill it for GetData.
        /// </summary>
        public IActivityLoggingFilter GetEmptyFilter()
        {
            return LateBound.GetEmptyFilter();
        }

        public IList<IActivityFunctionality> GetAllFunctionalities(int languageID)
        {
            return LateBound.GetAllFunctionalities(languageID);
        }

        public IActivityFunctionality GetFunctionality(int functionalityID, int languageID)
        {
            return LateBound.GetFunctionality(functionalityID, languageID);
        }

        /// <summary>
        /// Enabling and disabling are kept by the remote implementation, not by this proxy.
        /// </summary>
        public void EnableActivityLogging()
        {
            LateBound.EnableActivityLogging();
        }

        public void DisableActivityLogging()
        {
            LateBound.DisableActivityLogging();
        }

        public bool IsActivityLoggingEnabled()
        {
            return LateBound.IsActivityLoggingEnabled();
        }

        public int GetMaxIdNetConfig()
        {
            return LateBound.GetMaxIdNetConfig();
        }


        /// <summary>
        /// The command code array and the extended flag are passed unchanged to map a network
        /// command to a logged action.
        /// </summary>
        public ActivityFunctionalityEnumeratedAction getActivityActionFromNetCommandCode(string[] commandCode, bool isExtendedCommand)
        {
            return LateBound.getActivityActionFromNetCommandCode(commandCode, isExtendedCommand);
        }
        #endregion
       
    }
}
