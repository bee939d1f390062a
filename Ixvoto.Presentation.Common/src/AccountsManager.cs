/*
 * Gives the accounts pages one shared object for groups, users, permissions and password checks,
 * forwarding each call unchanged to a manager obtained from a proxy factory. Callers set the
 * static Type, then read Instance; the first read builds the single instance with that type and
 * fixes the delegate for the life of the process. Only RenvoraProxy yields a delegate; with any
 * other type the delegate is null.
 */
using System.Collections.Generic;

using Ixvoto.Business;
using Ixvoto.Enums;

namespace Ixvoto.Presentation.Common
{
    /// <summary>
    /// The accounts pages' access to users and groups, through the implementation the Type
    /// selects: with the Renvora proxy, the IAccountsManager found in Ixvoto.Renvora.dll.
    /// </summary>
    public class AccountsManager : IAccountsManager
    {
        #region Private Variables
        private const string RENVORA_ACCOUNTS_ASSEMBLY = "Ixvoto.Renvora.dll";
        private static ManagerType _type = ManagerType.None;
        /// <summary>
        /// Static and set only by the constructor, so every call through Instance reaches the same
        /// delegate.
        /// </summary>
        private static IAccountsManager _specializedManager = null;
        private static IAccountsManager _manager = null;
        private static object _syncLock = new object();
        #endregion

        #region Contructors, Destructor
        /// <summary>
        /// Setting Type after the first Instance read changes the reported value but not the
        /// delegate, since _manager is never rebuilt.
        /// </summary>
        public static ManagerType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public static IAccountsManager Instance
        {
            get
            {
                lock (_syncLock)
                {
                    if (_manager == null)
                    {
                        _manager = new AccountsManager(_type);
                    }
                }
                return _manager;
            }
        }

        private AccountsManager(ManagerType type)
        {
            _type = type;

            switch (_type)
            {
                case ManagerType.RenvoraProxy:
                    // The factory is asked for an IAccountsManager by the assembly file name;
                    // whatever it returns, null included, becomes the delegate.
                    _specializedManager = ManagerHelper.ManagerProxyFactory.GetManager<IAccountsManager>(RENVORA_ACCOUNTS_ASSEMBLY);
                    break;
                // With None or any other type no delegate exists, and each member below then
                // throws NullReferenceException when called.
                default:
                    _specializedManager = null;
                    break;
            }
        }
        #endregion

        #region IAccountsManager Members
        public IList<GroupDTO> GetGroups() { return _specializedManager.GetGroups(); }
        public IList<GroupPermissionCategoryDTO> GetPermissionCategories() { return _specializedManager.GetPermissionCategories(); }
        public IList<GroupPermissionDTO> GetPermissions() { return _specializedManager.GetPermissions(); }
        /// <summary>
        /// The culture code is passed through untouched, leaving the language of any message to the
        /// delegate.
        /// </summary>
        public ActionResult DeleteGroup(GroupDTO groupDto, string cultureCode) { return _specializedManager.DeleteGroup(groupDto, cultureCode); }
        public ActionResult AddGroup(GroupDTO groupDto, string cultureCode) { return _specializedManager.AddGroup(groupDto, cultureCode); }
        public ActionResult SaveGroup(GroupDTO groupDto, string cultureCode) { return _specializedManager.SaveGroup(groupDto, cultureCode); }
        public ActionResult DeleteUser(UserDTO userDto, string cultureCode) { return _specializedManager.DeleteUser(userDto, cultureCode); }
        public ActionResult AddUser(UserDTO userDto, string cultureCode) { return _specializedManager.AddUser(userDto, cultureCode); }
        public ActionResult SaveUser(UserDTO userDto, string cultureCode) { return _specializedManager.SaveUser(userDto, cultureCode); }
        public GroupDTO LoadGroupById(int id) { return _specializedManager.LoadGroupById(id); }
        public UserDTO LoadUserById(int id) { return _specializedManager.LoadUserById(id); }
        public bool VerifyPassword(int userId, string password) { return _specializedManager.VerifyPassword(userId, password); }
        public UserDTO LoadUserByName(string name) { return _specializedManager.LoadUserByName(name); }
        #endregion
    }
}
