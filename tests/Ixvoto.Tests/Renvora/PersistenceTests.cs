/*
 * Runs the Renvora persistence and business classes against the shared SQL Server database and its
 * seed rows, mostly by calling a manager or provider and then checking the result either through
 * the same classes or with raw SQL via RenvoraDatabase.Scalar. Rows a test creates carry names
 * from Unique, so they don't collide with the seed rows or with rows left by earlier runs. Two
 * tests run their code in a separate application domain through a MarshalByRefObject runner, so
 * that domain's configuration (a program folder, or a web request) stays out of the domain the
 * other tests read their connection strings from.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Data.SqlClient;
using System.Web;
using Ixvoto.Business;
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;
using Ixvoto.BusinessObjects.Authentication;
using Ixvoto.Dictionary;
using Ixvoto.Enums;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Renvora.Persistence.NH;
using Ixvoto.Renvora.Scheduler;
using Xunit;

namespace Ixvoto.Tests.Renvora
{
    /// <summary>
    /// The Renvora persistence and business jobs against the SQL Server stand-in with the shipped
    /// schema and seed rows.
    /// </summary>
    public class PersistenceTests
    {
        private static string Unique(string prefix)
        {
            // Takes the first 8 of the 32 hex digits of a GUID in "N" format, e.g. "User" gives
            // something like "User3f2a9c1b", short enough for name columns while varying from run
            // to run.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        [Fact]
        public void TheSeededAdministratorLogsInAndAWrongPasswordIsRefused()
        {
            // Opens a connection first, so an unreachable database fails the test at this line
            // with the connection error rather than as a failed login.
            RenvoraDatabase.Scalar("SELECT 1");
            IAuthenticationManager authentication = new AuthenticationProvider();

            IUser user;
            // Relies on the seeded account Administrator/admin belonging to a group also named
            // Administrator.
            Assert.Equal(AuthenticationResults.Ok, authentication.Login("Administrator", "admin", out user));
            Assert.Equal("Administrator", user.Name);
            Assert.Equal("Administrator", user.UserGroupName);

            Assert.Equal(AuthenticationResults.Failed, authentication.Login("Administrator", "wrong", out user));
            // A refused login leaves the out user null, not the user found by name.
            Assert.Null(user);
        }

        /// <summary>
        /// The management's database calls (DBMWrapper), run in a domain of a program folder with the
        /// RenvoraDBMng stand-in, as the management runs them.
        /// </summary>
        public class ManagementDatabase : MarshalByRefObject
        {
            public bool UpdateAdministratorPassword(string oldPassword, string newPassword)
            {
                // Called inside the other domain, so DBMWrapper reads the configuration of the
                // program folder that domain was created on.
                return Ixvoto.Renvora.Persistence.DBMWrapper.GetInstance().UpdateAdministratorPassword(oldPassword, newPassword);
            }
        }

        [Fact]
        public void TheAdministratorPasswordChangeTakesOnlyTheAdministratorsPasswordAndChangesNoOtherUser()
        {
            string user = Unique("User"), password = Unique("Pw");
            // An ordinary active user in group 1 whose password is unique, so it cannot be the
            // administrator's current password.
            RenvoraDatabase.Scalar("INSERT INTO Users (Name, Password, Description, Active, UserCategory, Ref_GroupID) VALUES (@name, @password, @name, 1, 0, 1)",
                new SqlParameter("@name", user), new SqlParameter("@password", password));
            // The current directory belongs to the process and is shared by every domain, so it is
            // saved here and restored after the domain is unloaded.
            string folder = Directory.GetCurrentDirectory();
            AppDomain domain = AppDomain.CreateDomain("Management", null, new AppDomainSetup { ApplicationBase = Ixvoto.Tests.Management.ManagementTests.ProgramFolder("renvora-persistence") });
            try
            {
                ManagementDatabase database = (ManagementDatabase)domain.CreateInstanceAndUnwrap(typeof(ManagementDatabase).Assembly.FullName, typeof(ManagementDatabase).FullName);
                // The other user's password is passed as the old one; the change must be refused
                // because it does not match the administrator's password.
                Assert.False(database.UpdateAdministratorPassword(password, "changed"));
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.SetCurrentDirectory(folder);
            }
            // The other user's row is read back to check that the refused change wrote nothing to
            // it.
            Assert.Equal(password, RenvoraDatabase.Scalar("SELECT Password FROM Users WHERE Name = @name", new SqlParameter("@name", user)));
        }

        [Fact]
        public void AGenericSettingIsSavedAndReadBack()
        {
            string name = Unique("Test");
            GenericSettingsManager manager = new GenericSettingsManager();

            manager.SaveGenericSetting(new GenericSetting(name, "first"));
            // Saving the same name a second time must update the existing row; both reads below
            // expect the later value.
            manager.SaveGenericSetting(new GenericSetting(name, "second"));

            Assert.Equal("second", GenericSettingsManager.GetGenericSetting(name).Value);
            Assert.Equal("second", manager.GetDictionary()[name]);
            // An unknown name gives null rather than throwing.
            Assert.Null(GenericSettingsManager.GetGenericSetting(Unique("Missing")));
        }

        [Fact]
        public void ThePlantInformationIsRead()
        {
            PlantInfoDTO plantInfo = new RenvoraDb().GetPlantInfo(new PlantInfoFilterDTO());

            // Single() requires exactly one DB_VERSION row in the plant data; the generic setting,
            // the plant info and the plant information provider must all agree on its value.
            DataRow version = plantInfo.PlantInfoPlantData.Select("Name = 'DB_VERSION'").Single();
            Assert.Equal(GenericSettingsManager.GetGenericSetting("DB_VERSION").Value, version["SetValue"]);
            Assert.Equal(version["SetValue"], new PlantInformationProvider().GetPlantInformation().DbVersion);
        }

        [Fact]
        public void AProfileIsSavedAndLoadedAndADuplicateNameRefused()
        {
            RenvoraDb db = new RenvoraDb();
            ProfileDTO profile = new ProfileDTO();
            profile.Name = Unique("Profile");
            profile.TypePeriod = Ixvoto.Renvora.Enums.PeriodType.PERIOD_TYPE_LASTDAY;
            // Resource id 7 is read back after loading to check that the profile's resources are
            // stored.
            profile.Resources.Add(new ProfileResourceDTO(7));
            bool exists;

            Assert.True(db.ServiceSaveProfile(profile, out exists));
            // The out flag stays false for a new name; it is set only when the name is taken.
            Assert.False(exists);

            ProfileDTO loaded = db.GetProfileList(new ProfileFilterDTO(false)).ProfilesList.Single(p => p.Name == profile.Name);
            Assert.Equal(Ixvoto.Renvora.Enums.PeriodType.PERIOD_TYPE_LASTDAY, loaded.TypePeriod);
            Assert.Equal(7, loaded.Resources.Single().IDResource);

            ProfileDTO duplicate = new ProfileDTO();
            // Only the case differs from the saved profile, so the refusal below shows that names
            // are compared without regard to case.
            duplicate.Name = profile.Name.ToUpperInvariant();
            Assert.False(db.ServiceSaveProfile(duplicate, out exists));
            Assert.True(exists);
        }

        [Fact]
        public void TheActivityLogIsWrittenAndFiltered()
        {
            // Type is set before Instance is read, which selects the Renvora implementation.
            ActivityLoggingManager.Type = ManagerType.renvora;
            IActivityLoggingManager log = ActivityLoggingManager.Instance;
            string user = Unique("User");

            log.SaveData(user, "Administrator", ActivityFunctionalityEnumeratedAction.UserModify, "renamed");
            // A second entry under a different user must be excluded by the user filter; Single()
            // below fails if it shows up.
            log.SaveData(Unique("Other"), "Administrator", ActivityFunctionalityEnumeratedAction.UserModify, "renamed");

            IActivityLoggingFilter filter = log.GetEmptyFilter();
            filter.UserName = user;
            IList<IActivityLoggingDetail> details = log.GetData(filter, 44);
            Assert.Equal("renamed", details.Single().Description);
        }

        [Fact]
        public void AnSqlScriptIsExecutedThroughTheScriptManager()
        {
            string name = Unique("Script");
            string script = Path.Combine(Path.GetTempPath(), name + ".sql");
            // The script holds GO separators and a USE line, so the manager has to split it into
            // batches as a script file is run.
            File.WriteAllText(script, "USE _ConfigDB_x\nGO\nINSERT INTO GenericSettings (Name, SetValue) VALUES ('" + name + "', 'done')\nGO\n");
            ExecuteSqlScriptManager.Type = ManagerType.renvora;

            Assert.True(ExecuteSqlScriptManager.Instance.ExecuteFile("sa", "", script, false));

            Assert.Equal("done", RenvoraDatabase.Scalar("SELECT SetValue FROM GenericSettings WHERE Name = @Name", new SqlParameter("@Name", name)));
            // A file that does not exist makes ExecuteFile return false instead of throwing.
            Assert.False(ExecuteSqlScriptManager.Instance.ExecuteFile("sa", "", script + ".missing", false));
        }

        [Fact]
        public void ASchedulerTaskIsSavedAndLoadedThroughNHibernate()
        {
            SchedulerConfigurator configurator = new SchedulerConfigurator();
            SchedulerTask task = (SchedulerTask)configurator.CreateNewSchedulerTask();
            task.Name = Unique("Task");
            task.ActionType = configurator.GetSchedulerActionType(3);
            task.Command = configurator.GetSchedulerNetworkCommand(7);
            task.Periodicity.Class = SchedulerPeriodicityClass.Daily;
            // Refresh is called after the periodicity class is set, before the task is saved.
            task.Refresh();
            task.ResourcesList.Add(12);

            configurator.SaveTask(task);

            SchedulerTask loaded = (SchedulerTask)configurator.GetScheduledTask(task.ID);
            Assert.Equal(task.Name, loaded.Name);
            Assert.Equal(SchedulerActionTypeClass.NetworkCommand, loaded.ActionType.Class);
            Assert.Equal(7, loaded.Command.ID);
            Assert.Equal(SchedulerPeriodicityClass.Daily, loaded.Periodicity.Class);
            // The resource list must round-trip through NHibernate with its single id intact.
            Assert.Equal(new[] { 12 }, loaded.ResourcesList);
            configurator.DeleteTask(loaded);
        }

        /// <summary>
        /// Runs in its own application domain: on Mono a request takes over the configuration of the
        /// domain it runs in, and the other tests read their connection strings from it.
        /// </summary>
        [Fact]
        public void ADisposedProviderLeavesTheSharedSessionOpenForTheOtherProvidersAndTheEndOfTheRequest()
        {
            // Reuses the current domain's setup information, so the new domain reads the same
            // configuration file and connection strings.
            AppDomain domain = AppDomain.CreateDomain("Request", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                SharedSessionRunner runner = (SharedSessionRunner)domain.CreateInstanceAndUnwrap(typeof(SharedSessionRunner).Assembly.FullName, typeof(SharedSessionRunner).FullName);
                // Each count must be positive, which means the loads after a dispose still reached
                // the users table.
                Assert.All(runner.Run(), count => Assert.True(count > 0));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        public class SharedSessionRunner : MarshalByRefObject
        {
            /// <summary>The users loaded after a provider was disposed: in a request, then outside one.</summary>
            public int[] Run()
            {
                // Created before the request context exists; its LoadAll at the end shows that
                // disposing other providers did not close the session it uses.
                NHibernateProvider<Ixvoto.BusinessObjects.Accounts.User> other = new NHibernateProvider<Ixvoto.BusinessObjects.Accounts.User>();
                int inRequest;
                // A request to a settings page is set as the current HTTP context, so the
                // providers below run as they would inside a page request.
                HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/Settings/Accounts_Users.aspx", ""), new HttpResponse(new StringWriter()));
                try
                {
                    // A provider is disposed at once; the next provider must still be able to load
                    // the users within the same request.
                    new NHibernateProvider<Ixvoto.BusinessObjects.Accounts.User>().Dispose();
                    inRequest = new NHibernateProvider<Ixvoto.BusinessObjects.Accounts.User>().LoadAll().Count;
                    // Ends the request's session explicitly, as the end of a request does.
                    NHibernateHelper.CloseSession();
                }
                finally
                {
                    // Cleared in finally, so the code after this point runs outside a request even
                    // if a load fails.
                    HttpContext.Current = null;
                }

                new NHibernateProvider<Ixvoto.BusinessObjects.Accounts.User>().Dispose();
                return new[] { inRequest, other.LoadAll().Count };
            }
        }

        [Fact]
        public void TheServiceLoadsTheNetworksWithDevicesResourcesAndVirtualInstruments()
        {
            // Next excludes its upper bound, so ports run from 100000 to 999998; the port works as
            // a unique key for finding and deleting this test's network.
            int port = new Random().Next(100000, 999999);
            string device = Unique("Device");
            // Builds one network, one device, one physical resource, one virtual instrument and
            // one virtual resource, each row found through the device's unique description.
            RenvoraDatabase.Scalar(
                "INSERT INTO Networks (Name, InterfacePort) VALUES ('net', @Port); " +
                "INSERT INTO PhysInstruments (Ref_IDNet, Description, NetworkAddress) SELECT ID_Network, @Device, '01:02' FROM Networks WHERE InterfacePort = @Port; " +
                "INSERT INTO PhysResources (REF_IDPhysInstrument, Name) SELECT ID_PhysInstrument, 'Temperature' FROM PhysInstruments WHERE Description = @Device; " +
                "INSERT INTO VirtualInstruments (Ref_IDPhysInstrument, Name) SELECT ID_PhysInstrument, 'Cold room' FROM PhysInstruments WHERE Description = @Device; " +
                "INSERT INTO VirtualResources (Ref_IDVirtualInstr, Ref_IDPhysResource, Name) SELECT V.ID_VirtualInstrument, R.ID_PhysResource, 'Room temperature' " +
                "  FROM VirtualInstruments V JOIN PhysInstruments I ON V.Ref_IDPhysInstrument = I.ID_PhysInstrument JOIN PhysResources R ON R.REF_IDPhysInstrument = I.ID_PhysInstrument WHERE I.Description = @Device",
                new SqlParameter("@Port", port), new SqlParameter("@Device", device));

            try
            {
                PhysicalNetwork network = new NetworksManager().LoadDetachedNetworks().Single(n => n.InterfacePort == port);

                PhysicalDevice loaded = network.Devices.Single();
                // Each Single() below requires the loaded network to hold exactly the rows
                // inserted above.
                Assert.Equal(device, loaded.DescriptionComplete);
                Assert.Equal("Temperature", loaded.Resources.Single().Name);
                Assert.Equal("Cold room", loaded.LogicalDevice.Name);
                Assert.Equal("Room temperature", loaded.LogicalDevice.Resources.Single().Name);
                // The physical resource must link back to the same virtual resource that the
                // logical device lists.
                Assert.Equal("Room temperature", loaded.Resources.Single().LogicalResource.Name);
            }
            finally
            {
                // Deletes children before parents, the reverse of the inserts, and runs even when
                // an assertion has failed.
                RenvoraDatabase.Scalar(
                    "DELETE FROM VirtualResources WHERE Ref_IDVirtualInstr IN (SELECT V.ID_VirtualInstrument FROM VirtualInstruments V JOIN PhysInstruments I ON V.Ref_IDPhysInstrument = I.ID_PhysInstrument WHERE I.Description = @Device); " +
                    "DELETE FROM VirtualInstruments WHERE Ref_IDPhysInstrument IN (SELECT ID_PhysInstrument FROM PhysInstruments WHERE Description = @Device); " +
                    "DELETE FROM PhysResources WHERE REF_IDPhysInstrument IN (SELECT ID_PhysInstrument FROM PhysInstruments WHERE Description = @Device); " +
                    "DELETE FROM PhysInstruments WHERE Description = @Device; " +
                    "DELETE FROM Networks WHERE InterfacePort = @Port",
                    new SqlParameter("@Port", port), new SqlParameter("@Device", device));
            }
        }

        [Fact]
        public void TheDictionaryLabelsComeFromTheDatabase()
        {
            // The expected label comes from the seeded dictionary rows, read through
            // DictionaryFacade.
            Assert.Equal("System", DictionaryFacade.GetDictionaryItem("en-GB", 1, 20001));
        }
    }
}
