/*
 * Sets up and runs the Renvora service's runtime around one shared ServiceContainer. Init fills
 * the container with networks, resources, dictionaries and generic settings, creates the wrapper
 * singletons, then builds every plant module on that same container, so all of them see one set of
 * data. Missing settings are logged and replaced with fixed defaults, and a database version
 * mismatch is only logged. Once the modules exist, Init restarts acquisition if the stored flag
 * asks for it, starts the scheduler and sends notifications for networks in Error status. Dispose,
 * which Close also calls, stops those services and releases the wrappers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;

using Ixvoto.BusinessObjects;
using Ixvoto.Enums;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Renvora.Service.Common;
using Ixvoto.Renvora.Service.COMWrapper;
using Ixvoto.Trace;
using Ixvoto.Business;
using Ixvoto.Dictionary;
using Ixvoto.Renvora.Persistence;
using TraceLevel = Ixvoto.Trace.TraceLevel;


namespace Ixvoto.Renvora.Service.Core
{

	#region Class RenvoraPlantFactory
	/// <summary>
	/// Owns the plant modules and the container they share. Every module property returns null
	/// until Init has run, so callers must call Init first.
	/// </summary>
	public class RenvoraPlantFactory : IDisposable
	{
		#region Attributes

		/// <summary>
		/// Created with the factory, not in Init. Dispose can therefore read its wrapper fields
		/// even when Init never ran or failed early.
		/// </summary>
		private ServiceContainer _serviceContainer = new ServiceContainer();

		private RenvoraPlantMonitor _renvoraPlantMonitor;
		private RenvoraPlantValues _renvoraPlantValues;
		private RenvoraPlantLicence _renvoraPlantLicence;
		private RenvoraPlantCommands _renvoraPlantCommands;
		private RenvoraPlantRouting _renvoraPlantRouting;
		private RenvoraPlantScheduler _renvoraPlantScheduler;
		private RenvoraPlantRVD _renvoraPlantRVD;
		private RenvoraPlantLayout _renvoraPlantLayout;
		/// <summary>
		/// Read from the IsAcquisitionRunning generic setting, or false if that setting is missing.
		/// When true, Init starts acquisitions and the QUARORO services.
		/// </summary>
		private bool _isAcquisitionRunning;

		/// <summary>
		/// Used only inside Init, to load the logical destinations that SendNotifications reads.
		/// </summary>
		private Ixvoto.Renvora.Business.RecipientsManager _recipientsManager = null;
		/// <summary>
		/// Null until Init loads it. SendNotifications loops over it, and Init checks its Count
		/// before calling SendNotifications.
		/// </summary>
		private IList<LogicalDestination> _logicalDestinations = null;

		#endregion

		#region Properties

		/// <summary>
		/// This and the other module properties only expose fields that Init assigns. They never
		/// create a module on demand.
		/// </summary>
		public RenvoraPlantMonitor PlantMonitor
		{
			get { return _renvoraPlantMonitor; }
		}

		public RenvoraPlantValues PlantValues
		{
			get { return _renvoraPlantValues; }
		}

		public RenvoraPlantLicence PlantLicence
		{
			get { return _renvoraPlantLicence; }
		}

		public RenvoraPlantCommands PlantCommands
		{
			get { return _renvoraPlantCommands; }
		}

		public RenvoraPlantRouting PlantRouting
		{
			get { return _renvoraPlantRouting; }
		}

		public RenvoraPlantScheduler PlantScheduler
		{
			get { return _renvoraPlantScheduler; }
		}

		public RenvoraPlantRVD PlantRVD
		{
			get { return _renvoraPlantRVD; }
		}

		public RenvoraPlantLayout PlantLayout
		{
			get { return _renvoraPlantLayout; }
		}		

		public ServiceContainer ServiceContainer
		{
			get { return _serviceContainer; }
		}

		#endregion

		#region Public Methods																					 
		
        /// <summary>
        /// Startup order matters here: settings and language are loaded before the dictionaries
        /// that depend on them, wrappers before the modules that use them, and modules before
        /// acquisition and the scheduler start. Missing settings never stop startup; each one is
        /// traced, written to the event log when one was given, and replaced by a default.
        /// </summary>
        public void Init(EventLog eventLog)
		{
			Tracer.Entering(typeof(RenvoraPlantFactory), MethodInfo.GetCurrentMethod().Name);

			//Log Event Information
			_serviceContainer.EventLog = eventLog;
			//Get the current NetworksManager instance
			NetworksManager networksManager = new NetworksManager();
			//Get the current GenericSettingsManager instance
			 _serviceContainer.GenericSettingsManager = new GenericSettingsManager();
			//Get the current RecipientsManager instance
			_recipientsManager = new Ixvoto.Renvora.Business.RecipientsManager();
			//Get the Service Container values
			_serviceContainer.Networks = networksManager.LoadDetachedNetworks();
			// These loads run before any module is built, because each module receives the
			// container already holding them.
			_serviceContainer.Resources = networksManager.LoadDetachedResources();
			_serviceContainer.NetConfigHistory = networksManager.LoadNetConfigHistory();
			_serviceContainer.InstrumentsDictionary = networksManager.LoadInstrumentsDictionary();
			//One instance will reference to the same information among all Singletons configured within the Service.
			_serviceContainer.DbManager = new DBManager();
			// Every later ContainsKey check reads this dictionary, so it has to be loaded before
			// the language, version, acquisition and timeout steps.
			_serviceContainer.GenericSettings = _serviceContainer.GenericSettingsManager.GetDictionary();
			// Starts empty; no client is registered during Init.
			_serviceContainer.ClientsConnected = new Dictionary<string, ClientInfoDTO4Service>();
			//Manage Message
			string errorMessage;

			// Language is settled first because CultureCode and the states and alarms dictionaries
			// below are all derived from it.
			if (_serviceContainer.GenericSettings.ContainsKey("ServerLanguage"))
			{
				//Set the service default language
				_serviceContainer.Language = Convert.ToInt32(_serviceContainer.GenericSettings["ServerLanguage"]);
			}
			else
			{
				//Fall back to the default language
				errorMessage = DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, (int)TranslationValueAreas.RenvoraDictionary, (short)DictionaryDetailsEnum.MissingGenericSetting) + " - ServerLanguage";
				// A missing ServerLanguage is reported as an error but does not stop Init.
				Tracer.Trace(TraceLevel.Error, errorMessage);
				if (_serviceContainer.EventLog != null)
					_serviceContainer.EventLog.WriteEntry(errorMessage, EventLogEntryType.Error);
				// Fallback language id when the setting is absent.
				_serviceContainer.Language = 44;
			}
			//Set the service default cultureCode
			_serviceContainer.CultureCode = DictionaryFacade.GetCultureCodeFromLanguageID(_serviceContainer.Language);
			_logicalDestinations = _recipientsManager.LoadLogicalDestinations();
			// Loaded per language, so it must follow the language step above.
			_serviceContainer.StatesDictionary = networksManager.LoadStatesDictionaryByCountryPhoneCode(_serviceContainer.Language);
			_serviceContainer.AlarmsDictionary = networksManager.LoadAlarmsDictionaryByCountryPhoneCode(_serviceContainer.Language);

			// Compares the executing assembly's informational version with the DB_VERSION generic
			// setting. A mismatch or a missing setting is only logged; Init carries on either way.
			object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false);
			if (attributes != null && attributes.Length > 0)
			{
			    AssemblyInformationalVersionAttribute versionAttribute = attributes[0] as AssemblyInformationalVersionAttribute;
			    if (versionAttribute != null)
			    {
			        if(_serviceContainer.GenericSettings.ContainsKey("DB_VERSION"))
                    {
                        // For example, an assembly version of 2.1 against a stored DB_VERSION of
                        // 2.0 takes this branch and logs both values.
                        if (versionAttribute.InformationalVersion != _serviceContainer.GenericSettings["DB_VERSION"])
                        {
                            errorMessage = DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, (int)TranslationValueAreas.RenvoraDictionary, (short)DictionaryDetailsEnum.WrongDataBaseVersion) + " - " +
                                                              DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, (int)TranslationValueAreas.RenvoraDictionary, (short)DictionaryDetailsEnum.WrongDataBaseVersionFound) + " " +
                                                              _serviceContainer.GenericSettings["DB_VERSION"] + " - " +
                                                              DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, (int)TranslationValueAreas.RenvoraDictionary, (short)DictionaryDetailsEnum.WrongDataBaseVersionExpected) + " " +
                                                              versionAttribute.InformationalVersion;
                            Tracer.Trace(TraceLevel.Error, errorMessage);
                            if (_serviceContainer.EventLog != null)
                                _serviceContainer.EventLog.WriteEntry(errorMessage, EventLogEntryType.Error);
                        }
                    }
                    else
                    {
                        // Reached when the assembly carries a version attribute but the settings
                        // have no DB_VERSION entry.
                        errorMessage = DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, (int)TranslationValueAreas.RenvoraDictionary, (short)DictionaryDetailsEnum.MissingGenericSetting) + " - DB_VERSION";
                        Tracer.Trace(TraceLevel.Error, errorMessage);
                        if (_serviceContainer.EventLog != null)
                            _serviceContainer.EventLog.WriteEntry(errorMessage, EventLogEntryType.Error);
                    }			        
			    }
			}

            if (_serviceContainer.GenericSettings.ContainsKey("IsAcquisitionRunning"))
			{
			    // The stored flag records whether acquisition was active when the service last
			    // ran, and it decides the restart below.
			    _isAcquisitionRunning = Convert.ToBoolean(_serviceContainer.GenericSettings["IsAcquisitionRunning"]);
			}
			else
			{
				errorMessage = DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, (int)TranslationValueAreas.RenvoraDictionary, (short)DictionaryDetailsEnum.MissingGenericSetting) + " - IsAcquisitionRunning";
				Tracer.Trace(TraceLevel.Error, errorMessage);
				if (_serviceContainer.EventLog != null)
					_serviceContainer.EventLog.WriteEntry(errorMessage, EventLogEntryType.Error);
				// With no setting, acquisition is not restarted at startup.
				_isAcquisitionRunning = Convert.ToBoolean("false");
			}

            if (_serviceContainer.GenericSettings.ContainsKey("GlobalCommandsTimeout"))
			{
			    // Shared by every module through the container.
			    _serviceContainer.GlobalCommandsTimeout = Convert.ToInt32(_serviceContainer.GenericSettings["GlobalCommandsTimeout"]);
			}
			else
            {
				errorMessage = DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, (int)TranslationValueAreas.RenvoraDictionary, (short)DictionaryDetailsEnum.MissingGenericSetting) + " - GlobalCommandsTimeout";
				Tracer.Trace(TraceLevel.Error, errorMessage);
				if (_serviceContainer.EventLog != null)
					_serviceContainer.EventLog.WriteEntry(errorMessage, EventLogEntryType.Error);
				// Default timeout used when the GlobalCommandsTimeout setting is missing.
				_serviceContainer.GlobalCommandsTimeout = Convert.ToInt32("180");
			}

			//Create an instance of each Wrapper configured within the Service Container
			_serviceContainer.DbmManager = DBMWrapper.GetInstance();
			// These wrappers receive the container, so they have to be created after the settings
			// above are loaded. The DBM wrapper is the one obtained without it.
			_serviceContainer.DamManager = DAMWrapper.GetInstance(_serviceContainer);
			_serviceContainer.CdmManager = CDMWrapper.GetInstance(_serviceContainer);
			_serviceContainer.QuaroroManager = QUAROROWrapper.GetInstance(_serviceContainer);
			//Dettect the available QUARORO modem configuration
			QUAROROWrapper.GetInstance().AutodetectCfgQuaroro();
			QUAROROWrapper.GetInstance().SetQuaroroConfig();

			//Create an instance of each module configured within the Service
			_renvoraPlantMonitor = new RenvoraPlantMonitor(_serviceContainer);
			// Each module is built on the same container instance, so they all share the settings,
			// dictionaries and wrappers set above.
			_renvoraPlantValues = new RenvoraPlantValues(_serviceContainer);
			_renvoraPlantLicence = new RenvoraPlantLicence(_serviceContainer);
			_renvoraPlantCommands = new RenvoraPlantCommands(_serviceContainer);
			_renvoraPlantRouting = new RenvoraPlantRouting(_serviceContainer);
			_renvoraPlantScheduler = new RenvoraPlantScheduler(_serviceContainer);
			_renvoraPlantRVD = new RenvoraPlantRVD(_serviceContainer);
			// Last module constructed. From here on, every module property returns a non-null
			// value.
			_renvoraPlantLayout = new RenvoraPlantLayout(_serviceContainer);

			//Refresh the Acquisition Status - Begin
			_renvoraPlantMonitor.RefreshAcquisitionStatus(true);
			//Check if the last time the Service run the acquisition functionality was active
			if (_isAcquisitionRunning)
			{
				//Start the services for all networks added in the Renvora Database
				_renvoraPlantMonitor.StartAcquisitions();
				//Start the QUARORO Services
				QUAROROWrapper.GetInstance().StartQuaroroServices();
			}
			//Start the scheduler
			_renvoraPlantScheduler.StartScheduler();

			//Send Notifications for Networks with Communication Error
			foreach (PhysicalNetwork physicalNetwork in _serviceContainer.Networks)
			{
				// Status comes from the networks loaded at the start of Init. Each failing network
				// is logged and produces its own notification round.
				if (physicalNetwork.Status == PhysicalNetworkStatus.Error)
				{
					// The message names the network by description and interface port, and it is
					// reused as the notification body.
					errorMessage = DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, (int)TranslationValueAreas.CommonDictionary, (short)DictionaryDetailsEnum.CommunicationError) + ": " + physicalNetwork.Description + " " + physicalNetwork.InterfacePort;
					Tracer.Trace(TraceLevel.Error, errorMessage);
					if (_serviceContainer.EventLog != null)
						_serviceContainer.EventLog.WriteEntry(errorMessage, EventLogEntryType.Error);
					// With no logical destinations, a warning is logged instead and
					// SendNotifications is not called.
					if(_logicalDestinations.Count == 0)
					{
						string warningMessage = DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, (int)TranslationValueAreas.TbFunctionalitiesDictionary, (short)DictionaryEventsEnum.EVENT_SENDINGNOTIFICATION_FAILED);
						Tracer.Trace(TraceLevel.Warning, warningMessage);
						if (_serviceContainer.EventLog != null)
							_serviceContainer.EventLog.WriteEntry(warningMessage, EventLogEntryType.Warning);
					}
					else
					{
						// Called once per network in Error status, so two failing networks send
						// two separate messages to every destination.
						SendNotifications(errorMessage);
					}
				}
			}
			//Refresh the Acquisition Status - End
			ActivityLoggingManager.Type = ManagerType.ServiceManager;
			// Records the service start as an Executing activity. Dispose records the matching
			// Terminating entry.
			ActivityLoggingManager.Instance.SaveData(string.Empty, string.Empty, ActivityFunctionalityEnumeratedAction.Executing, String.Empty);
			// Reached only when every step above completed without throwing.
			Tracer.Exiting(typeof(RenvoraPlantFactory), MethodInfo.GetCurrentMethod().Name);
		}
		
		public void KeepAlive()
		{
		}

        /// <summary>
        /// Send notifications to the defined address destinations
        /// </summary>
        /// <param name="errorMessage">Error message</param>
		private void SendNotifications(string errorMessage)
		{
			// Both channels start enabled and are switched off below when their device ID setting
			// is missing. Email has no such check.
			bool isSmsServiceStarted = true;
			bool isFaxServiceStarted = true;

			// Stays empty when there is no PlantName setting, which leaves the subject ending with
			// a bare colon.
			string plantName = string.Empty;
			// Uses the static lookup on GenericSettingsManager rather than the instance held in
			// the container.
			GenericSetting genericSetting = GenericSettingsManager.GetGenericSetting("PlantName");

			if (genericSetting != null)
			{
				plantName = genericSetting.Value;
			}

			// For example, a plant named North gives a subject of "RenvoraNet - <translated
			// title>:North".
			string subject = string.Format("{0} - {1}:{2}",
				"RenvoraNet",
				DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, (int)TranslationValueAreas.RenvoraDictionary, (short)DictionaryDetailsEnum.Renvoraion),
				plantName);

			// A missing SmsDeviceID is only traced, not written to the event log. SMS destinations
			// are then skipped silently.
			if(GenericSettingsManager.GetGenericSetting("SmsDeviceID") == null)
			{
				Tracer.Trace(TraceLevel.Error, DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, (int)TranslationValueAreas.RenvoraDictionary, (short)DictionaryDetailsEnum.MissingGenericSetting_SmsDeviceId));
				isSmsServiceStarted = false;
			}

			// Same rule for fax: a missing FaxDeviceID disables fax sending for this call only.
			if (GenericSettingsManager.GetGenericSetting("FaxDeviceID") == null)
			{
				Tracer.Trace(TraceLevel.Error, DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, (int)TranslationValueAreas.RenvoraDictionary, (short)DictionaryDetailsEnum.MissingGenericSetting_FaxDeviceId));
				isFaxServiceStarted = false;
			}

			//In each Logical Destination...
			short controlFaultNotifications = 0;
			// A physical destination is handled only by the branch that matches its action code.
			// Codes other than SMS, fax or email are ignored.
			foreach (LogicalDestination logicalDestination in _logicalDestinations)
			{
				//In each Physical Destination...
				foreach (PhysicalDestination physicalDestination in logicalDestination.PhysicalDestinations)
				{
					//1. Send SMS Notification...
					if (physicalDestination.ActionCode == (short)EnumeratedActionType.Sms && isSmsServiceStarted)
					{
						// Each send has its own try block, so one failed destination does not stop
						// the rest.
						try
						{
							QUAROROWrapper.GetInstance().SendSMS(physicalDestination.Address, errorMessage, subject);
							Tracer.Trace(TraceLevel.Information, DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, (int)TranslationValueAreas.RenvoraDictionary, (short)DictionaryDetailsEnum.MessageSentOk));
							// Incremented only after the send returns without throwing.
							controlFaultNotifications++;
						}
						catch (Exception ex)
						{
							// SMS failures add a translated hint to the exception text. Fax and
							// email failures log the exception message alone.
							string exceptionErrorMessage = ex.Message + ". " + DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, (int)TranslationValueAreas.RenvoraDictionary, (short)DictionaryDetailsEnum.PleaseCheckRemoteDispatchingModule);
							Tracer.Trace(TraceLevel.Error, exceptionErrorMessage);
							if (_serviceContainer.EventLog != null)
								_serviceContainer.EventLog.WriteEntry(exceptionErrorMessage, EventLogEntryType.Error);
						}
					}
					//2. Send Fax Notification...
					if (physicalDestination.ActionCode == (short)EnumeratedActionType.Fax && isFaxServiceStarted)
					{
						try
						{
							// Skipped entirely when isFaxServiceStarted was cleared above.
							QUAROROWrapper.GetInstance().SendFax(physicalDestination.Address, errorMessage, subject);
							Tracer.Trace(TraceLevel.Information, DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, (int)TranslationValueAreas.RenvoraDictionary, (short)DictionaryDetailsEnum.MessageSentOk));
							controlFaultNotifications++;
						}
						catch (Exception ex)
						{
							Tracer.Trace(TraceLevel.Error, ex.Message);
							if (_serviceContainer.EventLog != null)
								_serviceContainer.EventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
						}
					}
					//3. Send E-mail Notification...
					if(physicalDestination.ActionCode == (short)EnumeratedActionType.Email)
					{
						try
						{
							// Email is attempted whenever the action code matches, even if the SMS
							// and fax channels are disabled.
							QUAROROWrapper.GetInstance().SendEmail(physicalDestination.Address, errorMessage, subject);
							Tracer.Trace(TraceLevel.Information, DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, (int)TranslationValueAreas.RenvoraDictionary, (short)DictionaryDetailsEnum.MessageSentOk));
							controlFaultNotifications++;
						}
						catch (Exception ex)
						{
							Tracer.Trace(TraceLevel.Error, ex.Message);
							if (_serviceContainer.EventLog != null)
								_serviceContainer.EventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
						}
					}
				}
			}

			// Zero means nothing was delivered. That covers every send failing, every channel
			// being disabled, and no destination matching a known action code.
			if(controlFaultNotifications == 0)
			{
				Tracer.Trace(TraceLevel.Error, DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, (int)TranslationValueAreas.RenvoraDictionary, (short)DictionaryDetailsEnum.SendingNotificationFailed));
				if (_serviceContainer.EventLog != null)
					_serviceContainer.EventLog.WriteEntry(DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, (int)TranslationValueAreas.RenvoraDictionary, (short)DictionaryDetailsEnum.SendingNotificationFailed), EventLogEntryType.Error);
			}
		}

		/// <summary>
		/// Equivalent to Dispose.
		/// </summary>
		public void Close()
		{
			Dispose();
		}

		/// <summary>
		/// Scheduler and QUARORO services are stopped before the wrappers they rely on are disposed.
		/// StopQuaroroServices is called even if acquisition was never started, and each wrapper is
		/// null-checked in case Init did not get that far.
		/// </summary>
		public void Dispose()
		{
			//Stop the QUARORO Services
			QUAROROWrapper.GetInstance().StopQuaroroServices();
			//Stop the scheduler
            if (_renvoraPlantScheduler != null) 
			    _renvoraPlantScheduler.StopScheduler();
			//Dispose all Wrapper objects
			if (_serviceContainer.CdmManager != null)
				_serviceContainer.CdmManager.Dispose();
			if (_serviceContainer.DamManager != null)
				_serviceContainer.DamManager.Dispose();
			if (_serviceContainer.QuaroroManager != null)
				_serviceContainer.QuaroroManager.Dispose();
			if (_serviceContainer.DbmManager != null)
				_serviceContainer.DbmManager.Dispose();
			// The activity logger type is set again here, as in Init, before its instance is used.
			ActivityLoggingManager.Type = ManagerType.ServiceManager;
			ActivityLoggingManager.Instance.SaveData(string.Empty, string.Empty, ActivityFunctionalityEnumeratedAction.Terminating, string.Empty);
		}

		/// <summary>
		/// Returns true if some active network has devices.
		/// </summary>
		/// <returns>Boolean indicating if an active network has devices</returns>
		public bool HasNetworksDevices()
		{
			// Returns true on the first Active network with at least one device. Networks in any
			// other status are ignored even if they have devices, and an empty list returns false.
			foreach (PhysicalNetwork physicalNetwork in _serviceContainer.Networks)
				if (physicalNetwork.Status == PhysicalNetworkStatus.Active)
					if (physicalNetwork.Devices.Count > 0)
						return true;

			return false;
		}
		#endregion
		
	}
    #endregion
}
