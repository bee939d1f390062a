/*
 * Loads and saves networks, devices, resources, configuration history, the instrument, state and
 * alarm dictionaries, and flash alarms through one NHibernateProvider per entity type, all created
 * in the constructor. Most methods forward a single call to the matching provider. The state and
 * alarm dictionary loaders copy the returned lists into dictionaries keyed by state or alarm code.
 * Two of these loaders also build HQL queries filtered by country code. The class keeps no results
 * between calls, so every load goes back to its provider.
 */
using System.Collections.Generic;

using Ixvoto.Renvora.Persistence.NH;
using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Common;

namespace Ixvoto.Renvora.Business
{
    public class NetworksManager
    {
        /// <summary>
        /// Association path names handed to the network provider's load calls: LoadNetworks passes
        /// only Devices, while LoadDetachedNetworks passes both.
        /// </summary>
        private const string ASSOCIATION_PATH_DEVICES = "Devices";
        private const string ASSOCIATION_PATH_RESOURCES = "Resources";

           private NHibernateProvider<PhysicalNetwork> _networkProvider = null;
        private NHibernateProvider<PhysicalDevice> _deviceProvider = null;
        private NHibernateProvider<PhysicalResource> _resourceProvider = null;
        private NHibernateProvider<LogicalNetConfigHistory> _netConfigHistProvider = null;
        private NHibernateProvider<InstrumentDictionary> _instrDictionaryProvider = null;
        private NHibernateProvider<StatesDictionary> _statesDictionaryProvider = null;
        private NHibernateProvider<AlarmsDictionary> _alarmsDictionaryProvider = null;
        private NHibernateProvider<FlashAlarm> _flashAlarmProvider = null;
        private NHibernateProvider<FlashAlarmNotes> _flashAlarmNotesProvider = null;


        /// <summary>
        /// Every provider is created here, so each field is set for the lifetime of the instance
        /// and no method checks it for null.
        /// </summary>
        public NetworksManager()
        {
            _networkProvider = new NHibernateProvider<PhysicalNetwork>();
            _deviceProvider = new NHibernateProvider<PhysicalDevice>();
            _resourceProvider = new NHibernateProvider<PhysicalResource>();
            _netConfigHistProvider = new NHibernateProvider<LogicalNetConfigHistory>();
            _instrDictionaryProvider = new NHibernateProvider<InstrumentDictionary>();
            _statesDictionaryProvider = new NHibernateProvider<StatesDictionary>();
            _alarmsDictionaryProvider = new NHibernateProvider<AlarmsDictionary>();
            _flashAlarmProvider = new NHibernateProvider<FlashAlarm>();
            _flashAlarmNotesProvider = new NHibernateProvider<FlashAlarmNotes>();
        }


        #region Resources
        public IList<PhysicalResource> LoadResources()
        {
            return _resourceProvider.LoadAll();
        }

        /// <summary>
        /// Differs from LoadResources only in calling the provider's separated-session load.
        /// </summary>
        public IList<PhysicalResource> LoadDetachedResources()
        {
            return _resourceProvider.LoadAllInSeparatedSession();
        }

        public PhysicalResource GetResourceById(int id)
        {
            return _resourceProvider.LoadById(id); ;
        }
        #endregion

        #region Networks

        public IList<PhysicalNetwork> LoadNetworks()
        {
            return _networkProvider.LoadAll(ASSOCIATION_PATH_DEVICES, false);
        }

        public IList<PhysicalNetwork> LoadDetachedNetworks()
        {
            return _networkProvider.LoadAllInSeparatedSession(
                ASSOCIATION_PATH_DEVICES,
                ASSOCIATION_PATH_RESOURCES);
        }

        /// <summary>
        /// Carica la configurazione storica dal db
        /// </summary>
        /// <returns></returns>
        public IList<LogicalNetConfigHistory> LoadNetConfigHistory()
        {
            return _netConfigHistProvider.LoadAll();
        }

        /// <summary>
        /// Each network is saved with its own provider call, in list order. An empty list does
        /// nothing, and a null list throws NullReferenceException at the foreach. If one call fails
        /// partway, the networks before it have already been passed to Save.
        /// </summary>
        public void Save(IList<PhysicalNetwork> networks)
        {
            foreach (PhysicalNetwork physNet in networks)
            {
                _networkProvider.Save(physNet);
            }
        }

        public PhysicalNetwork GetNetworkById(int id)
        {
            return _networkProvider.LoadById(id);
        }
        #endregion

        #region Devices

        public IList<PhysicalDevice> LoadDevices()
        {
            return _deviceProvider.LoadAll();
        }

        public PhysicalDevice GetDeviceById(int id)
        {
            return _deviceProvider.LoadById(id); ;
        }
        #endregion

        #region InstrumentDictionary
        public IList<InstrumentDictionary> LoadInstrumentsDictionary()
        {
            return _instrDictionaryProvider.LoadAll();
        }

        public InstrumentDictionary LoadInstrumentDictionary(int id)
        {
            return _instrDictionaryProvider.LoadById(id);
        }
        #endregion

        #region StatesDictionary

        /// <summary>
        /// Dictionary.Add throws ArgumentException if two rows share a StateCode, so codes must be
        /// unique across the whole table. For example, two rows with StateCode 5 abort the load
        /// when the second one is added.
        /// </summary>
        public Dictionary<int, StatesDictionary> LoadStatesDictionary()
        {
            IList<StatesDictionary> stateDictionaryList = _statesDictionaryProvider.LoadAll();
            Dictionary<int, StatesDictionary> statesDictionary = new Dictionary<int, StatesDictionary>();
            foreach (StatesDictionary stateDict in stateDictionaryList)
            {
                statesDictionary.Add(stateDict.StateCode, stateDict);
            }

            return statesDictionary;
        }

        public Dictionary<int, StatesDictionary> LoadStatesDictionaryByCountryPhoneCode(int countryCode)
        {
            // The integer is appended directly into the HQL text, so for countryCode 39 the query
            // ends with "sd.CountryCode = 39" and rows of other countries are never loaded.
            string query = " Select sd from StatesDictionary sd where sd.CountryCode = " + countryCode;

            IList<StatesDictionary> stateDictionaryList = _statesDictionaryProvider.LoadBy(query);
            Dictionary<int, StatesDictionary> statesDictionary = new Dictionary<int, StatesDictionary>();
            foreach (StatesDictionary stateDict in stateDictionaryList)
            {
                // Here codes need only be unique within the country, since only the filtered rows
                // are added, but a duplicate among them still makes Add throw.
                statesDictionary.Add(stateDict.StateCode, stateDict);
            }

            return statesDictionary;
        }

        #endregion //StatesDictionary

        #region AlarmsDictionary

        public Dictionary<int, AlarmsDictionary> LoadAlarmsDictionary()
        {
            IList<AlarmsDictionary> alarmDictionaryList = _alarmsDictionaryProvider.LoadAll();
            Dictionary<int, AlarmsDictionary> alarmsDictionary = new Dictionary<int, AlarmsDictionary>();
            foreach (AlarmsDictionary alarmDict in alarmDictionaryList)
            {
                // Same uniqueness rule as the states dictionary, applied here to AlarmCode.
                alarmsDictionary.Add(alarmDict.AlarmCode, alarmDict);
            }

            return alarmsDictionary;
        }

        public Dictionary<int, AlarmsDictionary> LoadAlarmsDictionaryByCountryPhoneCode(int countryCode)
        {
            // Same pattern as LoadStatesDictionaryByCountryPhoneCode, except that the query also
            // sorts the rows by AlarmCode before they are copied into the dictionary.
            string query = " Select ad from AlarmsDictionary ad where ad.CountryCode = " + countryCode + 
                " order by ad.AlarmCode";

            IList<AlarmsDictionary> alarmDictionaryList = _alarmsDictionaryProvider.LoadBy(query);
            Dictionary<int, AlarmsDictionary> alarmsDictionary = new Dictionary<int, AlarmsDictionary>();
            foreach (AlarmsDictionary alarmDict in alarmDictionaryList)
            {
                alarmsDictionary.Add(alarmDict.AlarmCode, alarmDict);
            }

            return alarmsDictionary;
        }
        #endregion //AlarmsDictionary


        #region FlashAlarm

        public FlashAlarm LoadFlashAlarmByID(int id)
        {
            return _flashAlarmProvider.LoadById(id);
        }

        /// <summary>
        /// Goes through the provider's Save.
        /// </summary>
        public void SaveFlashAlarm(FlashAlarm flashAlarm)
        {
            this._flashAlarmProvider.Save(flashAlarm);
        }

        public void SaveFlashAlarmNotes(FlashAlarmNotes flashAlarmNotes)
        {
            // Uses SaveNew rather than Save, unlike SaveFlashAlarm.
            this._flashAlarmNotesProvider.SaveNew(flashAlarmNotes);
        }
        #endregion FlashAlarm

    }
}
