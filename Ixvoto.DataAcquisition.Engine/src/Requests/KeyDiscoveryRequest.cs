/*
 * Queries a Micronet interface for its firmware identity and, on direct Micronet links, its
 * licence number, then marks the interface as queryable or not. The constructor picks the routing
 * protocol and interface address from the hardware type. CustomizedStartProcessing queues one
 * field bus access per command, and FinalizeAndGetReply validates the replies once all have
 * arrived. Codecs, validation rules and queued accesses are kept in step by index. Each rule
 * writes what it decodes onto the DAM interface, and DiscoveryComplete fires after validation
 * whatever the outcome.
 */
using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.FieldBusManagement;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.BusinessObjects;
using Ixvoto.Constants;
using BinaryConversion;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
    public class KeyDiscoveryRequest : DamRequest
    {
        /// <summary>
        /// Raised from FinalizeAndGetReply once all replies are in, whether or not they validated.
        /// </summary>
        public event EventHandler<EventArgs> DiscoveryComplete;

        #region Private Constants

        /// <summary>
        /// Highest reply index read by ReadLicenceNumber.
        /// </summary>
        private const int kCommandKeyVerReplyLength = 3 + 8;
        private const int kCommandKeyLicenceReplyTargetLength = 7;

        #endregion

        #region Private Fields

        /// <summary>
        /// Entry i here matches entry i in _rulesList and in _listOfFieldBusAccesses;
        /// ValidateReplies relies on that pairing.
        /// </summary>
        private List<CommandCodec> _listOfCodecs;
        private List<IncomingDataValidator> _rulesList;
        private NetworkInterfaceHardwareType _hardwareType;
        private RoutingProtocol _routingProcess;
        private byte _micronetInterfaceAddress;

        #endregion

        #region Public Constructors

        public KeyDiscoveryRequest(NetworkInterface parentInterface) : base(parentInterface)
        {
            _listOfCodecs =
                new List<CommandCodec>();
            _rulesList =
                new List<IncomingDataValidator>();

            _hardwareType = parentInterface.NetworkInterfaceConfigurationArguments.InterfaceType.HardwareType;

            // Other hardware types set neither field, so both keep their default values.
            if (_hardwareType == NetworkInterfaceHardwareType.Lon10 ||
                _hardwareType == NetworkInterfaceHardwareType.RS232IFS)
            {
                _routingProcess = RoutingProtocol.Micronet;

                _micronetInterfaceAddress = 16;
            }
            else if (_hardwareType == NetworkInterfaceHardwareType.ServerMicronetInterface)
            {
                _routingProcess = RoutingProtocol.MicronetVirtualInterface;

                // The cast throws InvalidCastException if the configured interface type is not an
                // SMInterface.
                _micronetInterfaceAddress =
                    ((SMInterface)parentInterface.NetworkInterfaceConfigurationArguments.InterfaceType).InterfaceAddress;
            }
        }

        #endregion

        #region Public Methods

        #endregion

        #region Private Methods

        protected override void CustomizedStartProcessing()
        {
            MicronetNetworkCoordinates requestWrapperCoordinates =
                new MicronetNetworkCoordinates(238, _micronetInterfaceAddress);

            if (_routingProcess == RoutingProtocol.Micronet)
            {
                _listOfCodecs.Add(new MicronetKeyVerCommand(requestWrapperCoordinates));
                _rulesList.Add(ReadFirmwareIdentity);
                _listOfCodecs.Add(new MicronetKeyLicenceReadCommand(requestWrapperCoordinates));
                _rulesList.Add(ReadLicenceNumber);
            }
            else if (_routingProcess == RoutingProtocol.MicronetVirtualInterface)
            {
                _listOfCodecs.Add(new MicronetKeyVerCommand(requestWrapperCoordinates));
                _rulesList.Add(ReadFirmwareIdentity);

                // The virtual interface sends no licence command. Its address is stored as the
                // licence number instead.
                ParentNetworkInterface.GetDAMInterfaceForRead().LicenceNumber = _micronetInterfaceAddress;
            }

            for (int codecIndex = 0; codecIndex < _listOfCodecs.Count; codecIndex++)
            {
                CommandCodec codec =_listOfCodecs[codecIndex];

                FieldBusAccess fieldBusAccess = new FieldBusAccess();

                // These requests carry no caller data, hence null.
                fieldBusAccess.SentBytes = codec.EncodeRequest(null);

                fieldBusAccess = ParentNetworkInterface.PrepareFieldBusAccess(null, fieldBusAccess);
                ParentNetworkInterface.ApplyModifiers(fieldBusAccess, _routingProcess);

                FieldBusAccess queuedAccess = ParentNetworkInterface.EnqueueFieldBusAccess(fieldBusAccess, PriorityQueueLevel.Priority0);

                // Appended in codec order, so access i pairs with codec i and rule i.
                _listOfFieldBusAccesses.Add(fieldBusAccess);
            }
        }

        protected override DamReply FinalizeAndGetReply()
        {
            // Returns null until every queued access has a reply.
            if (GetRequestStatus() != DamRequestStatus.AllReplyReceived)
                return null;

            // The queryable flag is cleared on any failed reply and set only when all replies
            // pass.
            if (!ValidateReplies())
            {
                ParentNetworkInterface.NetworkInterfaceStatus &= ~NetworkInterfaceStatus.InterfaceCanBeQueried;
            }
            else
            {
                ParentNetworkInterface.NetworkInterfaceStatus |= NetworkInterfaceStatus.InterfaceCanBeQueried;
            }

            OnDiscoveryComplete();

            return new EmptyDamReply(ParentNetworkInterface);
        }

        protected override void CustomizedKill()
        {
            //Nothing to do.
        }

        /// <summary>
        /// Runs every rule even after a failure, because each rule records data on the interface. A
        /// missing reply, a failed decode or a missing rule counts as invalid. The overall result
        /// is also stored as IsAlive.
        /// </summary>
        private bool ValidateReplies()
        {
            bool allValid = true;

            for (int replyIndex = 0; replyIndex < _listOfCodecs.Count; replyIndex++)
            {
                byte[] receivedBytes = _listOfFieldBusAccesses[replyIndex].ReceivedBytes;

                if (receivedBytes == null)
                {
                    allValid = false;
                }
                else
                {
                    IncomingDataValidator rule = _rulesList[replyIndex];

                    CommandCodec codec =
                        _listOfCodecs[replyIndex];
                    byte[] decodedReply =
                        codec.DecodeReply(receivedBytes);

                    if (decodedReply == null || rule == null)
                    {
                        allValid = false;
                    }
                    else
                    {
                        // The &= keeps an earlier failure from being undone by later successes.
                        allValid &= rule(decodedReply);
                    }
                }
            }

            ParentNetworkInterface.GetDAMInterfaceForRead().IsAlive = allValid;

            return allValid;
        }

        /// <summary>
        /// Extracts the family and revision codes from the same reply with two rules, both typed as
        /// binary identity codes. AsUInt32.Value throws InvalidOperationException when a code has
        /// no uint value; otherwise the method always reports success.
        /// </summary>
        private bool ReadFirmwareIdentity(byte[] reply)
        {
            MicronetFamilyRule familyRule =
                new MicronetFamilyRule(null);

            familyRule.IdentityCodeClass |=
                IdentityCodeClass.AsFamilyCode;

            familyRule.IdentityCodeType =
                typeof(BinaryIdentityCode);

            IdentityCode familyCode = 
                familyRule.AsIdentityCode(reply, null);

            MicronetReleaseRule releaseRule =
                new MicronetReleaseRule(null);

            releaseRule.IdentityCodeClass |=
                IdentityCodeClass.AsRevisionCode;

            releaseRule.IdentityCodeType =
                typeof(BinaryIdentityCode);
            IdentityCode releaseCode = 
                releaseRule.AsIdentityCode(reply, null);

            ParentNetworkInterface.GetDAMInterfaceForRead().FirmwareFamily = familyCode.AsUInt32.Value;
            ParentNetworkInterface.GetDAMInterfaceForRead().FirmwareRelease = releaseCode.AsUInt32.Value;

            return true;
        }

        /// <summary>
        /// Reads reply bytes 8 to 11 with byte 11 as the most significant, so bytes 01 02 03 04
        /// give 0x04030201. The reply must be at least 12 bytes long.
        /// </summary>
        private bool ReadLicenceNumber(byte[] reply)
        {
            uint licenceNumber = 0;

            for (int byteIndex = kCommandKeyVerReplyLength; byteIndex >= 8; byteIndex--)
            {
                licenceNumber <<= 8;
                licenceNumber += reply[byteIndex];
            }


            ParentNetworkInterface.GetDAMInterfaceForRead().LicenceNumber = licenceNumber;

            return true;
        }

        private void OnDiscoveryComplete()
        {
            // Nothing happens when no handler is subscribed.
            if (DiscoveryComplete != null)
            {
                DiscoveryComplete(this, new EventArgs());
            }
        }

    #endregion
    }
}
