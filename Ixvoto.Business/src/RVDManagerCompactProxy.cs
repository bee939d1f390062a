/*
 * Implements IRVDManager by passing each call, with its arguments unchanged, to an IRVDManager
 * instance created by reflection from the assembly named by ASSEMBLY_NAME. That instance is
 * resolved on the first access to Remote and cached in _remote, so the reflection lookup runs once
 * per proxy unless the field is reset.
 */
using Ixvoto.BusinessObjects;
using Ixvoto.Business.Interfaces;
using System.Reflection;
using Ixvoto.Common;

namespace Ixvoto.Business
{
    /// <summary>
    /// Proxy with .NET Compact
    /// </summary>
    class RVDManagerCompactProxy : IRVDManager
    {
        protected const string ASSEMBLY_NAME = "Ixvoto.Compact.Supervisor";

        protected IRVDManager _remote;
        protected IRVDManager Remote
        {
            get 
            {
                // A value set through the Remote setter skips the lookup entirely, and assigning
                // null makes the next access load the assembly again.
                if (_remote == null)
                {
                    Assembly assembly = AssemblyHelper.GetAssembly(ASSEMBLY_NAME);
                    _remote = AssemblyHelper.GetInstanceOfInterface<IRVDManager>(assembly);
                }
                return _remote; 
            }
            set { _remote = value; }
        }

        #region IRVDManager Members

        /// <summary>
        /// Like every member below, this goes through Remote, so the first call to any of them
        /// triggers the lookup.
        /// </summary>
        public void StartRVDMode(int networkHanlde, int address, string maskFolder, string fileName)
        {
            this.Remote.StartRVDMode(networkHanlde, address, maskFolder, fileName);
        }

        public void StopRVDMode(int networkHanlde, int address)
        {
            this.Remote.StopRVDMode(networkHanlde, address);
        }

        public DisplayRVD GetDisplayRVD(int networkHanlde, int address)
        {
            return this.Remote.GetDisplayRVD(networkHanlde, address);
        }

        public MaskStatusRVD GetMaskStatusRVD(int networkHanlde, int address, string factoryCode)
        {
            return this.Remote.GetMaskStatusRVD(networkHanlde, address, factoryCode);
        }

        public void ExecuteMouseDownRVD(int networkHanlde, int address, string functionCode, string timestamp)
        {
            this.Remote.ExecuteMouseDownRVD(networkHanlde, address, functionCode, timestamp);
        }

        public void ExecuteMouseClickRVD(int networkHanlde, int address, string functionCode, string timestamp)
        {
            this.Remote.ExecuteMouseClickRVD(networkHanlde, address, functionCode, timestamp);
        }

        #endregion
    }
}
