/*
 * Carries the interface id, protocol, serial settings and bytes of a bus access to the remote
 * engine and runs the access there. StartExecute rebuilds a FieldBusAccess, lets the interface
 * prepare it and apply its modifiers, and enqueues it. WaitCondition then stays true until the
 * reply process of that access ends, and EndExecute hands back the received bytes or null. The
 * enqueued access is the only state the three calls share.
 */
using System;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.FieldBusManagement;
using Ixvoto.DataAcquisition.Engine.Proxies;

namespace Ixvoto.DataAcquisition.Engine.Remotization
{
    /// <summary>
    /// Sends bytes on a network interface of the remote engine and brings back the reply: the
    /// remote engine queues the access on the interface and answers with the received bytes,
    /// or with null when the device didn't answer.
    /// </summary>
    [Serializable]
    [ArchiveType(50003)]
    public class RCInjectFieldBusAccess : DamRemoteCommand
    {
        private const uint INTERFACE_ID_PID = 100;
        private const uint PROTOCOL_PID = 101;
        private const uint SETTINGS_PID = 102;
        private const uint SENT_BYTES_PID = 103;

        private FieldBusAccess _injected;

        public RCInjectFieldBusAccess()
            : base()
        {
        }

        public RCInjectFieldBusAccess(uint interfaceId, FieldBusAccess access)
            : base()
        {
            InterfaceID = interfaceId;
            // Routing protocols other than Modbus travel as Micronet, so after the round trip
            // through ToRoutingProtocol they come back as MicronetNative.
            Protocol = ToNetworkProtocol(access.RoutingProtocol);
            Settings = SerialPortSettingsProxy.GetProxy(access.SerialSettings);
            SentBytes = access.SentBytes;
        }

        #region Archived properties
        [ArchiveProperty(INTERFACE_ID_PID)]
        public uint InterfaceID { get; set; }

        [ArchiveProperty(PROTOCOL_PID)]
        public NetworkProtocol Protocol { get; set; }

        [ArchiveProperty(SETTINGS_PID)]
        public SerialPortSettingsProxy Settings { get; set; }

        [ArchiveProperty(SENT_BYTES_PID)]
        public byte[] SentBytes { get; set; }
        #endregion

        #region DamRemoteCommand
        public override void StartExecute()
        {
            NetworkInterface networkInterface;
            // An id missing from the registry fails the command with an exception, and nothing is
            // queued.
            if (!Dam.InterfaceRegistry.TryGetValue(InterfaceID, out networkInterface))
            {
                throw new Exception("Unknown network interface " + InterfaceID);
            }
            FieldBusAccess access = new FieldBusAccess();
            access.SentBytes = SentBytes;
            access.SerialSettings = Settings == null ? null : Settings.SerialPortSettings;
            // The access returned here, not the one built above, is the one that gets modifiers
            // and is queued.
            access = networkInterface.PrepareFieldBusAccess(null, access);
            networkInterface.ApplyModifiers(access, ToRoutingProtocol(Protocol));
            // Queued at InstantAction priority. The returned access is kept because WaitCondition
            // and EndExecute read its status and bytes.
            _injected = networkInterface.EnqueueFieldBusAccess(access, PriorityQueueLevel.InstantAction);
        }

        /// <summary>
        /// True while the access still waits for its reply.
        /// </summary>
        public override bool WaitCondition()
        {
            return _injected != null && !_injected.Status.IsReceivingProcessEnded();
        }

        public override Object EndExecute()
        {
            // Called before StartExecute, or when nothing was received, this gives null.
            if (_injected == null || !_injected.Status.DidReceiveSomething())
            {
                return null;
            }
            return _injected.ReceivedBytes;
        }
        #endregion

        private static NetworkProtocol ToNetworkProtocol(RoutingProtocol routingProtocol)
        {
            return routingProtocol == RoutingProtocol.Modbus ? NetworkProtocol.Modbus : NetworkProtocol.Micronet;
        }

        private static RoutingProtocol ToRoutingProtocol(NetworkProtocol protocol)
        {
            // A flag test: any value with the Modbus bit set, such as the NetworkProtocol.Modbus
            // made by ToNetworkProtocol, maps to Modbus. Every other value maps to MicronetNative.
            return (protocol & NetworkProtocol.Modbus) == NetworkProtocol.Modbus ? RoutingProtocol.Modbus : RoutingProtocol.MicronetNative;
        }
    }
}
