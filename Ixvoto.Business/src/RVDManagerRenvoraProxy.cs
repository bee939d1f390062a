/*
 * Lets callers drive RVD mode on a device through a manager loaded once from the Renvora service
 * proxy assembly. Every call names the device by network handle and address. Start and stop
 * bracket the session, and display, mask-status and mouse calls fall between them. This class only
 * passes calls through; any rule on call order is enforced by the loaded manager.
 */
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;
using Ixvoto.Common;

namespace Ixvoto.Business
{
    /// <summary>
    /// Renvora back end for RVD. It forwards all display, mask and mouse calls to the manager in
    /// the Renvora service proxy assembly.
    /// </summary>
    class RVDManagerRenvoraProxy : IRVDManager
    {
        #region private members

        // internal service proxy
        private IRVDManager _rvdManager = null;

        #endregion

        #region ctor
        public RVDManagerRenvoraProxy()
        {
            // Loaded from the service proxy assembly, not the business assembly; it is fetched
            // once here and reused for every call.
            _rvdManager = ManagerHelper.ManagerProxyFactory.GetManager<IRVDManager>("Ixvoto.Renvora.Service.Proxy.dll");
        }
        #endregion

        #region IRVDManager Members

        /// <summary>
        /// The mask folder and file name are used only when starting, so a later call carries just
        /// the handle and address.
        /// </summary>
        public void StartRVDMode(int networkHanlde, int address, string maskFolder, string fileName)
        {
            _rvdManager.StartRVDMode(networkHanlde, address, maskFolder, fileName);
        }

        public void StopRVDMode(int networkHanlde, int address)
        {
            _rvdManager.StopRVDMode(networkHanlde, address);
        }

        public DisplayRVD GetDisplayRVD(int networkHanlde, int address)
        {
            return _rvdManager.GetDisplayRVD(networkHanlde, address);
        }

        public MaskStatusRVD GetMaskStatusRVD(int networkHanlde, int address, string factoryCode)
        {
            return _rvdManager.GetMaskStatusRVD(networkHanlde, address, factoryCode);
        }

        /// <summary>
        /// The timestamp is forwarded as a string, unchanged; its format is set by the loaded
        /// manager.
        /// </summary>
        public void ExecuteMouseDownRVD(int networkHanlde, int address, string functionCode, string timestamp)
        {
            _rvdManager.ExecuteMouseDownRVD(networkHanlde, address, functionCode, timestamp);
        }

        public void ExecuteMouseClickRVD(int networkHanlde, int address, string functionCode, string timestamp)
        {
            _rvdManager.ExecuteMouseClickRVD(networkHanlde, address, functionCode, timestamp);
        }

        #endregion
    }
}
