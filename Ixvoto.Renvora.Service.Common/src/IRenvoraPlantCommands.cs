/*
 * Declares the command contract for plant instruments and networks. Parameter reads and writes
 * identify an instrument by serial code, address, micro family, model code and firmware release,
 * and take either raw objects or formatted strings. Network commands, extended commands, physical
 * and logical network saving, and network discovery make up the rest.
 */
using System;
using Ixvoto.Enums;
using System.Collections.ObjectModel;

namespace Ixvoto.Renvora.Service.Common
{
    public interface IRenvoraPlantCommands
    {
        Collection<Parameters4Service> ReadParameters4Service(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, string key);

        /// <summary>
        /// The value comes back as Object, so callers must cast it to the parameter's actual type.
        /// </summary>
        Object ReadParameterValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, Parameters4Service param);

        DamResourceValue4Service[] ReadResourceValue4Service(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int resId);

        String ReadParameterValueFormatted(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, Parameters4Service param);

        void WriteParameterValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int paramID, Object paramValue, string paramType);

        /// <summary>
        /// Unlike the raw write, this returns a Boolean result and also takes decimal position,
        /// language id and a key.
        /// </summary>
        Boolean WriteParameterValueFormatted(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int paramID, String paramValue, string paramType, int paramDecPos, int langId, string key);

        /// <summary>
        /// The network DTO is passed by ref, so an implementation can replace the caller's
        /// reference.
        /// </summary>
        void ExecuteNetworkCommand(ref NetworkDTO4Service networkDTOSelected, Collection<InstrumentDTO4Service> instrumentsDTOselected, String[] cmd);

        void ExecuteNetworkExtendedCommand(ref NetworkDTO4Service networkDTOSelected, Collection<InstrumentDTO4Service> instrumentsDTOselected, String[] cmd);

        Collection<int> GetNetworkExtendedCommands(NetworkDTO4Service network, Collection<InstrumentDTO4Service> instruments);

        void SaveVirtualPhysNetworks4Service(PhysicalNetwork4Service[] net);

        PhysicalNetwork4Service[] GetCurrentNetworksArray();
        
        void SaveLogicalNetworks4Service(PhysicalNetwork4Service[] networks, LogicalDataChange logicalDataChange);

        /// <summary>
        /// Takes an array of networks and returns a new array, so callers must use the returned
        /// result.
        /// </summary>
        PhysicalNetwork4Service[] DiscoverNetworks4Service(PhysicalNetwork4Service[] networks);
    }

    
}
