using System;
using System.ServiceModel;
using System.Reflection;
using System.Collections.ObjectModel;

using Ixvoto.Common;
using Ixvoto.Enums;
using Ixvoto.Trace;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Persistence;
using Ixvoto.Renvora.Service.Common;
using Ixvoto.Renvora.Business;


namespace Ixvoto.Renvora.Service
{
    /// <summary>
    /// Class that implements the IWCFRenvoraServicePlantCommands contract.
    /// All the endpoints should be implemented here.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = System.ServiceModel.InstanceContextMode.Single, ConcurrencyMode = System.ServiceModel.ConcurrencyMode.Multiple)]
    public class WCFRenvoraServicePlantCommands : IWCFRenvoraServicePlantCommands
    {
        #region [IWCFRenvoraServicePlantCommands Operation contracts implementation]

        /// <summary>
        /// A method that reads a instrument datalog and returns the parameters found
        /// </summary>
        /// <param name="instrAddress">Instrument address</param>
        /// <param name="microFamily">Instrument microfamily</param>
        /// <param name="modelCode">Instrument model code</param>
        /// <param name="fwRelease">Instrument firmware release</param>
        /// <param name="key">the key used to filter the returned parameters</param>
        /// <returns>A collection of parameters</returns>
        public Collection<Parameters4Service> ReadParameters4Service(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, string key)
        {
            // Checks if this operation can be executed
            if (RenvoraService._serviceCore == null || RenvoraService._serviceCore.RenvoraPlant == null || RenvoraService._serviceCore.RenvoraPlant.PlantCommands == null)
            {
                // Traced at Info before throwing, so the log shows which operation was turned
                // away. The text matches the exception message, e.g. "ReadParameters4Service - "
                // followed by the busy text.
                Tracer.Trace(TraceLevel.Info, this, MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
                // A null service core, plant or PlantCommands all count as busy. The client gets a
                // PlantException naming the operation instead of a NullReferenceException from the
                // forwarding call.
                throw new PlantException(MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
            }

            // One instance of this class serves every client and calls run concurrently. No
            // per-call state is kept here, and every operation reads the static core again.
            // Filtering by key is left entirely to PlantCommands.
            return RenvoraService._serviceCore.RenvoraPlant.PlantCommands.ReadParameters4Service(serialCode, instrAddress, microFamily, modelCode, fwRelease, key);
        }

        /// <summary>
        /// This method read  all the resource vales write them in to the dam vector of datalog
        /// </summary>
        /// <param name="serialCode">Serial Code of the instrument</param>
        /// <param name="instrAaddress">The Instrument´s address</param>
        /// <param name="microFamily">The Instrument´s MicroFamily</param>
        /// <param name="modelCode">The Instrument´s ModelCode</param>
        /// <param name="fwRelease">The Instrument´s FirmwareRelease</param>
        /// <param name="resId">Resource Id</param>
        /// <param name="value">The value if na instrument is supported, null if its not supported</param>
        public DamResourceValue4Service[] ReadResourceValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int resId)
        {
            // Checks if this operation can be executed
            if (RenvoraService._serviceCore == null || RenvoraService._serviceCore.RenvoraPlant == null || RenvoraService._serviceCore.RenvoraPlant.PlantCommands == null)
            {
                Tracer.Trace(TraceLevel.Info, this, MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
                throw new PlantException(MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
            }

            // The contract name is ReadResourceValue but the target is ReadResourceValue4Service.
            // The busy message uses the contract name, since it comes from the current method.
            return RenvoraService._serviceCore.RenvoraPlant.PlantCommands.ReadResourceValue4Service(serialCode, instrAddress, microFamily, modelCode, fwRelease, resId);
        }

        /// <summary>
        /// A method to read a parameter’s value
        /// </summary>
        /// <param name="serialCode">Serial Code of the instrument</param>
        /// <param name="instrAddress">Instrument address</param>
        /// <param name="microFamily">Instrument microfamily</param>
        /// <param name="modelCode">Instrument model code</param>
        /// <param name="fwRelease">Instrument firmware release</param>
        /// <param name="param">The Parameters object </param>
        /// <returns></returns>
        public object ReadParameterValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, Parameters4Service param)
        {
            // Checks if this operation can be executed
            if (RenvoraService._serviceCore == null || RenvoraService._serviceCore.RenvoraPlant == null || RenvoraService._serviceCore.RenvoraPlant.PlantCommands == null)
            {
                Tracer.Trace(TraceLevel.Info, this, MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
                throw new PlantException(MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
            }

            // The runtime type of the returned value is decided by PlantCommands, not here.
            return RenvoraService._serviceCore.RenvoraPlant.PlantCommands.ReadParameterValue(serialCode, instrAddress, microFamily, modelCode, fwRelease, param);
        }

        /// <summary>
        /// A method to read a parameter’s value as a String
        /// </summary>
        /// <param name="serialCode">Serial Code of the instrument</param>
        /// <param name="instrAddress">Instrument address</param>
        /// <param name="microFamily">Instrument microfamily</param>
        /// <param name="modelCode">Instrument model code</param>
        /// <param name="fwRelease">Instrument firmware release</param>
        /// <param name="param">The Parameters object </param>
        /// <returns></returns>
        public string ReadParameterValueFormatted(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, Parameters4Service param)
        {
            // Checks if this operation can be executed
            if (RenvoraService._serviceCore == null || RenvoraService._serviceCore.RenvoraPlant == null || RenvoraService._serviceCore.RenvoraPlant.PlantCommands == null)
            {
                Tracer.Trace(TraceLevel.Info, this, MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
                throw new PlantException(MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
            }

            return RenvoraService._serviceCore.RenvoraPlant.PlantCommands.ReadParameterValueFormatted(serialCode, instrAddress, microFamily, modelCode, fwRelease, param);
        }

        /// <summary>
        /// A method to write a parameter in instrument's planlist
        /// </summary>
        /// <param name="instrAddress">Instrument address</param>
        /// <param name="microFamily">Instrument microfamily</param>
        /// <param name="modelCode">Instrument model code</param>
        /// <param name="fwRelease">Instrument firmware release</param>
        /// <param name="param">The Parameters object </param>
        public void WriteParameterValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int paramID, object paramValue, string paramType)
        {
            // Checks if this operation can be executed
            if (RenvoraService._serviceCore == null || RenvoraService._serviceCore.RenvoraPlant == null || RenvoraService._serviceCore.RenvoraPlant.PlantCommands == null)
            {
                Tracer.Trace(TraceLevel.Info, this, MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
                throw new PlantException(MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
            }
            // There is no return value, so a failed write can only reach the client as an
            // exception. WriteParameterValueFormatted, by contrast, reports through its bool.
            RenvoraService._serviceCore.RenvoraPlant.PlantCommands.WriteParameterValue(serialCode, instrAddress, microFamily, modelCode, fwRelease, paramID, paramValue, paramType);
        }

        /// <summary>
        ///  A method to write a parameter in instrument's planlist as a String parameter
        /// </summary>
        /// <param name="serialCode">InstruSerial Code of the instrumentment's SN</param>
        /// <param name="instrAddress">Instrument address</param>
        /// <param name="microFamily">Instrument microfamily</param>
        /// <param name="modelCode">Instrument model code</param>
        /// <param name="fwRelease">Instrument firmware release</param>
        /// <param name="paramID">Parameter id</param>
        /// <param name="paramValue">Parameter String value to write</param>
        /// <param name="paramType">Parameter type(Check ParameterValue.cs)</param>
        /// <returns></returns>
        public bool WriteParameterValueFormatted(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int paramID, string paramValue, string paramType, int paramDecPos, int langId, string key)
        {
            // Checks if this operation can be executed
            if (RenvoraService._serviceCore == null || RenvoraService._serviceCore.RenvoraPlant == null || RenvoraService._serviceCore.RenvoraPlant.PlantCommands == null)
            {
                Tracer.Trace(TraceLevel.Info, this, MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
                throw new PlantException(MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
            }

            // The bool from PlantCommands is returned as is. paramDecPos, langId and key are
            // passed through without being checked here.
            return RenvoraService._serviceCore.RenvoraPlant.PlantCommands.WriteParameterValueFormatted(serialCode, instrAddress, microFamily, modelCode, fwRelease, paramID, paramValue, paramType, paramDecPos, langId, key);
        }

        /// <summary>
        /// Executes a network command agains all networks
        /// </summary>
        /// <param name="networkDTO">Network DTO with Id</param>
        /// <param name="instrumentsDTO">Instruments arrays</param>
        /// <param name="cmd">array of commands</param>
        public void ExecuteNetworkCommand(ref NetworkDTO4Service networkDTOSelected, Collection<InstrumentDTO4Service> instrumentsDTOselected, string[] cmd)
        {
            // Checks if this operation can be executed
            if (RenvoraService._serviceCore == null || RenvoraService._serviceCore.RenvoraPlant == null || RenvoraService._serviceCore.RenvoraPlant.PlantCommands == null)
            {
                Tracer.Trace(TraceLevel.Info, this, MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
                throw new PlantException(MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
            }

            // networkDTOSelected is passed by ref, so whatever PlantCommands assigns to it goes
            // back to the client in the reply.
            RenvoraService._serviceCore.RenvoraPlant.PlantCommands.ExecuteNetworkCommand(ref networkDTOSelected, instrumentsDTOselected, cmd);
        }

        /// <summary>
        /// Asynchronous method to execute all the commands (cmd) for all selected instrument (instruments[]) on the selected
        /// (network) network
        /// </summary>
        /// <param name="network">Network object with the Id defined</param>
        /// <param name="instruments">Array with the instruments to be polled</param>
        /// <param name="cmd">Array with the commands</param>
        public void ExecuteNetworkExtendedCommand(ref NetworkDTO4Service networkDTOSelected, Collection<InstrumentDTO4Service> instrumentsDTOselected, string[] cmd)
        {
            // Checks if this operation can be executed
            if (RenvoraService._serviceCore == null || RenvoraService._serviceCore.RenvoraPlant == null || RenvoraService._serviceCore.RenvoraPlant.PlantCommands == null)
            {
                Tracer.Trace(TraceLevel.Info, this, MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
                throw new PlantException(MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
            }

            // Same shape as ExecuteNetworkCommand: the selected network is handed on by ref and
            // returned to the caller updated.
            RenvoraService._serviceCore.RenvoraPlant.PlantCommands.ExecuteNetworkExtendedCommand(ref networkDTOSelected, instrumentsDTOselected, cmd);
        }

        /// <summary>
        /// Gets a list of lenghts of a network polling based on a list o instruments
        /// </summary>
        /// <param name="network">Network object</param>
        /// <param name="instruments">Array of instruments</param>
        public Collection<int> GetNetworkExtendedCommands(NetworkDTO4Service network, Collection<InstrumentDTO4Service> instruments)
        {
            // Same readiness rule as the other operations. A null core, plant or PlantCommands is
            // reported as busy.
            if(RenvoraService._serviceCore == null || RenvoraService._serviceCore.RenvoraPlant == null || RenvoraService._serviceCore.RenvoraPlant.PlantCommands == null)
            {
                Tracer.Trace(TraceLevel.Info, this, MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
                throw new PlantException(MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
            }

            // The collection of ints comes straight from PlantCommands. Its content is not
            // inspected here.
            return RenvoraService._serviceCore.RenvoraPlant.PlantCommands.GetNetworkExtendedCommands(network, instruments);
        }
        /// <summary>
        /// Realiza Descoberta de Redes
        /// </summary>
        /// <param name="networks">A virtual physical network array with the network properties</param>
        /// <returns>PhysicalNetwork4Service Array</returns>
        public PhysicalNetwork4Service[] DiscoverNetworks4Service(PhysicalNetwork4Service[] networks)
        {
            //Verifica ser operação pode ser realizada
            if (RenvoraService._serviceCore == null || RenvoraService._serviceCore.RenvoraPlant == null || RenvoraService._serviceCore.RenvoraPlant.PlantCommands == null)
            {
                Tracer.Trace(TraceLevel.Info, this, MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
                throw new PlantException(MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
            }

            // The discovered array is whatever PlantCommands returns, not the networks array that
            // was passed in.
            return RenvoraService._serviceCore.RenvoraPlant.PlantCommands.DiscoverNetworks4Service(networks);
        }

        /// <summary>
        /// Salva a virtual network
        /// </summary>
        /// <param name="net">A virtual physical network array with the network properties</param>
        public void SaveVirtualPhysNetworks4Service(PhysicalNetwork4Service[] net)
        {
            // Checks if this operation can be executed
            if (RenvoraService._serviceCore == null || RenvoraService._serviceCore.RenvoraPlant == null || RenvoraService._serviceCore.RenvoraPlant.PlantCommands == null)
            {
                Tracer.Trace(TraceLevel.Info, this, MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
                throw new PlantException(MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
            }

            RenvoraService._serviceCore.RenvoraPlant.PlantCommands.SaveVirtualPhysNetworks4Service(net);
        }

        /// <summary>
        /// Get the current network Array
        /// </summary>
        /// <returns>PhysicalNetwork4Service Array</returns>
        public PhysicalNetwork4Service[] GetCurrentNetworksArray()
        {
            // Checks if this operation can be executed
            if (RenvoraService._serviceCore == null || RenvoraService._serviceCore.RenvoraPlant == null || RenvoraService._serviceCore.RenvoraPlant.PlantCommands == null)
            {
                Tracer.Trace(TraceLevel.Info, this, MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
                throw new PlantException(MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
            }
            
            return RenvoraService._serviceCore.RenvoraPlant.PlantCommands.GetCurrentNetworksArray();
        }

        /// <summary>
        /// Save a Logical Network
        /// </summary>
        /// <param name="net">A physical network array with the logical network properties</param>
        public void SaveLogicalNetworks4Service(PhysicalNetwork4Service[] net, LogicalDataChange logicalDataChange)
        {
            // Checks if this operation can be executed
            if (RenvoraService._serviceCore == null || RenvoraService._serviceCore.RenvoraPlant == null || RenvoraService._serviceCore.RenvoraPlant.PlantCommands == null)
            {
                Tracer.Trace(TraceLevel.Info, this, MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
                throw new PlantException(MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
            }

            // logicalDataChange is forwarded with the networks unchanged. How it is applied is up
            // to PlantCommands.
            RenvoraService._serviceCore.RenvoraPlant.PlantCommands.SaveLogicalNetworks4Service(net, logicalDataChange);
        }

        /// <summary>
        /// Keeps the alive between server and client transactions
        /// </summary>
        public void KeepAlive()
        {
            // Checks if this operation can be executed
            if (RenvoraService._serviceCore == null || RenvoraService._serviceCore.RenvoraPlant == null || RenvoraService._serviceCore.RenvoraPlant.PlantCommands == null)
            {
                // This is the only gate in this class that throws without tracing first. A client
                // probing with KeepAlive while the core is down leaves no Info entry.
                throw new PlantException(MethodBase.GetCurrentMethod().Name + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get());
            }

            // The gate requires PlantCommands even though only RenvoraPlant.KeepAlive is called. A
            // keep-alive therefore fails as busy whenever PlantCommands is null, even if the plant
            // exists.
            RenvoraService._serviceCore.RenvoraPlant.KeepAlive();
        }
        #endregion [IWCFRenvoraServicePlantCommands Operation contracts implementation]
    }
}
