/*
 * Gives one process-wide activity-logging entry point that hands every call to a back end chosen
 * from the static Type. The first read of Instance builds the single object under a lock. Its
 * constructor switches on Type and stores a Renvora proxy or a compact-supervisor proxy in the
 * static _specializedManager. Each public method then forwards its arguments to that back end
 * unchanged. Type has to be set before Instance is first read, because later changes do not
 * rebuild the cached object. With Type left at none, or set to a value outside the switch, the
 * forwarding methods dereference a null back end and throw NullReferenceException.
 */
using System.Collections.Generic;
using Ixvoto.Enums;
using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Business.Interfaces;

namespace Ixvoto.Business
{
    public class ActivityLoggingManager : IActivityLoggingManager
    {
        #region Type

        /// <summary>
        /// Back-end selector read only by the constructor; it defaults to none, so no back end is
        /// created unless this is set first.
        /// </summary>
        private static ManagerType _type = ManagerType.none;

        public static ManagerType Type
        {
            get { return _type; }
            // Setting this after Instance has been read does not change routing: renvora, then
            // Instance, then compactSupervisor still sends every call to the Renvora proxy.
            set { _type = value; }
        }


        #endregion Type

        #region Specialized Manager

        /// <summary>
        /// Static and written only by the constructor, so it keeps whatever back end was chosen
        /// when the single instance was built.
        /// </summary>
        private static IActivityLoggingManager _specializedManager = null;

        #endregion Specialized Manager

        #region Singleton

        private static IActivityLoggingManager _manager = null;

        public static IActivityLoggingManager Instance 
        {
            get 
            {
                // Only one thread at a time runs the null check and construction, so two threads
                // reading Instance together for the first time still get the same object.
                lock (syncLock)
                {
                    if (_manager == null)
                    {
                        _manager = new ActivityLoggingManager();
                    }
                }
                return _manager;
            }
        }

        private static object syncLock = new object();

        private ActivityLoggingManager()
        {
            // Any value not listed leaves the back end null, the same as none.
            switch (_type)
            {
                case ManagerType.none:
                    _specializedManager = null;
                    break;
                case ManagerType.renvora:
                    _specializedManager = new ActivityLoggingManagerRenvoraProxy();
                    break;
                case ManagerType.compactSupervisor:
                    _specializedManager = new ActivityLoggingManagerCompactProxy();
                    break;
                // default: do not instantiate an invalid specialized manager 
                //          - the _specializedManager variable will remain null 
            }
        }

        #endregion Singleton
    
        #region Public Functions

        public void SaveData(string userName, string groupName, ActivityFunctionalityEnumeratedAction actionType, string description)
        {
            // There is no null check here or in the other forwarding methods; with no back end
            // selected, each of them throws.
            _specializedManager.SaveData(userName, groupName, actionType, description);
        }

        public IList<IActivityLoggingDetail> GetData(int languageID)
        {
            return _specializedManager.GetData(languageID);
        }

        public IList<IActivityLoggingDetail> GetData(IActivityLoggingFilter theLogFilter, int languageID)
        {
            return _specializedManager.GetData(theLogFilter, languageID);
        }

        /// <summary>
        /// Gets all the functionalities, for the specific language.
        /// </summary>
        /// <param name="languageID"></param>
        /// <returns></returns>
        public IList<IActivityFunctionality> GetAllFunctionalities(int languageID)
        {
            return _specializedManager.GetAllFunctionalities(languageID);
        }

        /// <summary>
        /// Gets a log filter object with all the properties not initialized.
        /// </summary>
        /// <returns></returns>
        public IActivityLoggingFilter GetEmptyFilter()
        {
            return _specializedManager.GetEmptyFilter();
        }

        /// <summary>
        /// Get a specified functionality object in the specified language
        /// </summary>
        /// <param name="functionalityID"></param>
        /// <param name="languageID"></param>
        /// <returns></returns>
        public IActivityFunctionality GetFunctionality(int functionalityID, int languageID)
        {
            return _specializedManager.GetFunctionality(functionalityID, languageID);
        }

        /// <summary>
        /// Enables the activity logging
        /// </summary>
        public void EnableActivityLogging()
        {
            _specializedManager.EnableActivityLogging();
        }

        /// <summary>
        /// Disables the activity logging
        /// </summary>
        public void DisableActivityLogging()
        {
            _specializedManager.DisableActivityLogging();
        }

        /// <summary>
        /// Check if the activity logging is enabled or not.
        /// </summary>
        /// <returns></returns>
        public bool IsActivityLoggingEnabled()
        {
            return _specializedManager.IsActivityLoggingEnabled();
        }       

        public int GetMaxIdNetConfig()
        {
            return _specializedManager.GetMaxIdNetConfig();
        }
        #endregion

        #region Public Functions

        /// <summary>
        /// How the command code array maps to an action, and how isExtendedCommand changes that, is
        /// decided entirely by the back end.
        /// </summary>
        public ActivityFunctionalityEnumeratedAction  getActivityActionFromNetCommandCode(string[] commandCode, bool isExtendedCommand)
        {
            return _specializedManager.getActivityActionFromNetCommandCode(commandCode, isExtendedCommand);
        }

        #endregion
    }
}
