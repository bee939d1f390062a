/*
 * Declares the contract a presentation layer uses to manage user groups, permission categories,
 * permissions and users through DTOs. Add, save and delete take a culture code and report an
 * ActionResult, while reads return lists or single DTOs looked up by id or name.
 */
using System.Collections.Generic;

namespace Ixvoto.Presentation.Common
{
    public interface IAccountsManager
    {
        IList<GroupDTO> GetGroups();
        IList<GroupPermissionCategoryDTO> GetPermissionCategories();
        IList<GroupPermissionDTO> GetPermissions();
        ActionResult DeleteGroup(GroupDTO groupDto, string cultureCode);
        ActionResult AddGroup(GroupDTO groupDto, string cultureCode);
        ActionResult SaveGroup(GroupDTO groupDto, string cultureCode);

        ActionResult DeleteUser(UserDTO userDto, string cultureCode);
        ActionResult AddUser(UserDTO userDto, string cultureCode);
        ActionResult SaveUser(UserDTO userDto, string cultureCode);

        GroupDTO LoadGroupById(int id);
        UserDTO LoadUserById(int id);
        bool VerifyPassword(int userId, string password);
        UserDTO LoadUserByName(string name);
    }
}
