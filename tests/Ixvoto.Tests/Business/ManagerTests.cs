using System;
using Ixvoto.Business;
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;
using Ixvoto.Enums;
using Xunit;

namespace Ixvoto.Tests.Business
{
    public class ManagerTests
    {
        // Set as the web application (Global.asax) sets it: the manager builds its Renvora proxy,
        // which finds its implementation in Ixvoto.Renvora.Business.dll and hands it the call,
        // answered from the database's generic settings.
        [Fact]
        public void AWebManagerHandsItsCallsToTheImplementationInTheRenvoraBusinessAssembly()
        {
            PlantInformationManager.Type = ManagerType.WEB;

            PlantInformation information = PlantInformationManager.Instance.GetPlantInformation();

            Assert.Equal(Ixvoto.Renvora.Business.GenericSettingsManager.GetGenericSetting("DB_VERSION").Value, information.DbVersion);
        }

        // The activity log entry of a command sent from the Commands page: the extended commands
        // "3-0" and "3-1" switch the continuous cycle off and on.
        [Fact]
        public void TheContinuousCycleCommandsAreLoggedAsSuch()
        {
            ActivityLoggingManager.Type = ManagerType.WEB;

            Assert.Equal(ActivityFunctionalityEnumeratedAction.NetworkCommandsCyclicRegulatorOff,
                ActivityLoggingManager.Instance.getActivityActionFromNetCommandCode("3-0".Split('-'), true));
            Assert.Equal(ActivityFunctionalityEnumeratedAction.NetworkCommandsCyclicRegulatorOn,
                ActivityLoggingManager.Instance.getActivityActionFromNetCommandCode("3-1".Split('-'), true));
        }

        // The proxies' lookup: the assembly is taken by file name from the folder of
        // Ixvoto.Business.dll (this test assembly is built there too) and the first type that
        // implements the interface is created and handed the calls.
        [Fact]
        public void TheLookupCreatesTheImplementationFoundInTheNamedAssembly()
        {
            IRVDManager manager = ManagerHelper.ManagerProxyFactory.GetManager<IRVDManager>("Ixvoto.Tests.dll");

            Assert.IsType<RecordingRvdManager>(manager);
            manager.StopRVDMode(3, 17);
            Assert.Equal(17, RecordingRvdManager.LastStoppedAddress);

            Assert.Null(ManagerHelper.ManagerProxyFactory.GetManager<IPlantInformationManager>("Ixvoto.Tests.dll"));
        }

        public class RecordingRvdManager : IRVDManager
        {
            public static int LastStoppedAddress;

            public void StopRVDMode(int networkHandle, int address)
            {
                LastStoppedAddress = address;
            }

            public void StartRVDMode(int networkHandle, int address, string maskFolder, string fileName) { throw new NotSupportedException(); }
            public DisplayRVD GetDisplayRVD(int networkHandle, int address) { throw new NotSupportedException(); }
            public MaskStatusRVD GetMaskStatusRVD(int networkHandle, int address, string factoryCode) { throw new NotSupportedException(); }
            public void ExecuteMouseDownRVD(int networkHandle, int address, string functionCode, string timestamp) { throw new NotSupportedException(); }
            public void ExecuteMouseClickRVD(int networkHandle, int address, string functionCode, string timestamp) { throw new NotSupportedException(); }
        }
    }
}
