using System;
using System.Linq;
using Ixvoto.BusinessObjects.Accounts;
using Ixvoto.Renvora.Business;
using Xunit;

namespace Ixvoto.Tests.WebSettings
{
    /// <summary>
    /// Settings > Accounts > Users (Accounts_Users): the page lists each group with its users and adds,
    /// changes and deletes a user through AccountsNHProvider.
    /// </summary>
    public class AccountsUsersTests
    {
        [Fact]
        public void AUserAddedToAGroupIsListedUnderItChangedAndDeleted()
        {
            AccountsNHProvider accounts = new AccountsNHProvider();
            string name = "WebUser" + Guid.NewGuid().ToString("N").Substring(0, 8);
            User user = new User();
            user.Name = name;
            user.Password = "pw";
            user.Description = "first";
            user.IsActive = true;
            user.Group = accounts.LoadGroupById(1);
            accounts.SaveUser(user);

            // The page reads the users of each group through Group.Users.
            Group group = new AccountsNHProvider().LoadGroups().Single(g => g.Id == 1);
            User listed = group.Users.Single(u => u.Name == name);

            AccountsNHProvider changer = new AccountsNHProvider();
            User changed = changer.LoadUserById(listed.Id);
            changed.Description = "changed";
            changer.SaveUser(changed);
            Assert.Equal("changed", new AccountsNHProvider().LoadUserById(listed.Id).Description);

            AccountsNHProvider deleter = new AccountsNHProvider();
            deleter.DeleteUser(deleter.LoadUserById(listed.Id));
            Assert.DoesNotContain(new AccountsNHProvider().LoadGroups().Single(g => g.Id == 1).Users, u => u.Name == name);
        }
    }
}
