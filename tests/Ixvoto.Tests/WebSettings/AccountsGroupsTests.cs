using System;
using System.Linq;
using Ixvoto.BusinessObjects.Accounts;
using Ixvoto.Renvora.Business;
using Xunit;

namespace Ixvoto.Tests.WebSettings
{
    /// <summary>
    /// Settings > Accounts > Groups (Accounts_Groups): the page adds, changes and deletes groups with the
    /// permissions it shows (PermissionType 1..12, under its one category General) through AccountsNHProvider.
    /// </summary>
    public class AccountsGroupsTests
    {
        [Fact]
        public void GroupsAreAddedWithTheirPermissionsChangedAndDeleted()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            int first = AddGroup("Operators" + tag, PermissionType.NewUsersCreation);
            int second = AddGroup("Viewers" + tag, PermissionType.ChannelsErase);

            // The page lists the groups and, for each category holding a shown permission, its name:
            // only General is known to it.
            Assert.Equal(2, new AccountsNHProvider().LoadGroups().Count(g => g.Name.EndsWith(tag)));
            foreach (GroupPermissionCategory category in new AccountsNHProvider().LoadGroupPermissionCategory())
                if (category.PermissionsDictionary.Any(p => Enum.IsDefined(typeof(PermissionType), p.Id)))
                    Assert.Equal(PermissionCategoryType.General, (PermissionCategoryType)category.Id);

            Group stored = new AccountsNHProvider().LoadGroupById(first);
            Assert.True(Enabled(stored, PermissionType.NewUsersCreation));
            Assert.False(Enabled(stored, PermissionType.ChannelsErase));
            Assert.True(Enabled(stored, (PermissionType)13));   // not shown: always enabled

            // Change: name, description and the ticked permissions, as UpdateOk does.
            AccountsNHProvider changer = new AccountsNHProvider();
            Group changed = changer.LoadGroupById(first);
            changed.Name = "Supervisors" + tag;
            changed.Description = "changed";
            SetPermissions(changed, PermissionType.ChannelsErase);
            changer.SaveGroup(changed);
            stored = new AccountsNHProvider().LoadGroupById(first);
            Assert.Equal("Supervisors" + tag, stored.Name);
            Assert.Equal("changed", stored.Description);
            Assert.False(Enabled(stored, PermissionType.NewUsersCreation));
            Assert.True(Enabled(stored, PermissionType.ChannelsErase));

            foreach (int id in new[] { first, second })
            {
                AccountsNHProvider deleter = new AccountsNHProvider();
                deleter.DeleteGroup(deleter.LoadGroupById(id));
            }
            Assert.DoesNotContain(new AccountsNHProvider().LoadGroups(), g => g.Name.EndsWith(tag));
        }

        static int AddGroup(string name, PermissionType ticked)
        {
            AccountsNHProvider accounts = new AccountsNHProvider();
            Group group = accounts.CreateGroup(name, "first", true);
            SetPermissions(group, ticked);
            accounts.SaveGroup(group);
            return group.Id;
        }

        // The page's SetGroupPermissions: a shown permission is enabled when its box is ticked, the others always.
        static void SetPermissions(Group group, PermissionType ticked)
        {
            foreach (GroupPermission permission in group.Permissions)
                permission.IsEnabled = !Enum.IsDefined(typeof(PermissionType), permission.PermissionDictionary.Id)
                    || permission.PermissionDictionary.Id == (int)ticked;
        }

        static bool Enabled(Group group, PermissionType permission)
        {
            return group.Permissions.Single(p => p.PermissionDictionary.Id == (int)permission).IsEnabled;
        }
    }
}
