/*
 * Checks the permissions a WebUser reports for a name and password, using groups, users and grants
 * that each test inserts into the database first. Each test takes a fresh eight-character suffix
 * from a Guid, so its group and user names are new on every run. The tests insert a group first,
 * then the user that refers to it, and then the group's grants. Only then do they construct the
 * WebUser and assert which permissions it allows.
 */
using System;
using System.Data.SqlClient;
using Ixvoto.Renvora.Business;
using Ixvoto.Tests.Renvora;
using Xunit;

namespace Ixvoto.Tests.Web
{
    /// <summary>
    /// The permissions of the signed-in user that the main frame's menu (WorkingArea) is trimmed by.
    /// </summary>
    public class WebUserTests
    {
        [Fact]
        public void TheMenuPermissionsAreTheUsersGroupGrants()
        {
            // Format "N" gives the Guid's 32 hex digits without dashes, and the first eight of
            // them serve as the suffix.
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
            string group = "Group" + suffix, user = "User" + suffix;

            RenvoraDatabase.Scalar("INSERT INTO Groups (Name, Description, Active) VALUES (@name, @name, 1)", new SqlParameter("@name", group));
            // The group's id is read back by name, which the suffix makes unique.
            int groupId = Convert.ToInt32(RenvoraDatabase.Scalar("SELECT GroupID FROM Groups WHERE Name = @name", new SqlParameter("@name", group)));
            // ControlPanel is granted as enabled, RVD is granted as disabled, and
            // NetworkManagement is never granted. These are the three cases asserted below.
            Grant(groupId, "ControlPanel", true);
            Grant(groupId, "RVD", false);
            RenvoraDatabase.Scalar("INSERT INTO Users (Name, Password, Description, Active, UserCategory, Ref_GroupID) VALUES (@name, @password, @name, 1, 0, @group)",
                new SqlParameter("@name", user), new SqlParameter("@password", "pw"), new SqlParameter("@group", groupId));

            WebUser webUser = new WebUser(user, "pw");

            Assert.True(webUser.IsValidated);
            Assert.Equal(group, webUser.UserGroupName);
            Assert.True(webUser.AllowedToControlPanel);
            // Granted as disabled, and not granted at all: both refused.
            Assert.False(webUser.AllowedToRVD);
            Assert.False(webUser.AllowedToNetworkManagement);
            // Even ControlPanel, which is granted and enabled, is refused when the password is
            // wrong.
            Assert.False(new WebUser(user, "wrong").AllowedToControlPanel);
        }

        [Fact]
        public void AUserGetsHisOwnPermissionsAndNotThoseOfAUserWhoseNameHoldsHis()
        {
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
            // The apostrophe puts a single quote inside the name that the user is looked up by.
            string user = "O'Brien" + suffix;
            Grant(AddUser(user, "Group" + suffix), "ControlPanel", true);
            // The second user's name begins with the first user's whole name, and only that user's
            // group holds RVD. If the first user saw RVD, the lookup would have matched by prefix
            // or mixed the two users.
            Grant(AddUser(user + "Jr", "Other" + suffix), "RVD", true);

            WebUser webUser = new WebUser(user, "pw");

            Assert.True(webUser.AllowedToControlPanel);
            Assert.False(webUser.AllowedToRVD);
        }

        /// <summary>A user with the password "pw" in a new active group of that name; the group's id.</summary>
        private static int AddUser(string user, string group)
        {
            RenvoraDatabase.Scalar("INSERT INTO Groups (Name, Description, Active) VALUES (@name, @name, 1)", new SqlParameter("@name", group));
            int groupId = Convert.ToInt32(RenvoraDatabase.Scalar("SELECT GroupID FROM Groups WHERE Name = @name", new SqlParameter("@name", group)));
            RenvoraDatabase.Scalar("INSERT INTO Users (Name, Password, Description, Active, UserCategory, Ref_GroupID) VALUES (@name, @password, @name, 1, 0, @group)",
                new SqlParameter("@name", user), new SqlParameter("@password", "pw"), new SqlParameter("@group", groupId));
            return groupId;
        }

        /// <summary>
        /// Grants the permission to the group, with enabled stored as OperationObjectSettings. If
        /// no dictionary entry has the permission's description yet, one is created first.
        /// </summary>
        private static void Grant(int groupId, string permission, bool enabled)
        {
            object id = RenvoraDatabase.Scalar("SELECT OperationObjectID FROM OperationsObjectsDictionary WHERE Description = @description", new SqlParameter("@description", permission));
            // A null scalar is taken to mean that no entry carries this description.
            if (id == null)
            {
                // The new id is one past the largest existing id; for example, if the largest id
                // is 57, the new entry gets 58.
                id = Convert.ToInt32(RenvoraDatabase.Scalar("SELECT MAX(OperationObjectID) FROM OperationsObjectsDictionary")) + 1;
                RenvoraDatabase.Scalar("INSERT INTO OperationsObjectsDictionary (OperationObjectID, Description, Ref_IDDictionary, EntityType) VALUES (@id, @description, 0, 1)",
                    new SqlParameter("@id", id), new SqlParameter("@description", permission));
            }
            // Each call inserts a new row, so granting the same permission to the same group twice
            // leaves two rows.
            RenvoraDatabase.Scalar("INSERT INTO GroupsPermissionsCollection (Ref_GroupID, Ref_OperationObjectID, OperationObjectSettings) VALUES (@group, @id, @enabled)",
                new SqlParameter("@group", groupId), new SqlParameter("@id", id), new SqlParameter("@enabled", enabled));
        }
    }
}
