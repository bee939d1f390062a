/*
 * Runs device detection at one network address by trying a set of candidate drivers. On start,
 * each driver that passes the interface filter and the address check gets a rule-group result,
 * which adds its detection accesses to a shared collection. Every access marked for execution is
 * then queued at low priority and counted in the interface's scan progress. When all replies have
 * arrived, the rule groups are evaluated: groups that are not yet decided add their next rule and
 * a progress reply is sent, otherwise the first driver whose identity codes match a record creates
 * a Device. Subclasses decide what reply that device, or null, turns into; the verification
 * subclass compares it with a known device.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixvoto.BusinessObjects;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.FieldBusManagement;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
    public abstract class DeviceDetectionRequest : DamRequest
    {
        /// <summary>
        /// Candidate drivers, tried in list order; that order decides which driver wins when
        /// several match.
        /// </summary>
        List<Drivers.Driver> m_plannedDriverToUse;
        NetworkCoordinates m_networkCoordinates;
        /// <summary>
        /// Shared by all rule groups: each one builds its accesses into it, and it is evaluated
        /// once per finalization before the groups are.
        /// </summary>
        DetectionAccessCollection m_detectionAccessToDo;
        protected List<DetectionRuleGroupsResult> _listOfDetectionRuleGroupsResult;
        // Global timeout setting for packet to send.
        uint? m_myTimeOut; 


        protected abstract DamReply SpecializedFinalize(Device newDetectedDevice);

        /// <summary>
        /// A null timeout is passed unchanged to every field bus access this request creates.
        /// </summary>
        public DeviceDetectionRequest(NetworkInterface parentNetworkInterface, List<Drivers.Driver> driversList, NetworkCoordinates networkCoordinates, uint? overruledTimeout) :
            base(parentNetworkInterface)
        {
            m_plannedDriverToUse = driversList;
            m_networkCoordinates = networkCoordinates;
            m_myTimeOut = overruledTimeout;
            m_detectionAccessToDo = new DetectionAccessCollection();
            _listOfDetectionRuleGroupsResult = new List<DetectionRuleGroupsResult>();
        }

        /// <summary>
        /// The access is queued on the parent interface at low priority and also kept in the
        /// request's own access list.
        /// </summary>
        internal void RegisterFieldBusAccess(FieldBusAccess fieldBusToRegister)
        {
            FieldBusAccess fieldBusAccess = ParentNetworkInterface.
                RegisterFieldBusAccess(fieldBusToRegister,
                PriorityQueueLevel.Low);
            _listOfFieldBusAccesses.Add(fieldBusToRegister);
        }

        internal FieldBusAccess CreateFieldBusAccess(CommandCodec command, Driver driver, string aDriverFilename)
        {
            return ParentNetworkInterface.CreateFieldBusAccess(command, null, m_myTimeOut, driver,
                null, aDriverFilename);
        }

        /// <summary>
        /// All planning happens at start: rule groups are built and their first accesses are
        /// queued.
        /// </summary>
        protected override void CustomizedStartProcessing()
        {
            PlanningDetectionRuleGroups();
        }

        protected override DamReply FinalizeAndGetReply()
        {
            if (GetRequestStatus() != DamRequestStatus.AllReplyReceived)
            {
                return null;
            }
            else
            {
                Device newDetected = null;
                Driver driverRecognized = null;
                IdentityCodeCollection foundIdentityCodes = null;

                // True means at least one rule group still needs more accesses, and in that case
                // both out values are null.
                bool isTimeOutRaised = FindGoodMatchingNetworkAccess(out driverRecognized, out foundIdentityCodes);

                if (isTimeOutRaised)
                {
                    // No decision yet: the newly added accesses are pending, so only a progress
                    // update is reported.
                    return new ScanProgressUpdateReply(ParentNetworkInterface);
                }
                else
                {
                    // With no recognized driver, the subclass receives null.
                    if (driverRecognized != null)
                    {
                        newDetected = new Device(ParentNetworkInterface);

                        newDetected.ConfigureFromDriver(NetworkCoordinates,
                            driverRecognized, foundIdentityCodes);
                    }

                    return SpecializedFinalize(newDetected);
                }
            }
        }

        // Virtual internal method called when the iRequest is aborted.
        protected override void CustomizedKill()
        {
        }

        /// <summary>
        /// Return the networkcoordinates attached to the search
        /// </summary>
        protected NetworkCoordinates NetworkCoordinates
        {
            get { return m_networkCoordinates; }
        }

        /// <summary>
        /// Only drivers that pass both filters and the address-compatibility check get a rule-group
        /// result. Accesses are registered after every driver has built its rules.
        /// </summary>
        private void PlanningDetectionRuleGroups()
        {
            foreach (Driver plannedDriver in m_plannedDriverToUse)
            {
                Anagraphics driverInfo = plannedDriver.Anagraphics;
                string fileNamePart;
                try
                {
                    int interfaceId = (int)ParentNetworkInterface.Id;
                     // On the algorithms interface, only drivers whose original filename contains
                     // the algorithms identifier are kept; a missing filename skips the driver.
                     if (interfaceId == GenericSettings.AlgorithmsInterfaceIdentifier &&
                        (string.IsNullOrEmpty(driverInfo.OriginalFilename ) ||
                        !driverInfo.OriginalFilename.Contains (GenericSettings.AlgorithmsDriversIdentifier)))
                        continue;

                     // On any other interface, drivers whose filename contains that identifier, or
                     // is empty, are skipped. If reading the id or the filename throws, neither
                     // filter applies and the driver goes on to the address check.
                     if (interfaceId != GenericSettings.AlgorithmsInterfaceIdentifier &&
                        (string.IsNullOrEmpty(driverInfo.OriginalFilename ) ||
                        driverInfo.OriginalFilename.Contains(GenericSettings.AlgorithmsDriversIdentifier)))
                        continue;
                }
                catch(Exception ex)
                {
                    fileNamePart = ex.Message;
                }

                if (!driverInfo.IsAddressCompatible(m_networkCoordinates))
                    continue;

                DetectionRuleGroupsResult detectionRuleGroupsResult =
                    new DetectionRuleGroupsResult(plannedDriver,
                    m_networkCoordinates, 
                    ParentNetworkInterface.NetworkInterfaceConfigurationArguments.ListOfPortSettings);

                _listOfDetectionRuleGroupsResult.Add(detectionRuleGroupsResult);
                // Build is given this request so the rule group can create field bus accesses for
                // its rules.
                detectionRuleGroupsResult.Build(m_detectionAccessToDo, this);
            }

            // Each access marked for execution adds one step to the expected total and is queued.
            foreach (DetectionAccess currentDetectionAccess in m_detectionAccessToDo)
            {
                if (currentDetectionAccess.IsExecutionRequested)
                {
                    ScanProgress currentScanProgress = ParentNetworkInterface._scanProgress;
                    currentScanProgress.TotalSteps += 1;

                    FieldBusAccess fieldBusAccess = (FieldBusAccess)currentDetectionAccess.FieldBusAccess;
                    RegisterFieldBusAccess(fieldBusAccess);
                }
            }
        }

        /// <summary>
        /// Returns true when any rule group was still undecided and has queued its next rule.
        /// Otherwise it returns false and outputs the first driver, in list order, whose identity
        /// codes match an anagraphic record, or null if none does.
        /// </summary>
        private bool FindGoodMatchingNetworkAccess(out Driver driverRecognized,
            out IdentityCodeCollection foundIdentityCodes)
        {
            bool addedAccess = false;

            driverRecognized = null;
            foundIdentityCodes = null;

            // The counters are read before evaluation so that only the change is added to scan
            // progress.
            int oldById = m_detectionAccessToDo.TotalNumberOfIdentificationByteFound;
            int oldBiFi = m_detectionAccessToDo.TotalNumberOfIdentificationByteTested;

            m_detectionAccessToDo.Evaluate();

            foreach (DetectionRuleGroupsResult currentResult in _listOfDetectionRuleGroupsResult)
            {
                DetectionRuleResultStatus result = currentResult.Evaluate();
                if (result == DetectionRuleResultStatus.NotSatisfied ||
                    result == DetectionRuleResultStatus.NoLink)
                    continue;

                // Groups that are not satisfied or have no link were already skipped, so the
                // default case covers every status that counts as a possible match.
                switch (result)
                {
                    case DetectionRuleResultStatus.NotEvaluated:
                        currentResult.AddNextRule(m_detectionAccessToDo, this);
                        addedAccess = true;
                        break;
                    default:
                        if (driverRecognized == null)
                        {
                            Driver driver = null;
                            IdentityCodeCollection idCodes = null;
                            driver = currentResult.Driver;
                            idCodes = currentResult.FoundIdentityCodes();
                            // A satisfied rule group is not enough: the codes it found must also
                            // map to an anagraphic record of that driver.
                            if (driver.GetAnagraphicRecord(idCodes) != null)
                            {
                                driverRecognized = driver;
                                foundIdentityCodes = idCodes;
                            }
                        }
                        break;
                }
            }

            // Example: if the found count goes from 4 to 6 and the tested count from 10 to 16,
            // Steps grows by 2 and TotalSteps by 6.
            ParentNetworkInterface._scanProgress.Steps +=
                m_detectionAccessToDo.TotalNumberOfIdentificationByteFound - oldById;
            ParentNetworkInterface._scanProgress.TotalSteps +=
                m_detectionAccessToDo.TotalNumberOfIdentificationByteTested - oldBiFi;

            // A match that appears in the same pass as an undecided group is discarded, so no
            // device is reported until every group has been decided.
            if (addedAccess)
            {
                driverRecognized = null;
                foundIdentityCodes = null;
            }

            return addedAccess;
        }
    }


    /// <summary>
    /// Request for verify if the device still live at the expected address.
    /// </summary>
    public class DeviceVerificationRequest : DeviceDetectionRequest
    {
        /// <summary>
        /// Receives the verification outcome; it is written in SpecializedFinalize.
        /// </summary>
        VerifyIntegrityRequest m_ownerVerifyIntegrityRequest;
        Device m_currentDevice;

        public DeviceVerificationRequest(NetworkInterface parentNetworkInterface, List<Drivers.Driver> driversList,
            Device device, VerifyIntegrityRequest ownerRequest, uint? overruledTimeout = null) :
            base(parentNetworkInterface, driversList, device.NetworkCoordinates, overruledTimeout)
        {
            m_ownerVerifyIntegrityRequest = ownerRequest;
            m_currentDevice = device;
        }

        /// <summary>
        /// The outcome starts as Failed. It becomes NoLink only when there is exactly one rule
        /// group and that group reports no link. It becomes Successful when the detected and
        /// current devices have equal, non-null model codes, and this overrides NoLink.
        /// </summary>
        protected override DamReply SpecializedFinalize(Device newDetectedDevice)
        {
            InstrumentMismatchResult verificationResult = InstrumentMismatchResult.Failed;

            if (_listOfDetectionRuleGroupsResult != null &&
                _listOfDetectionRuleGroupsResult.Count == 1)
            {
                DetectionRuleGroupsResult ruleResult = _listOfDetectionRuleGroupsResult[0];
                if (ruleResult.Evaluate() == DetectionRuleResultStatus.NoLink)
                {
                    verificationResult = InstrumentMismatchResult.NoLink;
                }
            }

            if (newDetectedDevice != null &&
                m_currentDevice.ModelCode != null && newDetectedDevice.ModelCode != null)
            {
                if (m_currentDevice.ModelCode.Equals(newDetectedDevice.ModelCode))
                {
                    verificationResult = InstrumentMismatchResult.Successful;
                }
            }

            // The outcome is handed back through the owner request, and the reply returned here
            // carries no result.
            m_ownerVerifyIntegrityRequest.ScanVerificationFailed = verificationResult;
            return new EmptyDamReply(ParentNetworkInterface);
        }
    }
}
