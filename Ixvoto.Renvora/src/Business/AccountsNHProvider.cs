/*
 * Wraps five generic NHibernate providers, one per account entity type, and exposes load, save and
 * delete operations for users, groups and group permissions. Most methods forward to a single
 * provider, while SaveGroup and DeleteGroup coordinate several so that a group's permission
 * records and users are written or removed together with the group. CreateGroup builds a new group
 * from the full permission dictionary loaded from storage.
 */
using System;
using System.Collections.Generic;
using Ixvoto.BusinessObjects.Accounts;
using Ixvoto.Renvora.Persistence;
using Ixvoto.Renvora.Persistence.NH;

namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// 账户操作的实现类。
    /// </summary>
    public class AccountsNHProvider
    {
        private NHibernateProvider<User> _userProvider;
        private NHibernateProvider<Group> _groupProvider;
        private NHibernateProvider<GroupPermissionCategory> _groupPermissionCategoryProvider;
        private NHibernateProvider<GroupPermissionDictionary> _groupPermissionDictionaryProvider;
        private NHibernateProvider<GroupPermission> _groupPermissionProvider;

        /// <summary>
        /// Each instance builds its own set of providers eagerly here.
        /// </summary>
        public AccountsNHProvider()
        {
            _userProvider = new NHibernateProvider<User>();
            _groupProvider = new NHibernateProvider<Group>();
            _groupPermissionCategoryProvider = new NHibernateProvider<GroupPermissionCategory>();
            _groupPermissionDictionaryProvider = new NHibernateProvider<GroupPermissionDictionary>();
            _groupPermissionProvider = new NHibernateProvider<GroupPermission>();
        }

        /// <summary>
        /// 创建新的Group对象
        /// </summary>
        /// <param name="name">Group的名称</param>
        /// <param name="description">Group的描述</param>
        /// <param name="active">Group的激活状态</param>
        /// <returns>新的Group对象</returns>
        public Group CreateGroup(string name, string description, bool active)
        {
            // Every call loads the whole permission dictionary from storage and hands it to the
            // Group constructor, so a new group is built against the current list of permissions.
            return new Group(name, description, active, LoadGroupPermissionDictionary());
        }

        /// <summary>
        /// 获取所有用户的集合。
        /// </summary>
        /// <returns>返回所有用户的集合</returns>
        public IList<User> LoadUsers()
        {
            return _userProvider.LoadAll();
        }

        /// <summary>
        /// 根据Id获取用户
        /// </summary>
        /// <param name="id">用户Id</param>
        /// <returns>用户对象</returns>
        public User LoadUserById(int id)
        {
            return _userProvider.LoadById(id);
        }

        /// <summary>
        /// 根据用户名称获取用户
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public User LoadUserByName(string name)
        {
            // A null name becomes empty, and each single quote is doubled so the name stays inside
            // the quoted literal of the HQL query; for example a'b is sent as a''b.
            string escapedName = (name ?? string.Empty).Replace("'", "''");
            IList<User> users = _userProvider.LoadBy("from User u where u.Name ='" + escapedName + "'");
            // Exactly one match is required: zero matches and duplicate names both return null.
            if (users.Count == 1)
                return users[0];
            else
                return null;
        }

        /// <summary>
        /// 保存掉用户到数据库。
        /// </summary>
        /// <param name="user">指定要保存的用户</param>
        public void SaveUser(User user)
        {
            _userProvider.Save(user);
        }

        /// <summary>
        /// 从数据库中删除指定的用户。
        /// </summary>
        /// <param name="user">指定要删除的用户</param>
        public void DeleteUser(User user)
        {
            _userProvider.Delete(user);
        }

        /// <summary>
        /// 获取所有用户组的集合
        /// </summary>
        /// <returns>返回所有用户组的集合</returns>
        public IList<Group> LoadGroups()
        {
            return _groupProvider.LoadAll();
        }

        /// <summary>
        /// 根据Id 获取用户组的集合
        /// </summary>
        /// <param name="id">用户组的Id</param>
        /// <returns>用户组对象</returns>
        public Group LoadGroupById(int id)
        {
            return _groupProvider.LoadById(id);
        }

        /// <summary>
        /// 保存用户组
        /// </summary>
        /// <param name="group">要保存的用户组</param>
        public void SaveGroup(Group group)
        {
            // The group is saved before its permissions, then each entry of group.Permissions is
            // saved one by one, so every permission refers to a group that has already been saved.
            _groupProvider.Save(group);
            foreach (GroupPermission groupPermission in group.Permissions)
            {
                _groupPermissionProvider.Save(groupPermission);
            }
        }

        /// <summary>
        /// 删除用户组
        /// </summary>
        /// <param name="group">要删除的用户组</param>
        public void DeleteGroup(Group group)
        {
            // Each permission's Group back-reference and its slot in group.Permissions are set to
            // null before the permission is deleted; the list keeps its length, so after this loop
            // Permissions holds only null entries.
            for (int i = 0; i < group.Permissions.Count; i++)
            {
                GroupPermission groupPermission = group.Permissions[i];
                groupPermission.Group = null;
                group.Permissions[i] = null;
                _groupPermissionProvider.Delete(groupPermission);
            }
            // Users of the group are deleted outright, not just unlinked, in the same way:
            // back-reference cleared, list slot nulled, then Delete.
            for (int i = 0; i < group.Users.Count; i++)
            {
                User user = group.Users[i];
                user.Group = null;
                group.Users[i] = null;
                _userProvider.Delete(user);
            }
            // The group itself is deleted last, after its permissions and users.
            _groupProvider.Delete(group);
        }

        /// <summary>
        /// 加载用户组权限分类的集合
        /// </summary>
        /// <returns>加载用户组权限分类的集合</returns>
        public IList<GroupPermissionCategory> LoadGroupPermissionCategory()
        {
            return _groupPermissionCategoryProvider.LoadAll();
        }

        /// <summary>
        /// 加载用户组权限的集合
        /// </summary>
        /// <returns>加载用户组权限的集合</returns>
        public IList<GroupPermissionDictionary> LoadGroupPermissionDictionary()
        {
            // Returns every dictionary entry; CreateGroup relies on this full list.
            return _groupPermissionDictionaryProvider.LoadAll();
        }

        /// <summary>
        /// 根据Id加载用户组权限
        /// </summary>
        /// <param name="id">用户组权限的Id</param>
        /// <returns>用户组权限对象</returns>
        public GroupPermissionDictionary LoadGroupPermissionDictionaryById(int id)
        {
            return _groupPermissionDictionaryProvider.LoadById(id);
        }

        /// <summary>
        /// 保存用户组权限
        /// </summary>
        /// <param name="groupPermission">要保存的用户组权限</param>
        public void SaveGroupPermission(GroupPermission groupPermission)
        {
            _groupPermissionProvider.Save(groupPermission);
        }
    }
}
