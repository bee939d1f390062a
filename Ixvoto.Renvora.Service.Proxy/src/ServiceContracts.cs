/*
 * Each interface is a WCF contract named after the interface in the default namespace, since the
 * attributes set no Name or Namespace. Operation actions come from the method names and message
 * elements from the parameter names, so a rename on either side breaks matching with the service.
 * RenvoraPlantProxy builds one channel factory per interface and finds its endpoint by the
 * interface's full or simple name. Renaming an interface therefore also means renaming its
 * contract entry in the config file. No operation is marked one-way, so even void calls wait for
 * the service's reply or fault.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ServiceModel;
using Ixvoto.Enums;
using Ixvoto.Renvora.Service.Common;
using Ixvoto.Renvora.Service.Common.BusinessObjects;
using Ixvoto.Renvora.Service.Common.Layout.DTOs.ForService;

namespace Ixvoto.Renvora.Service.Proxy
{
    // Client side of the nine service contracts of the Renvora Application Service (039): same
    // contract names, operations and data types, as a service reference declares them.

    [ServiceContract]
    public interface IWCFRenvoraServicePlantMonitor
    {
        [OperationContract] void StartAcquisitions();
        [OperationContract] void StopAcquisitions();
        [OperationContract] void StartStopTimerChartCachedValues(bool start);
        [OperationContract] void SetClientInformations(ClientInfoDTO4Service clientInfoDTO);
        [OperationContract] void RemoveClientInformations(string sessionId);
        [OperationContract] NetworkStructureDTO4Service GetNetworkStructure4Service();
        [OperationContract] string GetComputerName();
        [OperationContract] void AcknowledgeAlarm(int alarmID, int userID, String notes);
        [OperationContract] void KeepAlive();
    }

    [ServiceContract]
    public interface IWCFRenvoraServicePlantCommands
    {
        /// <summary>
        /// The same five leading ints, in the same order, open every read and write of this
        /// contract; the proxy passes them through unchanged.
        /// </summary>
        [OperationContract] Collection<Parameters4Service> ReadParameters4Service(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, string key);
        /// <summary>
        /// Declared as object, the value is serialized with its runtime type. Only types the
        /// serializer knows on both ends come through, and the proxy returns the result without
        /// conversion.
        /// </summary>
        [OperationContract] object ReadParameterValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, Parameters4Service param);
        [OperationContract] DamResourceValue4Service[] ReadResourceValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int resId);
        [OperationContract] string ReadParameterValueFormatted(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, Parameters4Service param);
        /// <summary>
        /// paramValue is also typed object, so the same rule holds for what the caller may pass.
        /// </summary>
        [OperationContract] void WriteParameterValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int paramID, object paramValue, string paramType);
        [OperationContract] bool WriteParameterValueFormatted(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int paramID, String paramValue, String paramType, int paramDecPos, int langId, string key);
        /// <summary>
        /// With ref, the network goes out in the request and the service's version comes back in
        /// the reply. The proxy copies that reply into the caller's NetworkDTO.
        /// </summary>
        [OperationContract] void ExecuteNetworkCommand(ref NetworkDTO4Service networkDTOSelected, Collection<InstrumentDTO4Service> instrumentsDTOselected, string[] cmd);
        [OperationContract] void ExecuteNetworkExtendedCommand(ref NetworkDTO4Service networkDTOSelected, Collection<InstrumentDTO4Service> instrumentsDTOselected, string[] cmd);
        [OperationContract] Collection<int> GetNetworkExtendedCommands(NetworkDTO4Service network, Collection<InstrumentDTO4Service> instruments);
        /// <summary>
        /// Network lists travel as arrays of PhysicalNetwork4Service. The proxy converts them to
        /// and from IList&lt;PhysicalNetwork&gt; with PhysicalNetworkConverter.
        /// </summary>
        [OperationContract] PhysicalNetwork4Service[] DiscoverNetworks4Service(PhysicalNetwork4Service[] networks);
        [OperationContract] void SaveVirtualPhysNetworks4Service(PhysicalNetwork4Service[] net);
        [OperationContract] PhysicalNetwork4Service[] GetCurrentNetworksArray();
        /// <summary>
        /// LogicalDataChange is sent as it is, with no 4Service counterpart.
        /// </summary>
        [OperationContract] void SaveLogicalNetworks4Service(PhysicalNetwork4Service[] net, LogicalDataChange logicalDataChange);
        [OperationContract] void KeepAlive();
    }

    [ServiceContract]
    public interface IWCFRenvoraServicePlantLicence
    {
        [OperationContract] int GetLicensedControllers();
        [OperationContract] LicencePermissions4Service GetLicensePermissions4Service();
        [OperationContract] void KeepAlive();
    }

    /// <summary>
    /// The ServiceKnownType on GetLastNResValues declares Dictionary&lt;int, CdmValue&gt; for that
    /// operation. This lets the untyped Queue's items deserialize as dictionaries; an item of any
    /// other type would not.
    /// </summary>
    [ServiceContract]
    public interface IWCFRenvoraServicePlantValues
    {
        [OperationContract] Collection<VirtualResource4Service> GetRealTimeValues4Service();
        // The queue holds one Dictionary<int, CdmValue> per sample.
        [OperationContract] [ServiceKnownType(typeof(System.Collections.Generic.Dictionary<int, Ixvoto.BusinessObjects.CdmValue>))] Queue GetLastNResValues();
        [OperationContract] Object[] GetLastNResValuesArray();
        [OperationContract] Collection<VirtualResource4Service> GetRealTimeValuesTimeFiltered4Service(int alarmTimeFilter);
        [OperationContract] AlarmStatusDTO4Service ServiceAlarmStatus4Service(AlarmStatusFilterDTO4Service ASFilterDTO);
        [OperationContract] void KeepAlive();
    }

    /// <summary>
    /// These return types reach the proxy's callers without conversion.
    /// </summary>
    [ServiceContract]
    public interface IWCFRenvoraServicePlantStatus
    {
        [OperationContract] DataAcquisitionStatus GetDataAcquisitionStatus();
        [OperationContract] ServiceStatus GetServiceStatus();
        [OperationContract] string GetSiteName();
        [OperationContract] AlarmsStatus GetAlarmsStatus();
        [OperationContract] void KeepAlive();
    }

    /// <summary>
    /// SaveEmailSettings sends its eleven values as separate parameters of one message; their order
    /// and names must match the service's operation.
    /// </summary>
    [ServiceContract]
    public interface IWCFRenvoraServicePlantRouting
    {
        [OperationContract] void StartQuaroroServices();
        [OperationContract] void StopQuaroroServices();
        [OperationContract] void AutodetectCfgQuaroro();
        [OperationContract] Collection<ModemInfo4Service> GetModemDevicesList4Service();
        [OperationContract] Collection<FAXModemInfo4Service> GetFaxDevicesList4Service();
        [OperationContract] Collection<SMSModemInfo4Service> GetSMSDevicesList4Service();
        [OperationContract] bool IsFaxServiceStopped();
        [OperationContract] bool IsEmailServiceStopped();
        [OperationContract] bool IsSMSServiceStopped();
        [OperationContract] void StartFaxService();
        [OperationContract] void StopFaxService();
        [OperationContract] void StartEmailService();
        [OperationContract] void StopEmailService();
        [OperationContract] void StartSMSService();
        [OperationContract] void StopSMSService();
        [OperationContract] void SendFax(String address, String message, String notifyID);
        [OperationContract] void SendEmail(String address, String message, String notifyID);
        [OperationContract] void SendSMS(String address, String message, String notifyID);
        [OperationContract] void SaveFaxSettings(int modemDeviceID, String banner);
        [OperationContract] void SaveSmsSettings(int modemDeviceID, String serviceCenter, String identifier, int alphabet);
        [OperationContract] void SaveEmailSettings(String globalSubject, String notificationPattern, String RASConnectionName, String RASUsername, String RASPassword,
            String SMTPFromAddress, String SMTPFromUser, String SMTPServerName, bool SMTPUseServerAuthentication, String SMTPServerUser, String SMTPServerUserPwd);
        [OperationContract] void SetQuaroroConfig();
        [OperationContract] void KeepAlive();
    }

    /// <summary>
    /// The operations carry bare names here. RenvoraPlantProxy maps its Scheduler-suffixed methods
    /// onto them, and Start and Stop report their outcome as bool.
    /// </summary>
    [ServiceContract]
    public interface IWCFRenvoraServicePlantScheduler
    {
        [OperationContract] bool Start();
        [OperationContract] bool Stop();
        [OperationContract] bool IsEnabled();
        [OperationContract] bool IsRunning();
        [OperationContract] void Enable();
        [OperationContract] void Disable();
        [OperationContract] SchedulerStatus GetSchedulerStatus();
        [OperationContract] void KeepAlive();
    }

    [ServiceContract]
    public interface IWCFRenvoraServicePlantRVD
    {
        [OperationContract] void StartRVDMode(int networkHandle, int address, string maskFolder, string fileName);
        [OperationContract] void StopRVDMode(int networkHandle, int address);
        [OperationContract] DisplayRVD4Service GetDisplayRVD4Service(int networkHandle, int address);
        /// <summary>
        /// The proxy turns this reply into the display of a new MaskStatusRVD; a null reply stays
        /// null.
        /// </summary>
        [OperationContract] MaskStatusRVD4Service GetMaskStatusRVD4Service(int networkHandle, int address, string factoryCode);
        [OperationContract] void ExecuteMouseDownRVD(int networkHandle, int address, string functionCode, string timestamp);
        [OperationContract] void ExecuteMouseClickRVD(int networkHandle, int address, string functionCode, string timestamp);
        [OperationContract] void KeepAlive();
    }

    [ServiceContract]
    public interface IWCFRenvoraServicePlantLayout
    {
        /// <summary>
        /// Headers come from this operation and whole layouts from LoadFullLayouts4Service. The
        /// proxy converts the headers with DTOConverter and each full layout with LayoutConverter.
        /// </summary>
        [OperationContract] LayoutPageHeader4Service[] LoadLayouts4Service();
        [OperationContract] void LayoutPersister4Service(LayoutPageHeader4Service item, int action);
        [OperationContract] Layout4Service[] LoadFullLayouts4Service();
        /// <summary>
        /// LayoutId, with a capital L, becomes the element name in the message; the proxy passes
        /// its layoutId by position.
        /// </summary>
        [OperationContract] Poll4Service[] ReadValues4Service(int LayoutId);
        [OperationContract] void SaveLayout4Service(Layout4Service layout);
        [OperationContract] void Execute(int idLayout, int idObject);
        [OperationContract] void SaveLayoutImage4Service(LayoutImage4Service image);
        [OperationContract] LayoutImage4Service[] LoadLayoutImages4Service();
        [OperationContract] void KeepAlive();
    }
}
