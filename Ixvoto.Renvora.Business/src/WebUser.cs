/*
 * Holds the signed-in user of the web pages. The constructor runs the login query once and keeps
 * the returned permission rows, and every later answer is read from that table, so nothing is
 * queried again after construction. IsValidated guards each reader: the group name, the default
 * page and IsAllowedTo take their values from the rows and fall back to an empty string, 0 or
 * false when the table is null or has no rows. The historical-data display mode and step are plain
 * settable state, not tied to the rows.
 */
using System;
using System.Data;
using Ixvoto.BusinessObjects;
using Ixvoto.BusinessObjects.Authentication;
using Ixvoto.Common;
using Ixvoto.Constants;
using HistoricalDataDisplayMode = Ixvoto.Enums.HistoricalDataDisplayMode;

namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// The user of the web application: built from a name and a password, it is validated
    /// against the active users of active groups, and then carries the user's group, default
    /// page and permissions (one row a permission, as RenvoraDb.Login reads them).
    /// </summary>
    [Serializable]
    public class WebUser : IUser
    {
        #region Private Fields

        private readonly string _name;
        private readonly DataTable _permissions;
        private HistoricalDataDisplayMode _historicalDataDisplayMode;
        private short _historicalDataStep;

        #endregion

        #region Constructors

        public WebUser(string userName, string userPassword)
        {
            _name = userName;
            // A null or empty result is a failed login; readers check IsValidated before indexing
            // rows, so neither case throws later.
            _permissions = new RenvoraDb().Login(userName, userPassword);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// True when the name and password belong to an active user of an active group.
        /// </summary>
        public bool IsValidated
        {
            get { return _permissions != null && _permissions.Rows.Count > 0; }
        }

        /// <summary>
        /// Each flag looks its permission up by description, ignoring case, so a row named "rvd"
        /// matches AllowedToRVD; a permission absent from the rows reads as false.
        /// </summary>
        public bool AllowedToAlarmsSetup { get { return IsAllowedTo("AlarmsSetup"); } }
        public bool AllowedToControlPanel { get { return IsAllowedTo("ControlPanel"); } }
        public bool AllowedToExecutionControl { get { return IsAllowedTo("ExecutionControl"); } }
        public bool AllowedToGlobalCommands { get { return IsAllowedTo("GlobalCommands"); } }
        public bool AllowedToGroupsAndUsersAdministration { get { return IsAllowedTo("GroupsAndUsersAdministration"); } }
        public bool AllowedToLayoutConfiguration { get { return IsAllowedTo("LayoutConfiguration"); } }
        public bool AllowedToLayoutView { get { return IsAllowedTo("LayoutView"); } }
        public bool AllowedToModifyParameters { get { return IsAllowedTo("ModifyParameters"); } }
        public bool AllowedToNetworkManagement { get { return IsAllowedTo("NetworkManagement"); } }
        public bool AllowedToPlantConfiguration { get { return IsAllowedTo("PlantConfiguration"); } }
        public bool AllowedToRVD { get { return IsAllowedTo("RVD"); } }
        public bool AllowedToSchedulerManagement { get { return IsAllowedTo("SchedulerManagement"); } }

        #endregion

        #region IUser Members

        public event EventHandler<EventArgs<IActor>> ForcedToLogout;

        public string Name
        {
            get { return _name; }
        }

        public string UserGroupName
        {
            // The group name comes from the first row only; the other rows are not consulted.
            get { return IsValidated ? Convert.ToString(_permissions.Rows[0][DataTableConstants.UserPermissions.GROUP_NAME]) : string.Empty; }
        }

        public int DefaultPage
        {
            get
            {
                // A NULL default page yields 0, the same as an unvalidated user, since
                // Convert.ToInt32 would throw on DBNull.
                if (!IsValidated || _permissions.Rows[0][DataTableConstants.UserPermissions.DEFAULT_PAGE] == DBNull.Value)
                    return 0;
                return Convert.ToInt32(_permissions.Rows[0][DataTableConstants.UserPermissions.DEFAULT_PAGE]);
            }
        }

        public HistoricalDataDisplayMode HistoricalDataDisplayMode
        {
            get { return _historicalDataDisplayMode; }
            set { _historicalDataDisplayMode = value; }
        }

        public short HistoricalDataStep
        {
            get { return _historicalDataStep; }
            set { _historicalDataStep = value; }
        }

        public void Logout()
        {
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// True when the user's group has the permission of this description enabled.
        /// </summary>
        private bool IsAllowedTo(string permission)
        {
            if (!IsValidated) return false;
            foreach (DataRow row in _permissions.Rows)
            {
                // The first matching row decides and later duplicates are never read; enabled
                // means any non-zero value, e.g. 1 or -1 gives true and 0 gives false.
                if (string.Equals(Convert.ToString(row[DataTableConstants.UserPermissions.PERMISSION_DESCRIPTION]), permission, StringComparison.OrdinalIgnoreCase))
                    return Convert.ToInt32(row[DataTableConstants.UserPermissions.PERMISSION_ENABLED]) != 0;
            }
            // No row with this description means not allowed.
            return false;
        }

        #endregion
    }
}
