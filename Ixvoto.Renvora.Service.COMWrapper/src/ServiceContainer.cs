/*
 * Holds the shared objects of a service in one place: four COM wrapper managers, a database
 * manager, an event log, a settings manager, a map of connected clients, and cached collections of
 * networks, resources, settings, configuration history and lookup tables. It has no logic of its
 * own. Other code fills it through the setters and reads it through the getters. Collection,
 * settings-manager and client-map setters assign their field inside a lock. The getters, and the
 * remaining setters, take no lock.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Persistence;
using Enums = Ixvoto.Enums;
using Ixvoto.Renvora.Service.COMWrapper;
using Ixvoto.Renvora.Service.Common;

namespace Ixvoto.Renvora.Service.COMWrapper
{    
    /// <summary>
    /// This class have the top objects from COM wrappers 
    /// </summary>
    public class ServiceContainer
    {

        #region Declarations

        private QUAROROWrapper _quaroroManager;
        private DAMWrapper _damManager;
        private CDMWrapper _cdmManager;
        private DBMWrapper _dbmManager;
        private IList<PhysicalNetwork> _networks;
        private IList<PhysicalResource> _resources;
        private Dictionary<string, string> _genericSettings;
        private IList<LogicalNetConfigHistory> _netConfigHistory;
        private IList<InstrumentDictionary> _instrumentsDictionary;
        private Dictionary<int, StatesDictionary> _statesDictionary;
        private Dictionary<int, AlarmsDictionary> _alarmsDictionary; 

        /// <summary>
        /// These lock objects are static, so each is shared by every ServiceContainer instance. A
        /// setter running on one instance blocks a setter that takes the same lock on any other
        /// instance until the assignment ends.
        /// </summary>
        private static readonly object _syncNetworks = new object();
        private static readonly object _syncResources = new object();
        private static readonly object _syncGenericSettings = new object();
        private static readonly object _syncNetConfigHistory = new object();
        private static readonly object _syncInstrumentsDictionary = new object();
        private static readonly object _syncStatesDictionary = new object();
        private static readonly object _syncAlarmsDictionary = new object();
        private static readonly object _syncClientsConnected = new object();
        private static readonly object _syncGenSetManager = new object();

        private int _language;
        private string _cultureCode;

        private int _globalCommandsTimeout;

        private EventLog _eventLog;

        private GenericSettingsManager _genericSettingsManager;
        private Dictionary<string, ClientInfoDTO4Service> _clientsConnected;

        #endregion

        #region Properties

        /// <summary>
        /// The wrapper managers use a plain get and set with no lock and no null check. Each getter
        /// returns null until some caller assigns the wrapper.
        /// </summary>
        public QUAROROWrapper QuaroroManager
        {
            get { return _quaroroManager; }
            set { _quaroroManager = value; }
        }

        public DAMWrapper DamManager
        {
            get { return _damManager; }
            set { _damManager = value; }
        }

        public CDMWrapper CdmManager
        {
            get { return _cdmManager; }
            set { _cdmManager = value; }
        }

        public DBMWrapper DbmManager
        {
            get { return _dbmManager; }
            set { _dbmManager = value; }
        }
        /// <summary>
        /// This field is declared here beside its property rather than under Declarations. Like the
        /// wrapper managers, it is assigned without a lock.
        /// </summary>
        private DBManager _dbManager;
        public DBManager DbManager
        {
            get { return _dbManager; }
            set { _dbManager = value; }
        }

        public EventLog EventLog
        {
            get { return _eventLog; }
            set { _eventLog = value; }
        }

        /// <summary>
        /// Only the setter locks. The getter reads the field without taking _syncGenSetManager, so
        /// a concurrent reader may get the reference from just before or just after a set.
        /// </summary>
        public GenericSettingsManager GenericSettingsManager
        {
            get { return _genericSettingsManager; }
            set
            {
                lock (_syncGenSetManager)
                {
                    _genericSettingsManager = value;
                }
            }
        }

        /// <summary>
        /// The lock covers only the replacement of the dictionary reference. Adding or removing
        /// clients inside the dictionary the getter returns happens outside any lock this class
        /// holds.
        /// </summary>
        public Dictionary<string, ClientInfoDTO4Service> ClientsConnected
        {
            get { return _clientsConnected; }
            set
            {
                lock (_syncClientsConnected)
                {
                    _clientsConnected = value;
                }
            }
        }

        /// <summary>
        /// Collections follow one pattern. Replacing the list takes the lock, reading it does not,
        /// and the list's own items are not guarded by this class.
        /// </summary>
        public IList<PhysicalNetwork> Networks
        {
            get { return _networks; }
            set
            {
                lock (_syncNetworks)
                {
                    _networks = value;
                }
            }
        }

        public IList<PhysicalResource> Resources
        {
            get { return _resources; }
            set
            {
                lock (_syncResources)
                {
                    _resources = value;
                }
            }
        }

        /// <summary>
        /// Assigning null is accepted like any other value. Readers then get null rather than an
        /// empty dictionary.
        /// </summary>
        public Dictionary<string, string> GenericSettings
        {
            get { return _genericSettings; }
            set
            {
                lock (_syncGenericSettings)
                {
                    _genericSettings = value;
                }
            }
        }

        public IList<LogicalNetConfigHistory> NetConfigHistory
        {
            get { return _netConfigHistory; }
            set
            {
                lock (_syncNetConfigHistory)
                {
                    _netConfigHistory = value;
                }
            }
        }

        public IList<InstrumentDictionary> InstrumentsDictionary
        {
            get { return _instrumentsDictionary; }
            set
            {
                lock (_syncInstrumentsDictionary)
                {
                    _instrumentsDictionary = value;
                }
            }
        }

        public Dictionary<int, StatesDictionary> StatesDictionary
        {
            get { return _statesDictionary; }
            set
            {
                lock (_syncInstrumentsDictionary)
                {
                    _statesDictionary = value;
                }
            }
        }

        public Dictionary<int, AlarmsDictionary> AlarmsDictionary
        {
            get { return _alarmsDictionary; }
            set
            {
                lock (_syncAlarmsDictionary)
                {
                    _alarmsDictionary = value;
                }
            }
        }

        /// <summary>
        /// Language, CultureCode and GlobalCommandsTimeout are plain fields with no lock and no
        /// range check. Any int, including zero or a negative number, and a null culture code are
        /// stored as given.
        /// </summary>
        public int Language
        {
            get { return _language; }
            set { _language = value; }
        }

        public string CultureCode
        {
            get { return _cultureCode; }
            set { _cultureCode = value; }
        }

        public int GlobalCommandsTimeout
        {
            get { return _globalCommandsTimeout; }
            set { _globalCommandsTimeout = value; }
        }

        #endregion
    }
}
