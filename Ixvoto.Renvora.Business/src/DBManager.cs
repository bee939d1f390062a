using System.Collections.Generic;
using Ixvoto.Renvora.Persistence;
using System.Data;
using Ixvoto.BusinessObjects;

namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// Business layer class to make operation on Network Traffic simulation
    /// </summary>
    public class DBManager
    {
        /// <summary>
        /// Each public method hands the call straight to DatabaseManager and returns its result
        /// unchanged.
        /// </summary>
        private DatabaseManager _databaseManager = null;

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public DBManager()
        {
            _databaseManager = new DatabaseManager();
        }

        #endregion

        public Dictionary<int, CdmValue> InitializeRealTimeValue(int numberOfNetResources)
        {
            Dictionary<int, CdmValue> _newRealTimeValue = new Dictionary<int, CdmValue>();
            // The dictionary is passed by reference, so the persistence call may either fill it or
            // replace it. The caller receives whichever instance the variable holds once the call
            // returns. numberOfNetResources is passed through unchanged.
            this._databaseManager.InitializeRealTimeValue(ref _newRealTimeValue, numberOfNetResources);
            return _newRealTimeValue; 
        }

        /// <summary>
        /// Get the collection of line to display a Table with the alarms status for the virtual network devices
        /// </summary>
        /// <returns>Datatable with the array of device information</returns>
        public DataTable GetVirtualNetworkAlarms()
        {
            // The returned table is the one produced by the persistence layer, with no filtering
            // or reshaping here.
            return this._databaseManager.GetVirtualNetworkAlarms();
        }

        /// <summary>
        /// Get the collection of line to display a Table with the resources status for the virtual network devices
        /// </summary>
        /// <returns>Datatable with the array of device information</returns>
        public DataTable GetVirtualNetworkResources()
        {
            return this._databaseManager.GetVirtualNetworkResources();
        }

        /// <summary>
        /// Get the collection of line to display a Table with the all device information based on the virtual network list of devices
        /// </summary>
        /// <returns>Datatable with the array of device information</returns>
        public DataTable GetVirtualNetworkAll()
        {
            return this._databaseManager.GetVirtualNetworkAll();
        }


        /// <summary>
        /// Get Network Configuration Unique ID (In this version there is no Network Traffic Simulator Multi-user available)
        /// </summary>
        /// <returns>Network Configuration ID</returns>
        public int GetLastVirtualNetworkConfigId()
        {
            return this._databaseManager.GetLastVirtualNetworkConfigId();
        }

        /// <summary>
        /// Function used to retrieve alarm status and communication status of all PLTs
        /// </summary>
        /// <returns>DataTable contening the requested data</returns>
        public DataTable GetAlarmStatus()
        {
            return this._databaseManager.GetAlarmStatus();
        }
        /// <summary>
        /// Function used to retrieve alarm status for all PLTS
        /// </summary>
        /// <returns>DataTable contening the requested data</returns>
        public DataTable GetPlantAlarmStatus()
        {
            return this._databaseManager.GetPlantAlarmStatus();
        }




    }
}
