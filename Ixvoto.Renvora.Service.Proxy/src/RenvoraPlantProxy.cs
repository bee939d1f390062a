/*
 * Forwards each manager call to one of nine WCF service contracts over a basic HTTP binding,
 * converting arguments into their 4Service counterparts and results back into business objects.
 * Every call goes through Call, which gets the contract's cached channel factory from Factory. On
 * first use, Factory reads the endpoint address from this assembly's config file through
 * FindEndpoint. Call then creates a channel, closes it on success and aborts it on failure. The
 * only shared state is the static factory cache, guarded by the same lock as the singleton. A
 * failed call evicts its contract's factory, ResetInstance empties the whole cache, and service
 * failures reach callers as ServiceProxyException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Threading;
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;
using Ixvoto.Enums;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Service.Common;
using Ixvoto.Renvora.Service.Common.BusinessObjects;
using Ixvoto.Renvora.Service.Common.Layout.DTOs.ForService;

namespace Ixvoto.Renvora.Service.Proxy
{
    /// <summary>
    /// Client of the Renvora Application Service: implements the manager interfaces that the
    /// Renvora managers (012) load from this assembly, calling the nine service contracts and
    /// turning the service objects (*4Service) into business objects and back. Each call opens a
    /// channel on the endpoint of its contract and closes it afterwards, so a failed call leaves
    /// nothing faulted behind. The endpoints are the client endpoints of this assembly's own
    /// configuration file (Ixvoto.Renvora.Service.Proxy.dll.config), named by contract.
    /// </summary>
    public class RenvoraPlantProxy : ICommandManager, IDataAcquisitionManager, IRealTimeManager, IRoutingManager, ILicenceManager,
        IRVDManager, ILayoutPageManager, ISupervisorManager, ISchedulerManager4Service
    {
        #region Singleton

        /// <summary>
        /// The class has no instance fields, so this object only gives callers something that
        /// implements the manager interfaces. All real state is the static factory cache, which
        /// every instance shares.
        /// </summary>
        private static RenvoraPlantProxy _instance;
        /// <summary>
        /// One lock covers both the singleton and the factory cache, so ResetInstance cannot clear
        /// the cache while Factory or Call is adding or removing an entry.
        /// </summary>
        private static readonly object _sync = new object();
        /// <summary>
        /// Holds one factory per contract interface, keyed by its Type. Factory adds entries, a
        /// failed call removes its own entry, and ResetInstance removes them all.
        /// </summary>
        private static readonly Dictionary<Type, ChannelFactory> _factories = new Dictionary<Type, ChannelFactory>();

        public static RenvoraPlantProxy Instance
        {
            get
            {
                // The lock is taken on every read, not only at creation, so two threads can never
                // each build an instance; the cost is one lock per access.
                lock (_sync)
                {
                    if (_instance == null)
                    {
                        _instance = new RenvoraPlantProxy();
                    }
                    return _instance;
                }
            }
        }

        /// <summary>
        /// Drops the shared instance and the channel factories, so the next use reads the
        /// endpoints again.
        /// </summary>
        public static void ResetInstance()
        {
            lock (_sync)
            {
                _instance = null;
                // Close can throw CommunicationException on a faulted factory. Abort then releases
                // it without the graceful shutdown, so one bad factory does not stop the rest from
                // being released.
                foreach (ChannelFactory factory in _factories.Values)
                {
                    try
                    {
                        factory.Close();
                    }
                    catch (CommunicationException)
                    {
                        factory.Abort();
                    }
                }
                // Emptied after the loop, so the next Factory call for any contract builds a new
                // factory and reads the config file again.
                _factories.Clear();
            }
        }

        #endregion

        #region Channels

        private static ChannelFactory<T> Factory<T>()
        {
            lock (_sync)
            {
                ChannelFactory factory;
                // The lookup and the add happen under the same lock, so concurrent first calls for
                // one contract build just one factory.
                if (!_factories.TryGetValue(typeof(T), out factory))
                {
                    // Only the address is taken from the config entry. All binding settings come
                    // from the lines below, not from the file.
                    ChannelEndpointElement endpoint = FindEndpoint(typeof(T));
                    BasicHttpBinding binding = new BasicHttpBinding();
                    // int.MaxValue lifts the stock limits of 65,536 bytes per message, 16,384
                    // array items and 8,192 string characters. Without it, large replies such as
                    // whole layouts or network lists would be rejected by the reader.
                    binding.MaxReceivedMessageSize = int.MaxValue;
                    binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
                    binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
                    // A call slower than five minutes ends in TimeoutException, which Call turns
                    // into ServiceProxyException.
                    binding.SendTimeout = TimeSpan.FromMinutes(5);
                    binding.ReceiveTimeout = TimeSpan.FromMinutes(5);
                    factory = new ChannelFactory<T>(binding, new EndpointAddress(endpoint.Address));
                    _factories.Add(typeof(T), factory);
                }
                // The cast always holds, because the only entry ever stored under typeof(T) is the
                // ChannelFactory<T> built above.
                return (ChannelFactory<T>)factory;
            }
        }

        private static ChannelEndpointElement FindEndpoint(Type contract)
        {
            // The file is opened anew each time a factory is built, so edits to it take effect
            // after ResetInstance or after a failed call evicts the factory.
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            // The file beside the assembly where it was loaded from (not a shadow copy of it).
            map.ExeConfigFilename = new Uri(typeof(RenvoraPlantProxy).Assembly.CodeBase).LocalPath + ".config";
            Configuration configuration = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            ServiceModelSectionGroup serviceModel = ServiceModelSectionGroup.GetSectionGroup(configuration);
            if (serviceModel != null)
            {
                // The first match wins. An entry matches on either the interface's full name or
                // its simple name; for example, Contract "IWCFRenvoraServicePlantMonitor" and
                // "Ixvoto.Renvora.Service.Proxy.IWCFRenvoraServicePlantMonitor" both select the
                // monitor contract.
                foreach (ChannelEndpointElement endpoint in serviceModel.Client.Endpoints)
                {
                    if (endpoint.Contract == contract.FullName || endpoint.Contract == contract.Name)
                    {
                        return endpoint;
                    }
                }
            }
            // Thrown inside Factory's lock with nothing cached. Every later call for this contract
            // therefore reads the file again and fails the same way until a matching entry exists.
            throw new InvalidOperationException("No client endpoint for " + contract.Name + " in " + map.ExeConfigFilename);
        }

        private static TResult Call<T, TResult>(Func<T, TResult> operation)
        {
            // Created before the try block. A failure while building the factory or the channel
            // propagates as it is: no Abort, no eviction, no wrapping, and the synchronization
            // context is not yet changed.
            T channel = Factory<T>().CreateChannel();
            ICommunicationObject communication = (ICommunicationObject)channel;
            // Mono's HTTP channel hands parts of a request on to the caller's synchronization
            // context: on a window's thread, which waits here for the reply, the call would never
            // end. The call runs without it.
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                // Conversions written inside the callers' lambdas also run here. A conversion
                // error therefore aborts the channel and evicts the factory too, then is rethrown
                // unchanged.
                TResult result = operation(channel);
                // Close sits inside the try block. If it throws, the result already received is
                // dropped, and the call fails through the catch like any other failure.
                communication.Close();
                return result;
            }
            catch (Exception e)
            {
                communication.Abort();
                // A failed call may leave the factory unusable (Mono closes it with the channel):
                // the next call builds a new one.
                lock (_sync)
                {
                    // Only the failed contract's factory is dropped; the other contracts keep
                    // theirs.
                    _factories.Remove(typeof(T));
                }
                // The callers (the managers' users) catch a failed service call as ServiceProxyException.
                FaultException<ExceptionDetail> fault = e as FaultException<ExceptionDetail>;
                // This test must come before the next one, because FaultException<ExceptionDetail>
                // is itself a CommunicationException. Here only its Detail is passed on, while
                // other communication and timeout errors are wrapped whole.
                if (fault != null) throw new ServiceProxyException(fault.Detail);
                if (e is CommunicationException || e is TimeoutException) throw new ServiceProxyException(e);
                // Any other exception, such as an error from a conversion inside the lambda, is
                // rethrown with its stack trace intact.
                throw;
            }
            finally
            {
                // Restored on every path, so the calling thread gets its own context back even
                // after a failure.
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        private static void Call<T>(Action<T> operation)
        {
            // The bool is a placeholder result, so void operations share the same channel and
            // error handling as the others.
            Call<T, bool>(channel => { operation(channel); return true; });
        }

        private static TTarget To<TTarget>(object source)
        {
            // Plain DTO conversions go through DTOConverter in both directions. Networks and full
            // layouts use their own converters further down.
            return DTOConverter.Convert<TTarget>(source);
        }

        #endregion

        #region ISupervisorManager (status)

        public ServiceStatus GetServiceStatus()
        {
            return Call<IWCFRenvoraServicePlantStatus, ServiceStatus>(c => c.GetServiceStatus());
        }

        public DataAcquisitionStatus GetDataAcquisitionStatus()
        {
            return Call<IWCFRenvoraServicePlantStatus, DataAcquisitionStatus>(c => c.GetDataAcquisitionStatus());
        }

        public string GetSiteName()
        {
            return Call<IWCFRenvoraServicePlantStatus, string>(c => c.GetSiteName());
        }

        public AlarmsStatus GetAlarmsStatus()
        {
            return Call<IWCFRenvoraServicePlantStatus, AlarmsStatus>(c => c.GetAlarmsStatus());
        }

        public void CloseManager()
        {
            // Because the cache is static, this drops the factories of every user of the proxy,
            // not only the caller's, and the next Instance read returns a new object.
            ResetInstance();
        }

        #endregion

        #region IDataAcquisitionManager (monitor)

        public string ComputerName
        {
            // Each read of this property is a full service call, with the same failures as any
            // other call.
            get { return Call<IWCFRenvoraServicePlantMonitor, string>(c => c.GetComputerName()); }
        }

        public void StartAcquisitions()
        {
            Call<IWCFRenvoraServicePlantMonitor>(c => c.StartAcquisitions());
        }

        public void StopAcquisitions()
        {
            Call<IWCFRenvoraServicePlantMonitor>(c => c.StopAcquisitions());
        }

        public void StartStopTimerChartCachedValues(bool start)
        {
            Call<IWCFRenvoraServicePlantMonitor>(c => c.StartStopTimerChartCachedValues(start));
        }

        public void SetClientInformations(ClientInfoDTO clientInfoDTO)
        {
            Call<IWCFRenvoraServicePlantMonitor>(c => c.SetClientInformations(To<ClientInfoDTO4Service>(clientInfoDTO)));
        }

        public void RemoveClientInformations(string sessionId)
        {
            Call<IWCFRenvoraServicePlantMonitor>(c => c.RemoveClientInformations(sessionId));
        }

        public void AcknowledgeAlarm(int alarmID, int userID, string notes)
        {
            Call<IWCFRenvoraServicePlantMonitor>(c => c.AcknowledgeAlarm(alarmID, userID, notes));
        }

        #endregion

        #region ICommandManager

        public NetworkStructureDTO GetNetworkStructure()
        {
            // The reply is converted after Call returns, so a conversion error here is not treated
            // as a failed service call and leaves the factory cached. The same holds for every
            // To<...>(Call(...)) below.
            return To<NetworkStructureDTO>(Call<IWCFRenvoraServicePlantMonitor, NetworkStructureDTO4Service>(c => c.GetNetworkStructure4Service()));
        }

        public Collection<Parameters> ReadParameters(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, string key)
        {
            return To<Collection<Parameters>>(Call<IWCFRenvoraServicePlantCommands, Collection<Parameters4Service>>(
                c => c.ReadParameters4Service(serialCode, instrAddress, microFamily, modelCode, fwRelease, key)));
        }

        public List<DamResourceValue> ReadResourceValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int resId)
        {
            return To<List<DamResourceValue>>(Call<IWCFRenvoraServicePlantCommands, DamResourceValue4Service[]>(
                c => c.ReadResourceValue(serialCode, instrAddress, microFamily, modelCode, fwRelease, resId)));
        }

        public object ReadParameterValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, Parameters param)
        {
            // The value comes back untyped and is returned without conversion.
            return Call<IWCFRenvoraServicePlantCommands, object>(
                c => c.ReadParameterValue(serialCode, instrAddress, microFamily, modelCode, fwRelease, To<Parameters4Service>(param)));
        }

        public string ReadParameterValueFormatted(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, Parameters param)
        {
            return Call<IWCFRenvoraServicePlantCommands, string>(
                c => c.ReadParameterValueFormatted(serialCode, instrAddress, microFamily, modelCode, fwRelease, To<Parameters4Service>(param)));
        }

        public void WriteParameterValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int paramID, object paramValue, string paramType)
        {
            Call<IWCFRenvoraServicePlantCommands>(
                c => c.WriteParameterValue(serialCode, instrAddress, microFamily, modelCode, fwRelease, paramID, paramValue, paramType));
        }

        public bool WriteParameterValueFormatted(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int paramID, string paramValue, string paramType, int paramDecPos, int langId, string key)
        {
            return Call<IWCFRenvoraServicePlantCommands, bool>(
                c => c.WriteParameterValueFormatted(serialCode, instrAddress, microFamily, modelCode, fwRelease, paramID, paramValue, paramType, paramDecPos, langId, key));
        }

        /// <summary>
        /// The service may hand back an updated network; it replaces the caller's.
        /// </summary>
        public void ExecuteNetworkCommand(ref NetworkDTO networkDTOSelected, Collection<InstrumentDTO> instrumentsDTOselected, string[] cmd)
        {
            // A ref parameter cannot be captured by a lambda. The converted network is therefore
            // kept in a local, which the lambda passes by ref and the service's reply overwrites.
            NetworkDTO4Service network = To<NetworkDTO4Service>(networkDTOSelected);
            Collection<InstrumentDTO4Service> instruments = To<Collection<InstrumentDTO4Service>>(instrumentsDTOselected);
            Call<IWCFRenvoraServicePlantCommands>(c => c.ExecuteNetworkCommand(ref network, instruments, cmd));
            // Reached only if the call succeeded, so on failure the caller's network is left as it
            // was. ExecuteNetworkExtendedCommand follows the same steps.
            networkDTOSelected = To<NetworkDTO>(network);
        }

        public void ExecuteNetworkExtendedCommand(ref NetworkDTO networkDTOSelected, Collection<InstrumentDTO> instrumentsDTOselected, string[] cmd)
        {
            NetworkDTO4Service network = To<NetworkDTO4Service>(networkDTOSelected);
            Collection<InstrumentDTO4Service> instruments = To<Collection<InstrumentDTO4Service>>(instrumentsDTOselected);
            Call<IWCFRenvoraServicePlantCommands>(c => c.ExecuteNetworkExtendedCommand(ref network, instruments, cmd));
            networkDTOSelected = To<NetworkDTO>(network);
        }

        public Collection<int> GetNetworkExtendedCommands(NetworkDTO network, Collection<InstrumentDTO> instruments)
        {
            return Call<IWCFRenvoraServicePlantCommands, Collection<int>>(
                c => c.GetNetworkExtendedCommands(To<NetworkDTO4Service>(network), To<Collection<InstrumentDTO4Service>>(instruments)));
        }

        public void SaveVirtualPhysNetworks(IList<PhysicalNetwork> networks)
        {
            Call<IWCFRenvoraServicePlantCommands>(c => c.SaveVirtualPhysNetworks4Service(ToService(networks)));
        }

        public IList<PhysicalNetwork> GetCurrentNetworks()
        {
            return FromService(Call<IWCFRenvoraServicePlantCommands, PhysicalNetwork4Service[]>(c => c.GetCurrentNetworksArray()));
        }

        public void SaveLogicalNetworks(IList<PhysicalNetwork> networks, LogicalDataChange logicalDataChange)
        {
            Call<IWCFRenvoraServicePlantCommands>(c => c.SaveLogicalNetworks4Service(ToService(networks), logicalDataChange));
        }

        public IList<PhysicalNetwork> DiscoverNetworks(IList<PhysicalNetwork> networks)
        {
            return FromService(Call<IWCFRenvoraServicePlantCommands, PhysicalNetwork4Service[]>(c => c.DiscoverNetworks4Service(ToService(networks))));
        }

        /// <summary>
        /// Network lists use PhysicalNetworkConverter, not DTOConverter, in both directions.
        /// </summary>
        private static PhysicalNetwork4Service[] ToService(IList<PhysicalNetwork> networks)
        {
            return PhysicalNetworkConverter.ToService(networks);
        }

        private static IList<PhysicalNetwork> FromService(PhysicalNetwork4Service[] networks)
        {
            return PhysicalNetworkConverter.FromService(networks);
        }

        #endregion

        #region IRealTimeManager (values)

        public Collection<VirtualResource> GetRealTimeValues()
        {
            return To<Collection<VirtualResource>>(Call<IWCFRenvoraServicePlantValues, Collection<VirtualResource4Service>>(c => c.GetRealTimeValues4Service()));
        }

        public Queue GetLastNResValues()
        {
            // The queue is returned as received, with no conversion of its items.
            return Call<IWCFRenvoraServicePlantValues, Queue>(c => c.GetLastNResValues());
        }

        public Collection<VirtualResource> GetRealTimeValuesTimeFiltered(int alarmTimeFilter)
        {
            return To<Collection<VirtualResource>>(Call<IWCFRenvoraServicePlantValues, Collection<VirtualResource4Service>>(
                c => c.GetRealTimeValuesTimeFiltered4Service(alarmTimeFilter)));
        }

        public AlarmStatusDTO ServiceAlarmStatus(AlarmStatusFilterDTO ASFilterDTO)
        {
            return To<AlarmStatusDTO>(Call<IWCFRenvoraServicePlantValues, AlarmStatusDTO4Service>(
                c => c.ServiceAlarmStatus4Service(To<AlarmStatusFilterDTO4Service>(ASFilterDTO))));
        }

        #endregion

        #region IRoutingManager

        /// <summary>
        /// These one-line members forward straight to the routing contract; they convert nothing,
        /// and each one opens and closes its own channel.
        /// </summary>
        public void StartQuaroroServices() { Call<IWCFRenvoraServicePlantRouting>(c => c.StartQuaroroServices()); }
        public void StopQuaroroServices() { Call<IWCFRenvoraServicePlantRouting>(c => c.StopQuaroroServices()); }
        public void AutodetectCfgQuaroro() { Call<IWCFRenvoraServicePlantRouting>(c => c.AutodetectCfgQuaroro()); }

        public Collection<ModemInfo> GetModemDevicesList()
        {
            return To<Collection<ModemInfo>>(Call<IWCFRenvoraServicePlantRouting, Collection<ModemInfo4Service>>(c => c.GetModemDevicesList4Service()));
        }

        public Collection<FAXModemInfo> GetFaxDevicesList()
        {
            return To<Collection<FAXModemInfo>>(Call<IWCFRenvoraServicePlantRouting, Collection<FAXModemInfo4Service>>(c => c.GetFaxDevicesList4Service()));
        }

        public Collection<SMSModemInfo> GetSMSDevicesList()
        {
            return To<Collection<SMSModemInfo>>(Call<IWCFRenvoraServicePlantRouting, Collection<SMSModemInfo4Service>>(c => c.GetSMSDevicesList4Service()));
        }

        public bool IsFaxServiceStopped() { return Call<IWCFRenvoraServicePlantRouting, bool>(c => c.IsFaxServiceStopped()); }
        public bool IsEmailServiceStopped() { return Call<IWCFRenvoraServicePlantRouting, bool>(c => c.IsEmailServiceStopped()); }
        public bool IsSMSServiceStopped() { return Call<IWCFRenvoraServicePlantRouting, bool>(c => c.IsSMSServiceStopped()); }
        public void StartFaxService() { Call<IWCFRenvoraServicePlantRouting>(c => c.StartFaxService()); }
        public void StopFaxService() { Call<IWCFRenvoraServicePlantRouting>(c => c.StopFaxService()); }
        public void StartEmailService() { Call<IWCFRenvoraServicePlantRouting>(c => c.StartEmailService()); }
        public void StopEmailService() { Call<IWCFRenvoraServicePlantRouting>(c => c.StopEmailService()); }
        public void StartSMSService() { Call<IWCFRenvoraServicePlantRouting>(c => c.StartSMSService()); }
        public void StopSMSService() { Call<IWCFRenvoraServicePlantRouting>(c => c.StopSMSService()); }
        public void SendFax(string address, string message, string notifyID) { Call<IWCFRenvoraServicePlantRouting>(c => c.SendFax(address, message, notifyID)); }
        public void SendEmail(string address, string message, string notifyID) { Call<IWCFRenvoraServicePlantRouting>(c => c.SendEmail(address, message, notifyID)); }
        public void SendSMS(string address, string message, string notifyID) { Call<IWCFRenvoraServicePlantRouting>(c => c.SendSMS(address, message, notifyID)); }
        public void SaveFaxSettings(int modemDeviceID, string banner) { Call<IWCFRenvoraServicePlantRouting>(c => c.SaveFaxSettings(modemDeviceID, banner)); }

        public void SaveSmsSettings(int modemDeviceID, string serviceCenter, string identifier, int alphabet)
        {
            Call<IWCFRenvoraServicePlantRouting>(c => c.SaveSmsSettings(modemDeviceID, serviceCenter, identifier, alphabet));
        }

        public void SaveEmailSettings(string globalSubject, string notificationPattern, string RASConnectionName, string RASUsername, string RASPassword,
            string SMTPFromAddress, string SMTPFromUser, string SMTPServerName, bool SMTPUseServerAuthentication, string SMTPServerUser, string SMTPServerUserPwd)
        {
            Call<IWCFRenvoraServicePlantRouting>(c => c.SaveEmailSettings(globalSubject, notificationPattern, RASConnectionName, RASUsername, RASPassword,
                SMTPFromAddress, SMTPFromUser, SMTPServerName, SMTPUseServerAuthentication, SMTPServerUser, SMTPServerUserPwd));
        }

        public void SetQuaroroConfig() { Call<IWCFRenvoraServicePlantRouting>(c => c.SetQuaroroConfig()); }

        #endregion

        #region ILicenceManager

        public int GetLicensedControllers()
        {
            return Call<IWCFRenvoraServicePlantLicence, int>(c => c.GetLicensedControllers());
        }

        public LicencePermissions GetLicensePermissions()
        {
            return To<LicencePermissions>(Call<IWCFRenvoraServicePlantLicence, LicencePermissions4Service>(c => c.GetLicensePermissions4Service()));
        }

        #endregion

        #region ISchedulerManager4Service

        /// <summary>
        /// Each maps onto the bare-named scheduler operation: StartScheduler calls Start,
        /// IsSchedulerEnabled calls IsEnabled, and so on.
        /// </summary>
        public bool StartScheduler() { return Call<IWCFRenvoraServicePlantScheduler, bool>(c => c.Start()); }
        public bool StopScheduler() { return Call<IWCFRenvoraServicePlantScheduler, bool>(c => c.Stop()); }
        public void EnableScheduler() { Call<IWCFRenvoraServicePlantScheduler>(c => c.Enable()); }
        public void DisableScheduler() { Call<IWCFRenvoraServicePlantScheduler>(c => c.Disable()); }
        public bool IsSchedulerEnabled() { return Call<IWCFRenvoraServicePlantScheduler, bool>(c => c.IsEnabled()); }
        public bool IsSchedulerRunning() { return Call<IWCFRenvoraServicePlantScheduler, bool>(c => c.IsRunning()); }
        public SchedulerStatus GetSchedulerStatus() { return Call<IWCFRenvoraServicePlantScheduler, SchedulerStatus>(c => c.GetSchedulerStatus()); }

        #endregion

        #region IRVDManager

        public void StartRVDMode(int networkHandle, int address, string maskFolder, string fileName)
        {
            Call<IWCFRenvoraServicePlantRVD>(c => c.StartRVDMode(networkHandle, address, maskFolder, fileName));
        }

        public void StopRVDMode(int networkHandle, int address)
        {
            Call<IWCFRenvoraServicePlantRVD>(c => c.StopRVDMode(networkHandle, address));
        }

        public DisplayRVD GetDisplayRVD(int networkHandle, int address)
        {
            return To<DisplayRVD>(Call<IWCFRenvoraServicePlantRVD, DisplayRVD4Service>(c => c.GetDisplayRVD4Service(networkHandle, address)));
        }

        /// <summary>
        /// The state of the elements travels as the display of the mask status.
        /// </summary>
        public MaskStatusRVD GetMaskStatusRVD(int networkHandle, int address, string factoryCode)
        {
            MaskStatusRVD4Service status = Call<IWCFRenvoraServicePlantRVD, MaskStatusRVD4Service>(c => c.GetMaskStatusRVD4Service(networkHandle, address, factoryCode));
            // A null reply yields null, not an empty MaskStatusRVD.
            if (status == null)
            {
                return null;
            }
            MaskStatusRVD result = new MaskStatusRVD();
            // Only display is filled in; every other member of MaskStatusRVD keeps the value its
            // constructor gives it.
            result.display = To<DisplayRVD>(status);
            return result;
        }

        public void ExecuteMouseDownRVD(int networkHandle, int address, string functionCode, string timestamp)
        {
            Call<IWCFRenvoraServicePlantRVD>(c => c.ExecuteMouseDownRVD(networkHandle, address, functionCode, timestamp));
        }

        public void ExecuteMouseClickRVD(int networkHandle, int address, string functionCode, string timestamp)
        {
            Call<IWCFRenvoraServicePlantRVD>(c => c.ExecuteMouseClickRVD(networkHandle, address, functionCode, timestamp));
        }

        #endregion

        #region ILayoutPageManager

        public List<LayoutPageHeader> LoadLayouts()
        {
            return To<List<LayoutPageHeader>>(Call<IWCFRenvoraServicePlantLayout, LayoutPageHeader4Service[]>(c => c.LoadLayouts4Service()));
        }

        public void LayoutPersister(LayoutPageHeader item, int action)
        {
            Call<IWCFRenvoraServicePlantLayout>(c => c.LayoutPersister4Service(To<LayoutPageHeader4Service>(item), action));
        }

        public List<Layout> LoadFullLayouts()
        {
            // Each element goes through LayoutConverter.FromService after Call has returned. A
            // null array from the service makes Array.ConvertAll throw ArgumentNullException,
            // which is not wrapped.
            return new List<Layout>(Array.ConvertAll(Call<IWCFRenvoraServicePlantLayout, Layout4Service[]>(c => c.LoadFullLayouts4Service()), LayoutConverter.FromService));
        }

        public IList<PollDTO> ReadValues(int layoutId)
        {
            // The array is converted into a List<PollDTO> and returned through IList.
            return To<List<PollDTO>>(Call<IWCFRenvoraServicePlantLayout, Poll4Service[]>(c => c.ReadValues4Service(layoutId)));
        }

        public void SaveLayout(Layout layout)
        {
            // LayoutConverter runs inside the lambda, so an error in it counts as a failed call,
            // with the channel aborted and the factory evicted.
            Call<IWCFRenvoraServicePlantLayout>(c => c.SaveLayout4Service(LayoutConverter.ToService(layout)));
        }

        public void Execute(int idLayout, int idObject)
        {
            Call<IWCFRenvoraServicePlantLayout>(c => c.Execute(idLayout, idObject));
        }

        public IList<LayoutImage> LoadLayoutImages()
        {
            return To<List<LayoutImage>>(Call<IWCFRenvoraServicePlantLayout, LayoutImage4Service[]>(c => c.LoadLayoutImages4Service()));
        }

        public void SaveLayoutImage(LayoutImage image)
        {
            Call<IWCFRenvoraServicePlantLayout>(c => c.SaveLayoutImage4Service(To<LayoutImage4Service>(image)));
        }

        #endregion
    }
}
