/*
 * Implements ICommandManager as a thin wrapper around an instance that
 * ManagerHelper.ManagerProxyFactory builds from the Renvora proxy assembly. The constructor
 * resolves that instance once. A missing assembly file or a failing CreateInstance therefore
 * surfaces as an exception when this wrapper is created, not on the first command. After that,
 * each method passes its arguments through in the same order and returns the inner result,
 * including the ref network DTO that the two network command methods share with the caller.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Ixvoto.BusinessObjects;
using Ixvoto.Enums;
using Ixvoto.Business.Interfaces;

namespace Ixvoto.Business
{
    /// <summary>
    /// Forwards every call unchanged to the ICommandManager found in the Renvora proxy assembly; it
    /// adds no validation, caching or error handling of its own.
    /// </summary>
    class CommandManagerRenvoraProxy : ICommandManager
    {
        #region Fields

        /// <summary>
        /// Stays null when no type in the proxy assembly implements ICommandManager, because
        /// GetManager then returns default(T) without throwing; every method below would then fail
        /// with a NullReferenceException.
        /// </summary>
        private ICommandManager _commandManager = null;

        #endregion


        #region Constructors

        public CommandManagerRenvoraProxy()
        {
            _commandManager = ManagerHelper.ManagerProxyFactory.GetManager<ICommandManager>(ManagerHelper.ManagerProxyFactory.RENVORA_PROXY_ASSEMBLY);
        }

        #endregion



        #region Public Functions

        public NetworkStructureDTO GetNetworkStructure()
        {
            return _commandManager.GetNetworkStructure();
        }

        /// <summary>
        /// The leading serialCode, instrAddress, microFamily, modelCode and fwRelease arguments
        /// recur in this order in every read and write method below and are forwarded untouched.
        /// </summary>
        public Collection<Parameters> ReadParameters(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, string key)
        {
            return _commandManager.ReadParameters(serialCode, instrAddress, microFamily, modelCode, fwRelease, key);
        }

        public System.Collections.Generic.List<DamResourceValue> ReadResourceValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int resId)
        {
            return _commandManager.ReadResourceValue(serialCode, instrAddress, microFamily, modelCode, fwRelease, resId);
        }

        public object ReadParameterValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, Parameters param)
        {
            return _commandManager.ReadParameterValue(serialCode, instrAddress, microFamily, modelCode, fwRelease, param);
        }

        public string ReadParameterValueFormatted(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, Parameters param)
        {
            return _commandManager.ReadParameterValueFormatted(serialCode, instrAddress, microFamily, modelCode, fwRelease, param);
        }


        public void WriteParameterValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int paramID, object paramValue, string paramType)
        {
            _commandManager.WriteParameterValue(serialCode, instrAddress, microFamily, modelCode, fwRelease, paramID, paramValue, paramType);
        }


        /// <summary>
        /// Unlike WriteParameterValue, the value arrives as a string together with paramDecPos,
        /// langId and key, and the inner bool result is returned unchanged.
        /// </summary>
        public bool WriteParameterValueFormatted(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int paramID, string paramValue, string paramType, int paramDecPos, int langId, string key)
        {            
            return _commandManager.WriteParameterValueFormatted(serialCode, instrAddress, microFamily, modelCode, fwRelease, paramID, paramValue, paramType, paramDecPos, langId, key);
        }

        /// <summary>
        /// networkDTOSelected is passed by ref, so if the inner manager assigns a new DTO to it,
        /// the caller's variable holds that new object after the call.
        /// </summary>
        public void ExecuteNetworkCommand(ref NetworkDTO networkDTOSelected, Collection<InstrumentDTO> instrumentsDTOselected, string[] cmd)
        {
            _commandManager.ExecuteNetworkCommand(ref networkDTOSelected, instrumentsDTOselected, cmd);
        }

        /// <summary>
        /// Same ref hand-off as ExecuteNetworkCommand.
        /// </summary>
        public void ExecuteNetworkExtendedCommand(ref NetworkDTO networkDTOSelected, Collection<InstrumentDTO> instrumentsDTOselected, string[] cmd)
        {
            _commandManager.ExecuteNetworkExtendedCommand(ref networkDTOSelected, instrumentsDTOselected, cmd);
        }

        public Collection<int> GetNetworkExtendedCommands(NetworkDTO network, Collection<InstrumentDTO> instruments)
        {
            return _commandManager.GetNetworkExtendedCommands(network, instruments);
        }

        public void SaveVirtualPhysNetworks(IList<PhysicalNetwork> networks)
        {
            _commandManager.SaveVirtualPhysNetworks(networks);
        }

        public IList<PhysicalNetwork> GetCurrentNetworks()
        {
            return _commandManager.GetCurrentNetworks();
        }

        public void SaveLogicalNetworks(IList<PhysicalNetwork> networks, LogicalDataChange logicalDataChange)
        {
            _commandManager.SaveLogicalNetworks(networks, logicalDataChange);
        }

        /// <summary>
        /// The input list reference is handed on as is, and the list the inner manager returns
        /// comes back unchanged.
        /// </summary>
        public IList<PhysicalNetwork> DiscoverNetworks(IList<PhysicalNetwork> networks)
        {
            return _commandManager.DiscoverNetworks(networks);
        }

        #endregion
    }
}
