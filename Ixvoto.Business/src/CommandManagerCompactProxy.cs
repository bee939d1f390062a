/*
 * Forwards the command contract to an implementation found at run time in the compact supervisor
 * assembly. The LateBound property loads that assembly through AssemblyHelper on first use, asks
 * it for an ICommandManager and caches the object in _remote. Every public method goes through
 * LateBound, so the load happens on the first command call and not at construction. Because the
 * setter writes the same field, an assigned ICommandManager replaces the lookup entirely.
 * Arguments are passed on unchanged, and results come back exactly as the loaded object returns
 * them.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using Ixvoto.Common;
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;
using Ixvoto.Enums;

namespace Ixvoto.Business
{
    class CommandManagerCompactProxy : ICommandManager
    {
        /// <summary>
        /// This name is handed to AssemblyHelper.GetAssembly; how it is resolved to an assembly is
        /// up to that helper.
        /// </summary>
        private const string ASSEMBLY_NAME = "Ixvoto.Compact.Supervisor";

        /// <summary>
        /// Protected, so a derived class can preset or read the cached instance directly.
        /// </summary>
        protected ICommandManager _remote;
        protected ICommandManager LateBound
        {
            get
            {
                // A load happens only while the cache is null. After one successful lookup, every
                // call reuses that object; if the lookup yields null, the next call tries again.
                if (_remote == null)
                {
                    Assembly theAssembly = AssemblyHelper.GetAssembly(ASSEMBLY_NAME);
                    _remote = AssemblyHelper.GetInstanceOfInterface<ICommandManager>(theAssembly);
                }
                return _remote;
            }
            // Assigning null clears the cache, so the next read loads the assembly again.
            set { _remote = value; }
        }
        #region ICommandManager Members

        public NetworkStructureDTO GetNetworkStructure()
        {
            return LateBound.GetNetworkStructure();
        }

        /// <summary>
        /// The key string is forwarded with the device identifiers; its meaning is defined by the
        /// loaded manager.
        /// </summary>
        public Collection<Parameters> ReadParameters(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, string key)
        {
            return LateBound.ReadParameters(serialCode, instrAddress, microFamily, modelCode, fwRelease, key);
        }

        public List<DamResourceValue> ReadResourceValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int resId)
        {
            return LateBound.ReadResourceValue(serialCode, instrAddress, microFamily, modelCode, fwRelease, resId);
        }

        public object ReadParameterValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, Parameters param)
        {
            return LateBound.ReadParameterValue(serialCode, instrAddress, microFamily, modelCode, fwRelease, param);
        }

        public string ReadParameterValueFormatted(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, Parameters param)
        {
            return LateBound.ReadParameterValueFormatted(serialCode, instrAddress, microFamily, modelCode, fwRelease, param);
        }

        public void WriteParameterValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int paramID, object paramValue, string paramType)
        {
            LateBound.WriteParameterValue(serialCode, instrAddress, microFamily, modelCode, fwRelease, paramID, paramValue, paramType);
        }

        public bool WriteParameterValueFormatted(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int paramID, string paramValue, string paramType, int paramDecPos, int langId, string key)
        {
            return LateBound.WriteParameterValueFormatted(serialCode, instrAddress, microFamily, modelCode, fwRelease, paramID, paramValue, paramType, paramDecPos, langId, key);
        }

        /// <summary>
        /// networkDTOSelected is passed by ref, so a network object assigned by the loaded manager
        /// comes back to the caller through the same variable.
        /// </summary>
        public void ExecuteNetworkCommand(ref NetworkDTO networkDTOSelected, Collection<InstrumentDTO> instrumentsDTOselected, string[] cmd)
        {
            LateBound.ExecuteNetworkCommand(ref networkDTOSelected, instrumentsDTOselected, cmd);
        }

        /// <summary>
        /// The extended variant also passes the network by ref, so any network object the loaded
        /// manager assigns comes back to the caller.
        /// </summary>
        public void ExecuteNetworkExtendedCommand(ref NetworkDTO networkDTOSelected, Collection<InstrumentDTO> instrumentsDTOselected, string[] cmd)
        {
            LateBound.ExecuteNetworkExtendedCommand(ref networkDTOSelected, instrumentsDTOselected, cmd);
        }

        public Collection<int> GetNetworkExtendedCommands(NetworkDTO network, Collection<InstrumentDTO> instruments)
        {
            return LateBound.GetNetworkExtendedCommands(network, instruments);
        }

        public void SaveVirtualPhysNetworks(IList<PhysicalNetwork> networks)
        {
            LateBound.SaveVirtualPhysNetworks(networks);
        }

        public IList<PhysicalNetwork> GetCurrentNetworks()
        {
            return LateBound.GetCurrentNetworks();
        }

        /// <summary>
        /// The logicalDataChange value travels with the network list so the loaded manager can tell
        /// what kind of change to apply.
        /// </summary>
        public void SaveLogicalNetworks(IList<PhysicalNetwork> networks, LogicalDataChange logicalDataChange)
        {
            LateBound.SaveLogicalNetworks(networks, logicalDataChange);
        }

        public IList<PhysicalNetwork> DiscoverNetworks(IList<PhysicalNetwork> networks)
        {
            return LateBound.DiscoverNetworks(networks);
        }

        #endregion        
    }
}
