/*
 * Wraps the IDataAcquisitionManager that ManagerHelper.ManagerProxyFactory builds from the Renvora
 * proxy assembly; DataAcquisitionManager creates this class for ManagerType.RenvoraProxy. Each
 * member forwards its arguments and result unchanged.
 */
using Ixvoto.Business.Interfaces;
using Ixvoto.Enums;
using Ixvoto.Business;
using Ixvoto.BusinessObjects;


namespace Ixvoto.Business
{
    /// <summary>
    /// Forwards data-acquisition calls to the implementation found in the Renvora proxy assembly.
    /// </summary>
    class DataAcquisitionManagerRenvoraProxy : IDataAcquisitionManager
    {
        #region Members

        /// <summary>
        /// Resolved once in the constructor and used by every call on this object; null if the
        /// proxy assembly has no type implementing IDataAcquisitionManager.
        /// </summary>
        private IDataAcquisitionManager _dataAcquisitionManager = null;

        #endregion

        #region Constructors

        public DataAcquisitionManagerRenvoraProxy()
        {
            _dataAcquisitionManager = ManagerHelper.ManagerProxyFactory.GetManager<IDataAcquisitionManager>(ManagerHelper.ManagerProxyFactory.RENVORA_PROXY_ASSEMBLY);
        }

        #endregion


        #region Public Functions

        /// <summary>
        /// This class keeps no acquisition state; start and stop go straight through.
        /// </summary>
        public void StartAcquisitions()
        {
            _dataAcquisitionManager.StartAcquisitions();
        }

        public void StopAcquisitions()
        {
            _dataAcquisitionManager.StopAcquisitions();
        }

        public void StartStopTimerChartCachedValues(bool start)
        {
            _dataAcquisitionManager.StartStopTimerChartCachedValues(start);
        }

        public void SetClientInformations(ClientInfoDTO clientInfoDTO)
        {
            _dataAcquisitionManager.SetClientInformations(clientInfoDTO);
        }

        /// <summary>
        /// Only sessionId is passed for removal, while SetClientInformations hands over the whole
        /// DTO.
        /// </summary>
        public void RemoveClientInformations(string sessionId)
        {
            _dataAcquisitionManager.RemoveClientInformations(sessionId);
        }

        public void AcknowledgeAlarm(int alarmID, int userID, string notes)
        {
            _dataAcquisitionManager.AcknowledgeAlarm(alarmID, userID, notes);
        }

        #endregion


        public string ComputerName
        {
            get { return _dataAcquisitionManager.ComputerName; }
        }
    }
}
