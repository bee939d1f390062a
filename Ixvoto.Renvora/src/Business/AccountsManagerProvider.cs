/*
 * Adapts the account data layer to the IAccountsManager interface, turning persisted User entities
 * into UserDTO objects for callers. LoadUserByName forwards the name to the AccountsNHProvider
 * held in _accountsProvider, then copies the entity's Id, Category, Description, IsActive and Name
 * onto a new DTO.
 */
using System;
using System.Collections.Generic;
using Ixvoto.Presentation.Common;
using Ixvoto.BusinessObjects.Accounts;
using Ixvoto.Renvora.Business;

namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// 账户管理实现类
    /// </summary>
    public class AccountsManagerProvider : IAccountsManager
    {
        #region IAccountsManager 成员

        /// <summary>
        /// One data-layer object is created for each manager instance and reused by every call made
        /// on that instance.
        /// </summary>
        private AccountsNHProvider _accountsProvider = new AccountsNHProvider();

        IList<GroupDTO> IAccountsManager.GetGroups()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        IList<GroupPermissionCategoryDTO> IAccountsManager.GetPermissionCategories()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        IList<GroupPermissionDTO> IAccountsManager.GetPermissions()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        ActionResult IAccountsManager.DeleteGroup(GroupDTO groupDTO, string cultureCode)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        ActionResult IAccountsManager.AddGroup(GroupDTO groupDTO, string cultureCode)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        ActionResult IAccountsManager.SaveGroup(GroupDTO groupDTO, string cultureCode)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        ActionResult IAccountsManager.DeleteUser(UserDTO userDTO, string cultureCode)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        ActionResult IAccountsManager.AddUser(UserDTO userDTO, string cultureCode)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        ActionResult IAccountsManager.SaveUser(UserDTO userDTO, string cultureCode)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        GroupDTO IAccountsManager.LoadGroupById(int id)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        UserDTO IAccountsManager.LoadUserById(int id)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        bool IAccountsManager.VerifyPassword(int userId, string password)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Never returns null: when no single user matches the name, the caller gets a UserDTO
        /// whose fields keep whatever its constructor set, so callers must test a field such as Id
        /// or Name rather than the reference.
        /// </summary>
        UserDTO IAccountsManager.LoadUserByName(string name)
        {
             // The data layer returns null both when the name is absent and when it matches more
             // than one user, and both cases yield the same unfilled DTO here.
             User user = _accountsProvider.LoadUserByName(name);
             UserDTO userDTO = new UserDTO();
             if (user != null)
             {
                 userDTO.Id = user.Id;
                 userDTO.Category = user.Category;
                 userDTO.Description = user.Description;
                 userDTO.IsActive = user.IsActive;
                 userDTO.Name = user.Name;
             }
             return userDTO;
        }

        #endregion
    }
}
