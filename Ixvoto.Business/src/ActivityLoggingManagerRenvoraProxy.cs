/*
 * Maps the activity-logging contract onto a manager that is loaded once from the Renvora business
 * assembly. The constructor fetches that manager through ManagerHelper.ManagerProxyFactory and
 * keeps it in a field. Every method afterwards is a one-line pass-through with the same arguments.
 * No other state is kept, so the object is ready to use as soon as construction returns.
 */
using System.Collections.Generic;
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Enums;

namespace Ixvoto.Business
{
    /// <summary>
    /// Renvora back end for activity logging. Every call is handed unchanged to a manager loaded
    /// from the Renvora business assembly, so results, nulls and exceptions are exactly those of
    /// that manager.
    /// </summary>
    class ActivityLoggingManagerRenvoraProxy : IActivityLoggingManager
    {

        #region private members

        // internal service proxy
        private IActivityLoggingManager _activityLoggingManager = null;

        #endregion

        #region ctor
        public ActivityLoggingManagerRenvoraProxy()
        {
            // The lookup runs once, here and not per call, so every later method reuses the same
            // manager instance.
            _activityLoggingManager = ManagerHelper.ManagerProxyFactory.GetManager<IActivityLoggingManager>("Ixvoto.Renvora.Business.dll");
        }
        #endregion

        #region Public Functions

        /// <summary>
        /// Nothing is checked here; empty or null names and descriptions reach the loaded manager
        /// exactly as given.
        /// </summary>
        public void SaveData(string userName, string groupName, ActivityFunctionalityEnumeratedAction actionType, string description)
        {
            _activityLoggingManager.SaveData(userName, groupName, actionType, description);
        }

        public IList<IActivityLoggingDetail> GetData(int languageID)
        {
            return _activityLoggingManager.GetData(languageID);
        }

        /// <summary>
        /// Both GetData overloads go to the same loaded manager, which alone decides how the filter
        /// narrows the result.
        /// </summary>
        public IList<IActivityLoggingDetail> GetData(IActivityLoggingFilter theFilter, int languageID)
        {
            return _activityLoggingManager.GetData(theFilter, languageID);
        }

        public IActivityLoggingFilter GetEmptyFilter()
        {
            return _activityLoggingManager.GetEmptyFilter();
        }

        public IList<IActivityFunctionality> GetAllFunctionalities(int languageID)
        {
            return _activityLoggingManager.GetAllFunctionalities(languageID);
        }

        public IActivityFunctionality GetFunctionality(int functionalityID, int languageID)
        {
            return _activityLoggingManager.GetFunctionality(functionalityID, languageID);
        }

        public void EnableActivityLogging()
        {
            _activityLoggingManager.EnableActivityLogging();
        }

        public void DisableActivityLogging()
        {
            _activityLoggingManager.DisableActivityLogging();
        }

        public bool IsActivityLoggingEnabled()
        {
            return _activityLoggingManager.IsActivityLoggingEnabled();
        }       

        public int GetMaxIdNetConfig()
        {
            return _activityLoggingManager.GetMaxIdNetConfig();
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// The command array and the extended flag are passed on untouched; the enum value comes
        /// straight back from the loaded manager.
        /// </summary>
        public ActivityFunctionalityEnumeratedAction getActivityActionFromNetCommandCode(string[] commandCode, bool isExtendedCommand)
        {
            return _activityLoggingManager.getActivityActionFromNetCommandCode(commandCode, isExtendedCommand);
        }

        #endregion
    }
}
