/*
 * Contract shared by ActivityLoggingManager and its back-end proxies, so the front object can
 * forward each member unchanged. It covers writing log entries, reading them with or without a
 * filter, looking up functionalities per language, mapping network commands to actions and
 * switching logging on or off.
 */
using System.Collections.Generic;
using Ixvoto.BusinessObjects;

namespace Ixvoto.Business.Interfaces
{
    public interface IActivityLoggingManager
    {
        void SaveData(string userName, string groupName, ActivityFunctionalityEnumeratedAction actionType, string description);

        ActivityFunctionalityEnumeratedAction getActivityActionFromNetCommandCode(string[] commandCode, bool isExtendedCommand);

        IList<IActivityLoggingDetail> GetData(int languageID);

        IList<IActivityLoggingDetail> GetData(IActivityLoggingFilter theLogFilter, int languageID);

        IActivityLoggingFilter GetEmptyFilter();

        IList<IActivityFunctionality> GetAllFunctionalities(int languageID);

        IActivityFunctionality GetFunctionality(int functionalityID, int languageID);

        void EnableActivityLogging();

        void DisableActivityLogging();

        bool IsActivityLoggingEnabled();

        int GetMaxIdNetConfig();
    }
}
