/*
 * Drives the served login page with one WebSite session per test, against the service host that
 * xUnit shares across the class. Three tests stop acquisitions first. Together the tests check a
 * wrong and a right administrator password, a user without rights being redirected from the RVD02
 * page, and the users page leaving out a password. The last test checks that the login button is
 * disabled, and a version message is shown, while DB_VERSION holds another value. LoginEnabled and
 * Message are the shared checks, and UserWithoutRights creates the accounts.
 */
using System;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Ixvoto.BusinessObjects.Accounts;
using Ixvoto.Dictionary;
using Ixvoto.Enums;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Service.Proxy;
using Ixvoto.Tests.Renvora;
using Ixvoto.Tests.Service;
using Xunit;

namespace Ixvoto.Tests.Web
{
    /// <summary>
    /// The login page (UC_Login) on the served site against the running service: on a plant with
    /// no device to acquire the administrator signs in, a wrong password is refused, and the login
    /// is refused when the database version differs from the web application's; a user's rights and password
    /// reach no page they should not.
    /// </summary>
    public class LoginPageTests : IClassFixture<RenvoraServiceHost>
    {
        private static bool LoginEnabled(string page)
        {
            // Finds the login button's input tag by its id; a missing button fails the test with
            // the page as its message, and any occurrence of "disabled" inside the tag counts as
            // disabled.
            Match button = Regex.Match(page, "<input[^>]*id=\"UC_Login1_btnLogin\"[^>]*>");
            Assert.True(button.Success, page);
            return !button.Value.Contains("disabled");
        }

        private static string Message(int label)
        {
            // Looks up dictionary text by number in en-GB for the web presentation module, so the
            // checks follow the dictionary rather than fixed English.
            return DictionaryFacade.GetDictionaryItem("en-GB", ModuleIdConstants.WebPresentation, label);
        }

        [Fact]
        public void TheAdministratorSignsInOnAPlantWithoutDevices()
        {
            RenvoraPlantProxy.Instance.StopAcquisitions();
            Assert.Equal(DataAcquisitionStatus.AcquisitionDisabled, RenvoraPlantProxy.Instance.GetDataAcquisitionStatus());
            using (WebSite site = new WebSite())
            {
                // A wrong password stays on Login.aspx and shows dictionary item 540.
                string page = site.Login("Administrator", "wrong");
                Assert.EndsWith("/Login.aspx", site.Url.AbsolutePath);
                Assert.Contains(Message(540), page);

                site.Login();
                Assert.EndsWith("/Index.aspx", site.Url.AbsolutePath);
                // Reaching the overview page with Logout on it shows the session cookie carries
                // the sign-in.
                page = site.Get("/Data/Overview.aspx");
                Assert.EndsWith("/Data/Overview.aspx", site.Url.AbsolutePath);
                Assert.Contains("Logout", page);
            }
        }

        /// <summary>A user in a new group that holds no right.</summary>
        private static string UserWithoutRights(string password)
        {
            AccountsNHProvider accounts = new AccountsNHProvider();
            // The random suffix gives each run a new name, and the group takes the same name as
            // the user.
            string name = "Viewer" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Ixvoto.BusinessObjects.Accounts.Group group = accounts.CreateGroup(name, "no rights", true);
            accounts.SaveGroup(group);
            accounts.SaveUser(new User { Name = name, Password = password, Description = "viewer", IsActive = true, Group = group });
            return name;
        }

        [Fact]
        public void AUserWithoutTheRvdRightIsSentFromTheRvdPageToThePermissionError()
        {
            RenvoraPlantProxy.Instance.StopAcquisitions();
            string name = UserWithoutRights("pw");
            using (WebSite site = new WebSite())
            {
                site.Login(name, "pw");
                Assert.EndsWith("/Index.aspx", site.Url.AbsolutePath);
                // Without rights, the page request ends on the courtesy page with the permissions
                // error.
                site.Get("/Tools/RVD02.aspx");
                Assert.Equal("/CourtesyPage.aspx?msg=permissionsError", site.Url.PathAndQuery);
            }
        }

        [Fact]
        public void TheUsersPageListsAUserWithoutSendingItsPassword()
        {
            RenvoraPlantProxy.Instance.StopAcquisitions();
            // A password that no other page text would contain, so its absence from the page is
            // meaningful.
            string name = UserWithoutRights("Pw-7rq2Kx");
            using (WebSite site = new WebSite())
            {
                site.Login();
                string page = site.Get("/Settings/Accounts_Users.aspx");
                Assert.Contains(name, page);
                Assert.DoesNotContain("Pw-7rq2Kx", page);
            }
        }

        [Fact]
        public void TheLoginIsRefusedWhileTheVersionsDiffer()
        {
            using (WebSite site = new WebSite())
            {
                string page = site.Get("/Login.aspx");
                Assert.Contains("<option selected=\"selected\" value=\"44\">English</option>", page);
                Assert.True(LoginEnabled(page));

                // The current version is kept and written back in finally even if the request
                // throws; the asserts come afterwards, so a failed check still leaves the version
                // restored.
                object version = RenvoraDatabase.Scalar("SELECT SetValue FROM GenericSettings WHERE Name = 'DB_VERSION'");
                RenvoraDatabase.Scalar("UPDATE GenericSettings SET SetValue = @v WHERE Name = 'DB_VERSION'", new SqlParameter("@v", "0.0.1"));
                try
                {
                    page = site.Get("/Login.aspx");
                }
                finally
                {
                    RenvoraDatabase.Scalar("UPDATE GenericSettings SET SetValue = @v WHERE Name = 'DB_VERSION'", new SqlParameter("@v", version));
                }
                Assert.False(LoginEnabled(page));
                // The message joins dictionary items 1080 and 1081 around the changed version.
                Assert.Contains("<strong>" + Message(1080) + " - " + Message(1081) + " 0.0.1 - ", page);
            }
        }
    }
}
