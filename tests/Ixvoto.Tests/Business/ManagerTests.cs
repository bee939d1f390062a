using System;
using System.IO;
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
        // which loads Ixvoto.Renvora.Service.Proxy.dll from the folder of Ixvoto.Business.dll.
        // No part of this program builds that client yet, so the code's own error comes out.
        [Fact]
        public void AWebManagerBuildsItsRenvoraProxyWhichNeedsTheNamedAssembly()
        {
            RVDManager.Type = ManagerType.WEB;

            var error = Assert.Throws<FileNotFoundException>(() => RVDManager.Instance);
            Assert.Contains("Ixvoto.Renvora.Service.Proxy.dll", error.FileName ?? error.Message);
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
