using System.Collections.Generic;
using Ixvoto.BusinessObjects;
using Ixvoto.Enums;
using System.Collections.ObjectModel;
using Ixvoto.Business.Interfaces;

namespace Ixvoto.Business
{
    /// <summary>
    /// Call command management operations. Determines which type of manager 
    /// should be created and returns its reference. 
    /// </summary>
    public class CommandManager : ICommandManager
    {
        /// <summary>
        /// Gets or sets the type of the service manager.
        /// </summary>
        /// <value>The type of the service manager.</value>
        public static ManagerType Type
        {
            get
            {
                return _type;
            }
            set
            {
                // Must be set before the first Instance access; afterwards the proxy is fixed.
                _type = value;		
            }
        }


        /// <summary>
        /// Gets the instance of the manager.
        /// </summary>
        /// <value>The instance of the manager.</value>
        public static ICommandManager Instance
        {
            get
            {
                // lock the instance synch object
                lock (_syncLock)
                {
                    // Checked inside the lock, so concurrent first callers share one manager.
                    if (_manager == null)
                    {
                        _manager = new CommandManager(_type);
                    }
                }
                return _manager;
            }

        }
        /// <summary>
        /// Sets the fields early
        /// </summary>
        /// <param name="type">The type of the manager, convert for Renvora, null to get P2K testing</param>
        private CommandManager(ManagerType type)
        {
            _type = type;
            // A type not listed here leaves the proxy null, like Null.
            switch (_type)
            {
                case ManagerType.Null:
                    // With Null, the default, every command call below throws on the null proxy.
                    _specializedManager = null;
                    break;

                case ManagerType.Renvora:
                    _specializedManager = new CommandManagerRenvoraProxy();
                    break;

                case ManagerType.Compact:
                    _specializedManager = new CommandManagerCompactProxy();
                    break;
            }
        }


        /// <summary>
        /// This Method will setup the structure of the network Connections for P2000
        /// </summary>
        /// <returns>The network structure</returns>
        public NetworkStructureDTO GetNetworkStructure()
        {
            return _specializedManager.GetNetworkStructure();
        }

        #region Parameters
        /// <summary>
        /// This Method will read the parameters from the instrument
        /// </summary>
        /// <returns>List of Parameters read</returns>
        public Collection<Parameters> ReadParameters(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, string key)
        {
            // The five instrument identifiers and the key are passed unchanged; they must describe
            // the same instrument for the read to match.
            return _specializedManager.ReadParameters(serialCode, instrAddress, microFamily, modelCode, fwRelease, key);
        }

        /// <summary>
        /// This Method will read the Reosource Values from the instrument
        /// </summary>
        /// <param Name="serialCode"></param>
        /// <param Name="instrAddress"></param>
        /// <param Name="microFamily"></param>
        /// <param Name="modelCode"></param>
        /// <param Name="fwRelease"></param>
        /// <param Name="resId"></param>
        /// <returns></returns>
        public List<DamResourceValue> ReadResourceValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int resId)
        {
            // The same identifier set as ReadParameters, plus the resource id to read.
            return _specializedManager.ReadResourceValue(serialCode, instrAddress, microFamily, modelCode, fwRelease, resId);
        }              

        /// <summary>
        /// This method will read the parameter value from the instrument
        /// </summary>
        /// <param Name="serialCode"></param>
        /// <param Name="instrAddress"></param>
        /// <param Name="microFamily"></param>
        /// <param Name="modelCode"></param>
        /// <param Name="fwRelease"></param>
        /// <param Name="param"></param>
        /// <returns></returns>
        public object ReadParameterValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, Ixvoto.BusinessObjects.Parameters param)
        {
            // Returns the raw value as an object; the Formatted variant below returns it as a
            // string.
            return _specializedManager.ReadParameterValue(serialCode, instrAddress, microFamily, modelCode, fwRelease, param);
        }

        /// <summary>
        /// This method will read the parameter value from the instrument
        /// </summary>
        /// <param Name="serialCode"></param>
        /// <param Name="instrAddress"></param>
        /// <param Name="microFamily"></param>
        /// <param Name="modelCode"></param>
        /// <param Name="fwRelease"></param>
        /// <param Name="param"></param>
        /// <returns></returns>
        public string ReadParameterValueFormatted(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, Ixvoto.BusinessObjects.Parameters param)
        {
            return _specializedManager.ReadParameterValueFormatted(serialCode, instrAddress, microFamily, modelCode, fwRelease, param);
        }

        /// <summary>
        /// This method will write the parameter value into the instrument
        /// </summary>
        /// <param Name="serialCode"></param>
        /// <param Name="instrAddress"></param>
        /// <param Name="microFamily"></param>
        /// <param Name="modelCode"></param>
        /// <param Name="fwRelease"></param>
        /// <param Name="paramID"></param>
        /// <param Name="paramValue"></param>
        /// <param Name="paramType"></param>
        public void WriteParameterValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int paramID, object paramValue, string paramType)
        {
            // The value is typed only by the paramType string; converting it is left to the
            // implementation.
            _specializedManager.WriteParameterValue(serialCode, instrAddress, microFamily, modelCode, fwRelease, paramID, paramValue, paramType);
        }

        /// <summary>
        /// This method will write the parameter value into the instrument
        /// </summary>
        /// <param Name="serialCode"></param>
        /// <param Name="instrAddress"></param>
        /// <param Name="microFamily"></param>
        /// <param Name="modelCode"></param>
        /// <param Name="fwRelease"></param>
        /// <param Name="paramID"></param>
        /// <param Name="paramValue"></param>
        /// <param Name="paramType"></param>
        /// <param Name="paramDecPos"></param>
        /// <param Name="langId"></param>
        public bool WriteParameterValueFormatted(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int paramID, string paramValue, string paramType, int paramDecPos, int langId, string key)
        {
            // Unlike WriteParameterValue, this takes a string value with decimal places and a
            // language id, and reports success as a bool.
            return _specializedManager.WriteParameterValueFormatted(serialCode, instrAddress, microFamily, modelCode, fwRelease, paramID, paramValue, paramType, paramDecPos, langId, key);
        }
        #endregion //Parameters

        /// <summary>
        /// This method will be responsible for executing a network command
        /// </summary>
        public void ExecuteNetworkCommand(ref NetworkDTO networkDTOSelected, Collection<InstrumentDTO> instrumentsDTOselected, string[] cmd)
        {
            
            // The network DTO is passed by ref, so the implementation may replace the caller's
            // reference.
            _specializedManager.ExecuteNetworkCommand(ref  networkDTOSelected, instrumentsDTOselected, cmd);
        }

        /// <summary>
        /// This method will be responsible for executing a NETWORKS_EXT command
        /// </summary>
        /// <param Name="networkDTO">Network That will execute the command</param>
        /// <param Name="cmd">Command to be executed</param>
        public void ExecuteNetworkExtendedCommand(ref NetworkDTO networkDTOSelected, Collection<InstrumentDTO> instrumentsDTOselected, string[] cmd)
        {
            // Also by ref; the caller's network reference may change after the command runs.
            _specializedManager.ExecuteNetworkExtendedCommand(ref networkDTOSelected, instrumentsDTOselected, cmd);
        }

        /// <summary>
        /// This method will return all the NETWORK_EXT commands
        /// </summary>
        public Collection<int> GetNetworkExtendedCommands(NetworkDTO network, Collection<InstrumentDTO> instruments)
        {
            // Returns the extended command codes available for the given network and instruments.
            return _specializedManager.GetNetworkExtendedCommands(network, instruments);
        }

        /// <summary>
        /// This method saves the virtual and physical networks information in the database
        /// </summary>
        /// <param name="networks">A collection of physical networks</param>
        public void SaveVirtualPhysNetworks(IList<PhysicalNetwork> networks)
        {
            // Saves virtual and physical networks together; SaveLogicalNetworks saves only one
            // kind of logical change.
            _specializedManager.SaveVirtualPhysNetworks(networks);

        }

        /// <summary>
        /// This method obtain all the current networks
        /// </summary>
        /// <returns>A list of physical networks</returns>
        public IList<PhysicalNetwork> GetCurrentNetworks()
        {
            return _specializedManager.GetCurrentNetworks();
        }

        /// <summary>
        /// This method saves a virtual/logical network
        /// </summary>
        /// <param name="networks">A collection of Physical networks</param>
        /// <param name="logicalDataChange">Represents what kind of logical change will be saved. e.g. CREATEVIRTUALNETWORK, CHANGEVIRTUALNETWORKNAME, CHANGEPORTID </param>
        public void SaveLogicalNetworks(IList<PhysicalNetwork> networks, LogicalDataChange logicalDataChange)
        {
            // The logicalDataChange value selects which single kind of change, such as a rename,
            // is stored.
            _specializedManager.SaveLogicalNetworks(networks, logicalDataChange);
        }

        /// <summary>
        /// This method will scan all the networks available 
        /// </summary>
        /// <param name="networks"></param>
        /// <returns></returns>
        public IList<PhysicalNetwork> DiscoverNetworks(IList<PhysicalNetwork> networks)
        {
            // The given networks go on unchanged; the discovered list is the one returned.
            return _specializedManager.DiscoverNetworks(networks);
        }

        /// <summary>
        /// Null by default, so Type must be set before first use for commands to reach an
        /// instrument.
        /// </summary>
        private static ManagerType _type = ManagerType.Null;//Set for P2K edition
        private static ICommandManager _specializedManager = null;
        private static ICommandManager _manager = null;
        private static object _syncLock = new object();

    }
}
