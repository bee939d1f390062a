/*
 * Controls plant data acquisition through the managers held in a shared ServiceContainer.
 * RefreshAcquisitionStatus decides whether acquisition is disabled, and StartAcquisitions and
 * StopAcquisitions then drive the DAM, CDM and Quaroro managers in a fixed order, saving the
 * running state as the generic setting "IsAcquisitionRunning". Status queries combine the CDM's
 * own state with two local flags, one for disabled and one for a failed start. The class also
 * keeps the container's connected-client table, filters the network structure to ports that have a
 * serial handle, and records alarm acknowledgements by web users. Most public methods trace each
 * failure, write it to the event log when one exists, and rethrow it wrapped in PlantException.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;

using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Service.Common;
using Ixvoto.Renvora.Service.COMWrapper;
using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Scheduler;
using Ixvoto.Enums;
using Ixvoto.Dictionary;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Constants;

using Ixvoto.Renvora.Business;
using DataAcquisitionStatus = Ixvoto.Enums.DataAcquisitionStatus;
using PhysicalNetworkStatus = Ixvoto.Enums.PhysicalNetworkStatus;

namespace Ixvoto.Renvora.Service.Core
{
    /// <summary>
    /// This class monitors the RENVORA Plant.
    /// </summary>
    public class RenvoraPlantMonitor : IRenvoraPlantMonitor
    {
        #region Constants

        /// <summary>
        /// Added to a web user's id to form the confirmator value saved on an acknowledged alarm;
        /// for example, user 7 is stored as 10007.
        /// </summary>
        private const int WEB_USERS_ALARM_CONFIRMATION_FAMILY = 10000;

        #endregion

        #region Private Atributtes

        /// <summary>
        /// Result of the latest IsNewNetConfigForCDM check. StartAcquisitions sets it and passes it
        /// to the CDM manager.
        /// </summary>
        private bool _isNewNetConfigForCDM;
        private static object _synch = new object();
        private ServiceContainer _serviceContainer;

        #endregion

        #region Public Properties

        public bool IsRunning
        {
            // True only when a CdmManager exists and reports Running. Unlike
            // GetDataAcquisitionStatus, this ignores the disabled and error flags.
            get { return _serviceContainer.CdmManager != null && _serviceContainer.CdmManager.IsAcquisitionRunning() == DataAcquisitionStatus.Running; }
        }

        public bool DisableAcqusition { get { return _disableAcquisition; } }

        public bool ErrorAcquisition { get { return _errorAcquisition; } }

        #endregion

        /// <summary>
        /// Set by RefreshAcquisitionStatus. While it is true, StartAcquisitions starts no manager.
        /// </summary>
        private bool _disableAcquisition = false;
        /// <summary>
        /// Set when StartAcquisitions throws and cleared at the next start attempt. In
        /// GetDataAcquisitionStatus it outranks every other status.
        /// </summary>
        private bool _errorAcquisition = false;

        #region Constructors

        public RenvoraPlantMonitor(ServiceContainer serviceContainer)
        {
            _serviceContainer = serviceContainer;            
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The DAM manager's own disable flag is checked before the device check, so when both
        /// apply only the first message is logged. Either condition sets the disabled flag, and
        /// passing both clears it. With dumpLog set to true, the localized message goes to the
        /// trace and to the event log as a warning. Call this before StartAcquisitions so that the
        /// flag matches the current networks.
        /// </summary>
        public void RefreshAcquisitionStatus(bool dumpLog)
        {
            if (_serviceContainer.DamManager.DisableAcqusition)
            {                
                _disableAcquisition = true;
                if (dumpLog)
                {
                    
                    string message = DictionaryFacade.GetDictionaryItem(DictionaryFacade.GetCultureCodeFromLanguageID(_serviceContainer.Language), 1, 1108);
                    Trace.Tracer.Trace(Trace.TraceLevel.OFF, message);
                    if (_serviceContainer.EventLog != null)
                    {
                        _serviceContainer.EventLog.WriteEntry(message, EventLogEntryType.Warning);
                    }
                }
            }
            else if (!AreThereAnyDevices())
            {
                _disableAcquisition = true;
                if (dumpLog)
                {
                    string message = DictionaryFacade.GetDictionaryItem(DictionaryFacade.GetCultureCodeFromLanguageID(_serviceContainer.Language), 1, 433);
                    Trace.Tracer.Trace(Trace.TraceLevel.OFF, message);
                    if (_serviceContainer.EventLog != null)
                    {
                        _serviceContainer.EventLog.WriteEntry(message, EventLogEntryType.Warning);
                    }
                }
            }
            else
                _disableAcquisition = false;
        }

        /// <summary>
        /// Start order: the DAM is configured and started, the net-config check runs, the CDM is
        /// started, the running setting is saved as true, and then Quaroro is configured and
        /// started. When a step throws, the error flag is set, the exception is logged, and it is
        /// rethrown as PlantException.
        /// </summary>
        public void StartAcquisitions()
        {
            try
            {
                Trace.Tracer.Entering(typeof(RenvoraPlantMonitor), MethodBase.GetCurrentMethod().Name);

                // Cleared on every attempt so that an earlier failure no longer shows once a new
                // start is tried.
                _errorAcquisition = false;

                // The disabled path saves "false", writes no "started" event entry and leaves
                // every manager untouched.
                if (_disableAcquisition)
                {
                    UpdateGenericSetting("IsAcquisitionRunning", "false");
                    Trace.Tracer.Exiting(typeof(RenvoraPlantMonitor), MethodBase.GetCurrentMethod().Name);
                    return;
                }

                _serviceContainer.DamManager.ConfigAndStartAcquisition();                
                // Runs once per start because IsNewNetConfigForCDM can also save the
                // LastCdmNetConfig setting.
                _isNewNetConfigForCDM = IsNewNetConfigForCDM();
                Trace.Tracer.Trace(Trace.TraceLevel.DEBUG, "_isNewNetConfigForCDM: " + _isNewNetConfigForCDM);
                _serviceContainer.CdmManager.StartAcquisition(_serviceContainer.Resources, _isNewNetConfigForCDM, _serviceContainer.Language);

                UpdateGenericSetting("IsAcquisitionRunning", "true");

                _serviceContainer.QuaroroManager.SetQuaroroConfig();
                _serviceContainer.QuaroroManager.StartQuaroroServices();

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(
                        DictionaryFacade.GetDictionaryItem(DictionaryFacade.GetCultureCodeFromLanguageID(_serviceContainer.Language), 1, (int)MessagesConstants.SERVICE_ACQ_STARTED),
                        EventLogEntryType.Information);
                }

                Trace.Tracer.Exiting(typeof(RenvoraPlantMonitor), MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                _errorAcquisition = true;
                Trace.Tracer.Trace(Trace.TraceLevel.ON, this, MethodBase.GetCurrentMethod().Name, ex);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(ex.ToString(), EventLogEntryType.Error);
                }
                throw new PlantException(ex);
            }
        }

        public void StopAcquisitions()
        {
            // Saves the stopped state by default.
            StopAcquisitions(true);
        }

        /// <summary>
        /// Stops the DAM, then the CDM, then Quaroro. When saveState is false, the stored
        /// IsAcquisitionRunning value keeps whatever it held before.
        /// </summary>
        public void StopAcquisitions(bool saveState)
        {
            try
            {
                Trace.Tracer.Entering(typeof(RenvoraPlantMonitor), MethodBase.GetCurrentMethod().Name, saveState);

                _serviceContainer.DamManager.StopAcquisition();
                _serviceContainer.CdmManager.StopAcquisition();
                _serviceContainer.QuaroroManager.StopQuaroroServices();

                if (saveState)
                {
                    UpdateGenericSetting("IsAcquisitionRunning", "false");
                }

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(
                        DictionaryFacade.GetDictionaryItem(DictionaryFacade.GetCultureCodeFromLanguageID(_serviceContainer.Language), 1, (int)MessagesConstants.SERVICE_ACQ_STOPPED),
                        EventLogEntryType.Information);
                }

                Trace.Tracer.Exiting(typeof(RenvoraPlantMonitor), MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                Trace.Tracer.Trace(Trace.TraceLevel.ON, this, MethodBase.GetCurrentMethod().Name, ex);               
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(ex.ToString(), EventLogEntryType.Error);
                }                
                throw new PlantException(ex);
            }
        }

        /// <summary>
        /// Refreshes the disabled flag without logging, then resolves the status in order of
        /// precedence: NotRunning, then the CDM's status if a CdmManager exists, then
        /// AcquisitionDisabled, then AcquisitionWithError. For example, a running CDM with the
        /// disabled flag set reports AcquisitionDisabled. If the error flag is also set, it reports
        /// AcquisitionWithError.
        /// </summary>
        public DataAcquisitionStatus GetDataAcquisitionStatus()
        {
            try
            {
                Trace.Tracer.Entering(Trace.TraceLevel.VERBOSE, typeof(RenvoraPlantMonitor), MethodBase.GetCurrentMethod().Name);

                RefreshAcquisitionStatus(false);
                DataAcquisitionStatus acquisitionStatus = DataAcquisitionStatus.NotRunning;

                if (_serviceContainer.CdmManager != null)
                {
                    acquisitionStatus = _serviceContainer.CdmManager.IsAcquisitionRunning();
                }
                if (_disableAcquisition)
                {
                    acquisitionStatus = DataAcquisitionStatus.AcquisitionDisabled;
                }
                if (_errorAcquisition)
                {
                    acquisitionStatus = DataAcquisitionStatus.AcquisitionWithError;
                }
                Trace.Tracer.Trace(Trace.TraceLevel.DEBUG, MethodBase.GetCurrentMethod().Name + ": " + acquisitionStatus.ToString());

                Trace.Tracer.Exiting(Trace.TraceLevel.VERBOSE, typeof(RenvoraPlantMonitor), MethodBase.GetCurrentMethod().Name);
                return acquisitionStatus;
            }
            catch (Exception ex)
            {
                Trace.Tracer.Trace(Trace.TraceLevel.ON, this, MethodBase.GetCurrentMethod().Name, ex);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(ex.ToString(), EventLogEntryType.Error);
                }
                throw new PlantException(ex);
            }
        }

        /// <summary>
        /// Forwards the flag to the CDM manager's chart cached-values timer, where true starts the
        /// timer and false stops it.
        /// </summary>
        public void StartStopTimerChartCachedValues(bool start)
        {
            try
            {
                Trace.Tracer.Entering(typeof(RenvoraPlantMonitor), MethodBase.GetCurrentMethod().Name);

                _serviceContainer.CdmManager.StartStopTimer(start);

                Trace.Tracer.Exiting(typeof(RenvoraPlantMonitor), MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                Trace.Tracer.Trace(Trace.TraceLevel.ON, this, MethodBase.GetCurrentMethod().Name, ex);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(ex.ToString(), EventLogEntryType.Error);
                }
                throw new PlantException(ex);
            }
        }

        public void SetClientInformations(ClientInfoDTO4Service clientInfoDTO)
        {
            try
            {
                Trace.Tracer.Entering(typeof(RenvoraPlantMonitor), MethodBase.GetCurrentMethod().Name, clientInfoDTO);

                // Registers a client only when its session id is new. A second call with the same
                // SessionClientId keeps the DTO stored first.
                if (!_serviceContainer.ClientsConnected.ContainsKey(clientInfoDTO.SessionClientId))
                {
                    _serviceContainer.ClientsConnected.Add(clientInfoDTO.SessionClientId, clientInfoDTO);
                }

                Trace.Tracer.Exiting(typeof(RenvoraPlantMonitor), MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                Trace.Tracer.Trace(Trace.TraceLevel.ON, this, MethodBase.GetCurrentMethod().Name, ex);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(ex.ToString(), EventLogEntryType.Error);
                }
                throw new PlantException(ex);
            }
        }

        public void RemoveClientInformations(string sessionId)
        {
            try
            {
                Trace.Tracer.Entering(typeof(RenvoraPlantMonitor), MethodBase.GetCurrentMethod().Name, sessionId);

                _serviceContainer.ClientsConnected.Remove(sessionId);

                Trace.Tracer.Exiting(typeof(RenvoraPlantMonitor), MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                Trace.Tracer.Trace(Trace.TraceLevel.ON, this, MethodBase.GetCurrentMethod().Name, ex);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(ex.ToString(), EventLogEntryType.Error);
                }
                throw new PlantException(ex);
            }
        }

        /// <summary>
        /// Loads the network structure from persistence and converts it to the service DTO. It then
        /// drops every network whose InterfacePort gets the handle -1 from the DAM or whose lookup
        /// throws. An exception for one network is traced and that network is removed, while the
        /// rest of the call carries on.
        /// </summary>
        public NetworkStructureDTO4Service GetNetworkStructure4Service()
        {
            try
            {
                Trace.Tracer.Entering(typeof(RenvoraPlantMonitor), MethodBase.GetCurrentMethod().Name);

                Persistence.DataNetworkStructure dataNetworkStructure = new Persistence.DataNetworkStructure();
                NetworkStructureDTO networkStructure = dataNetworkStructure.Run(null);
                NetworkStructureDTO4Service networkStructure4Service = ConversionUtility.ConvertNetworkStructureDTO2Service(networkStructure);
                List<int> indexsToRemove = new List<int>();

                for (int i = 0; i < networkStructure4Service.Networks.Count; i++)
                {
                    try
                    {
                        string com = networkStructure4Service.Networks[i].InterfacePort;
                        if (_serviceContainer.DamManager.GetHandleFromSerialCode(com) == -1)
                            indexsToRemove.Add(i);
                    }
                    catch (Exception ex)
                    {
                        Trace.Tracer.Trace(Trace.TraceLevel.ON, this, MethodBase.GetCurrentMethod().Name, ex);
                        indexsToRemove.Add(i);
                    }
                }

                // Removes items from the highest recorded index down so that earlier indexes stay
                // valid. With indexes 1 and 3, removing 1 first would shift the item at 3 to
                // position 2.
                for (int i = indexsToRemove.Count - 1; i >= 0; i--)
                    networkStructure4Service.Networks.RemoveAt(indexsToRemove[i]);

                Trace.Tracer.Exiting(typeof(RenvoraPlantMonitor), MethodBase.GetCurrentMethod().Name);
                return networkStructure4Service;
            }
            catch (Exception ex)
            {
                Trace.Tracer.Trace(Trace.TraceLevel.ON, this, MethodBase.GetCurrentMethod().Name, ex);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(ex.ToString(), EventLogEntryType.Error);
                }
                throw new PlantException(ex);
            }
        }

        public string ComputerName { get { return System.Environment.MachineName; } }

        /// <summary>
        /// Replaces the container's lists by reference. AreThereAnyDevices and IsNewNetConfigForCDM
        /// read these lists, and StartAcquisitions passes Resources to the CDM, so refresh them
        /// before a status check or a start.
        /// </summary>
        public void RefreshInternalNetworks(IList<PhysicalNetwork> networks, IList<LogicalNetConfigHistory> netConfigHistory, IList<PhysicalResource> resources)
        {
            _serviceContainer.Networks = networks;
            _serviceContainer.NetConfigHistory = netConfigHistory;
            _serviceContainer.Resources = resources;
        }

        /// <summary>
        /// Loads the alarm and stamps it with the local time and the offset confirmator id, then
        /// saves it. A note carrying the same Id and confirmation time is then saved as its own
        /// record.
        /// </summary>
        public void AcknowledgeAlarm(int alarmID, int userID, string notes)
        {
            try
            {
                Trace.Tracer.Entering(typeof(RenvoraPlantMonitor), MethodBase.GetCurrentMethod().Name);

                NetworksManager networksManager = new NetworksManager();
                FlashAlarm flashAlarm = networksManager.LoadFlashAlarmByID(alarmID);
                FlashAlarmNotes flashNote = new FlashAlarmNotes();

                flashAlarm.ConfirmationDateTime = DateTime.Now;
                flashAlarm.RefConfirmatorPhysDest = WEB_USERS_ALARM_CONFIRMATION_FAMILY + userID;
                networksManager.SaveFlashAlarm(flashAlarm);

                flashNote.Id = flashAlarm.Id;
                flashNote.AlarmTime = flashAlarm.ConfirmationDateTime;
                flashNote.AlarmNote = notes;
                networksManager.SaveFlashAlarmNotes(flashNote);

                Trace.Tracer.Exiting(typeof(RenvoraPlantMonitor), MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                Trace.Tracer.Trace(Trace.TraceLevel.ON, this, MethodBase.GetCurrentMethod().Name, ex);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(ex.ToString(), EventLogEntryType.Error);
                }
                throw new PlantException(ex);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Compares the stored LastCdmNetConfig with the Id of the last entry in NetConfigHistory.
        /// With a history ending at Id 7, a stored value of 5 (or 0 or less) saves 7 and returns
        /// true. A stored 7 returns false. A stored 9 logs the structure-change-limit error and
        /// returns false. An empty history returns false.
        /// </summary>
        private bool IsNewNetConfigForCDM()
        {
            Trace.Tracer.Entering(typeof(RenvoraPlantMonitor), MethodBase.GetCurrentMethod().Name);
            Trace.Tracer.Trace(Trace.TraceLevel.DEBUG, "_serviceContainer.NetConfigHistory.Count: " + _serviceContainer.NetConfigHistory.Count);

            if (_serviceContainer.NetConfigHistory.Count == 0)
            {
                return false;
            }

            int lastCdmNetConfig;
            if (_serviceContainer.GenericSettings.ContainsKey("LastCdmNetConfig"))
            {
                // A non-numeric stored value makes Convert.ToInt32 throw FormatException, which
                // reaches the catch in StartAcquisitions.
                lastCdmNetConfig = Convert.ToInt32(_serviceContainer.GenericSettings["LastCdmNetConfig"]);
            }
            else
            {
                string message = DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, 1, (int)MessagesConstants.ERROR_GENERICSETTING_NOT_FOUND) + " - LastCdmNetConfig";
                Trace.Tracer.Trace(Trace.TraceLevel.ON, message);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(message, EventLogEntryType.Error);
                }
                // When the setting is missing, the value falls back to the newest history Id. The
                // comparison below then finds the two equal and returns false, so no new
                // configuration is reported.
                lastCdmNetConfig = _serviceContainer.NetConfigHistory.Count > 0 ? _serviceContainer.NetConfigHistory[_serviceContainer.NetConfigHistory.Count - 1].Id : 0;
            }

            Trace.Tracer.Trace(Trace.TraceLevel.DEBUG, "lastCdmNetConfig: " + lastCdmNetConfig);
            Trace.Tracer.Trace(Trace.TraceLevel.DEBUG, "_serviceContainer.NetConfigHistory[_serviceContainer.NetConfigHistory.Count - 1].Id: " + _serviceContainer.NetConfigHistory[_serviceContainer.NetConfigHistory.Count - 1].Id);

            // The second condition is met when the CDM's last known configuration is older than
            // the newest history entry.
            if (lastCdmNetConfig <= 0 ||
                (lastCdmNetConfig > 0 && lastCdmNetConfig < _serviceContainer.NetConfigHistory[_serviceContainer.NetConfigHistory.Count - 1].Id))
            {
                // Saving the newest Id means the next start reports no change until the history
                // grows again.
                UpdateGenericSetting("LastCdmNetConfig", _serviceContainer.NetConfigHistory[_serviceContainer.NetConfigHistory.Count - 1].Id.ToString());
                return true;
            }
            else if (lastCdmNetConfig > _serviceContainer.NetConfigHistory[_serviceContainer.NetConfigHistory.Count - 1].Id)
            {
                string message = DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, 1, (int)MessagesConstants.ERROR_MSG_STRUCTURE_MAX_NUM_CHANGE_REACHED);
                Trace.Tracer.Trace(Trace.TraceLevel.ON, message);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(message, EventLogEntryType.Error);
                }
            }

            Trace.Tracer.Exiting(typeof(RenvoraPlantMonitor), MethodBase.GetCurrentMethod().Name);
            return false;
        }

        /// <summary>
        /// Saves one key-value pair through GenericSettingsManager. This class uses it for
        /// "IsAcquisitionRunning" and "LastCdmNetConfig".
        /// </summary>
        private void UpdateGenericSetting(string key, string value)
        {
            GenericSetting genericSetting = new GenericSetting();
            genericSetting.Id = key;
            genericSetting.Value = value;
            _serviceContainer.GenericSettingsManager.SaveGenericSetting(genericSetting);
        }

        /// <summary>
        /// Returns true at the first device with at least one resource on an Active network.
        /// Inactive networks and networks without devices are skipped, and an empty network list
        /// gives false.
        /// </summary>
        private bool AreThereAnyDevices()
        {
            foreach (PhysicalNetwork physNetwork in _serviceContainer.Networks)
            {
                if (physNetwork.Status == PhysicalNetworkStatus.Active && physNetwork.Devices.Count > 0)
                {
                    foreach (PhysicalDevice physDevice in physNetwork.Devices)
                    {
                        if (physDevice.Resources.Count > 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        #endregion
    }
}
