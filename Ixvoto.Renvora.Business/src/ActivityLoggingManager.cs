/*
 * Exposes the activity logging operations of IActivityLoggingManager by forwarding each call to
 * static members of ActivityLoggingDetail, ActivityFunctionality and ActivityLoggingFilter and
 * returning their results unchanged. The class keeps no state of its own, so every instance
 * behaves the same, and enabling, disabling and querying logging all go through
 * ActivityLoggingDetail.
 */
using System.Collections.Generic;
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;

namespace Ixvoto.Renvora.Business
{
    internal class ActivityLoggingManager : IActivityLoggingManager
    {
        public ActivityLoggingManager()
        { }

        #region IActivityLoggingManager Members

        public void SaveData(string userName, string groupName, 
                                ActivityFunctionalityEnumeratedAction actionType, 
                                string description)
        {
            // Passes the group name first and the user name second, the reverse of this method's
            // own parameter order, so a change to either signature must keep the two aligned.
            ActivityLoggingDetail.SaveData(groupName, userName, actionType, description);
        }

        public IList<IActivityLoggingDetail> GetData(int languageID)
        {
            return ActivityLoggingDetail.GetData(languageID);
        }

        /// <summary>
        /// Overload that narrows the result with a filter; GetEmptyFilter below gives a filter
        /// object that callers can pass here.
        /// </summary>
        public IList<IActivityLoggingDetail> GetData(IActivityLoggingFilter theFilter, int languageID)
        {
            return ActivityLoggingDetail.GetData(theFilter, languageID);
        }

        public IActivityLoggingFilter GetEmptyFilter()
        {
            return ActivityLoggingFilter.GetEmptyFilter();
        }

        public IList<IActivityFunctionality> GetAllFunctionalities(int languageID)
        {
            return ActivityFunctionality.GetAllActivityFunctionalities(languageID);
        }

        public Ixvoto.BusinessObjects.IActivityFunctionality GetFunctionality(int functionalityID, 
                                                    int languageID)
        {
            return ActivityFunctionality.GetFunctionality(functionalityID, languageID);
        }

        public void EnableActivityLogging()
        {
            ActivityLoggingDetail.EnableActivityLogging();
        }

        public void DisableActivityLogging()
        {
            ActivityLoggingDetail.DisableActivityLogging();
        }

        public bool IsActivityLoggingEnabled()
        {
            return ActivityLoggingDetail.IsActivityLoggingEnabled();
        }

        public int GetMaxIdNetConfig()
        {
            return ActivityLoggingDetail.GetMaxIdNetConfig();
        }
        /// <summary>
        /// The command code array and the extended flag are passed through untouched, so the
        /// mapping to an action lies entirely in ActivityLoggingDetail.
        /// </summary>
        public ActivityFunctionalityEnumeratedAction getActivityActionFromNetCommandCode(string[] commandCode, bool isExtendedCommand)
        {
            return ActivityLoggingDetail.getActivityActionFromNetCommandCode(commandCode, isExtendedCommand);
        }
        #endregion
    }
}
