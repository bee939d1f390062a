/*
 * Provides one process-wide IDataAcquisitionManager whose calls all go to a specialized proxy
 * chosen from the static Type setting. Type must be assigned before Instance is first read. That
 * first read builds the singleton under _syncLock, and its constructor picks the Renvora or
 * Compact proxy once. Later changes to Type alter only the value Type reports, not the proxy
 * already in use.
 */
using System;

using Ixvoto.Enums;
using Ixvoto.BusinessObjects;
using Ixvoto.Business.Interfaces;

namespace Ixvoto.Business
{
    public class DataAcquisitionManager : IDataAcquisitionManager
    {

        #region Members

        private static object _syncLock = new object();
        private static ManagerType _type = ManagerType.None;
        /// <summary>
        /// Static, and set only by the private constructor, which Instance calls once; it stays
        /// null for ManagerType.None or any unlisted value, and every forwarding member then throws
        /// NullReferenceException.
        /// </summary>
        private static IDataAcquisitionManager _specializedManager = null;
        private static IDataAcquisitionManager _manager = null;


        /// <summary>
        /// Get/Set the type of manager used
        /// </summary>
        public static ManagerType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }


        /// <summary>
        /// Get the singleton instance of the DataAcquisitionManager class.
        /// </summary>
        public static IDataAcquisitionManager Instance
        {
            get
            {
                // The null check sits inside the lock, so concurrent first reads create one
                // manager; _manager is never cleared afterwards, so returning it outside the lock
                // gives every caller the same object.
                lock (_syncLock)
                {
                    if (_manager == null)
                    {
                        _manager = new DataAcquisitionManager(_type);
                    }
                }
                return _manager;
            }
        }
        #endregion


        #region Constructors
        /// <summary>
        /// Example: with Type set to CompactProxy before the first Instance read, the switch stores
        /// a new DataAcquisitionManagerCompactProxy and all members below forward to it.
        /// </summary>
        private DataAcquisitionManager(ManagerType type)
        {
            _type = type;

            switch (_type)
            {
                case ManagerType.None:
                    _specializedManager = null;
                    break;

                case ManagerType.RenvoraProxy:
                    _specializedManager = new DataAcquisitionManagerRenvoraProxy();
                    break;

                case ManagerType.CompactProxy:
                    _specializedManager = new DataAcquisitionManagerCompactProxy();
                    break;

                default:
                    break;
            }
        }
        #endregion


        #region Public Functions

        public void StartAcquisitions()
        {
            _specializedManager.StartAcquisitions();
        }


        public void StopAcquisitions()
        {
            _specializedManager.StopAcquisitions();
        }

        public void StartStopTimerChartCachedValues(bool start)
        {
            _specializedManager.StartStopTimerChartCachedValues(start);
        }

        public void SetClientInformations(ClientInfoDTO clientInfoDTO)
        {
            _specializedManager.SetClientInformations(clientInfoDTO);
        }

        public void RemoveClientInformations(string sessionId)
        {
            _specializedManager.RemoveClientInformations(sessionId);
        }

        public void AcknowledgeAlarm(int alarmID, int userID, string notes)
        {
            _specializedManager.AcknowledgeAlarm(alarmID, userID, notes);
        }

        #endregion


        public string ComputerName
        {
            get { return _specializedManager.ComputerName; }
        }
    }
}
