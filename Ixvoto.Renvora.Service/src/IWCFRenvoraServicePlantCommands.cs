/*
 * Declares the WCF contract for working on field instruments and their networks. Clients read and
 * write instrument parameters and resource values, run plain and extended network commands, and
 * discover and save physical and logical network definitions. Each parameter and resource
 * operation identifies its instrument by the same five integers: serial code, address, micro
 * family, model code and firmware release.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using Ixvoto.Enums;
using Ixvoto.Renvora.Service.Common;

namespace Ixvoto.Renvora.Service
{
    [ServiceContract]
    public interface IWCFRenvoraServicePlantCommands
    {
        [OperationContract]
        Collection<Parameters4Service> ReadParameters4Service(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, string key);

        /// <summary>
        /// The value is typed as object, so any non-primitive value it carries must be a type the
        /// WCF serializer knows. The formatted variant below returns a string instead.
        /// </summary>
        [OperationContract]
        object ReadParameterValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, Parameters4Service param);

        [OperationContract]
        DamResourceValue4Service[] ReadResourceValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int resId);

        [OperationContract]
        string ReadParameterValueFormatted(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, Parameters4Service param);

        /// <summary>
        /// The value goes in as object, with its type named separately in paramType. Unlike the
        /// formatted write, nothing comes back to the caller.
        /// </summary>
        [OperationContract]
        void WriteParameterValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int paramID, object paramValue, string paramType);

        [OperationContract]
        bool WriteParameterValueFormatted(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int paramID, String paramValue, String paramType, int paramDecPos, int langId, string key);

        /// <summary>
        /// networkDTOSelected is passed by ref, so whatever the service assigns to it is sent back
        /// to the client in the reply message. The command itself travels as a string array.
        /// </summary>
        [OperationContract]
        void ExecuteNetworkCommand(ref NetworkDTO4Service networkDTOSelected, Collection<InstrumentDTO4Service> instrumentsDTOselected, string[] cmd);

        [OperationContract]
        void ExecuteNetworkExtendedCommand(ref NetworkDTO4Service networkDTOSelected, Collection<InstrumentDTO4Service> instrumentsDTOselected, string[] cmd);

        [OperationContract]
        Collection<int> GetNetworkExtendedCommands(NetworkDTO4Service network, Collection<InstrumentDTO4Service> instruments);

        [OperationContract]
        PhysicalNetwork4Service[] DiscoverNetworks4Service(PhysicalNetwork4Service[] networks);

        [OperationContract]
        void SaveVirtualPhysNetworks4Service(PhysicalNetwork4Service[] net);

        [OperationContract]
        PhysicalNetwork4Service[] GetCurrentNetworksArray();

        [OperationContract]
        void SaveLogicalNetworks4Service(PhysicalNetwork4Service[] net, LogicalDataChange logicalDataChange);

        [OperationContract]
        void KeepAlive();
    }
}
