using System;
using System.Collections.Generic;
using BinaryConversion;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.FieldBusManagement;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using Ixvoto.DataAcquisition.Engine.Requests;

namespace Ixvoto.DataAcquisition.Engine
{
    public partial class NetworkInterface
    {
        private readonly List<DamRequest> _newRequests = new List<DamRequest>();
        private readonly List<DamRequest> _activeRequests = new List<DamRequest>();

        #region Requests
        /// <summary>
        /// Hands a request to the interface; it starts on the interface's thread.
        /// </summary>
        internal void ForwardDamRequest(DamRequest request)
        {
            lock (_newRequests)
            {
                _newRequests.Add(request);
            }
        }

        /// <summary>
        /// One step of the requests thread: starts the new requests, polls the running ones and
        /// applies their replies.
        /// </summary>
        private int ProcessRequests()
        {
            List<DamRequest> started;
            lock (_newRequests)
            {
                started = new List<DamRequest>(_newRequests);
                _newRequests.Clear();
            }
            foreach (DamRequest request in started)
            {
                _activeRequests.Add(request);
                request.StartProcessing();
            }
            for (int index = 0; index < _activeRequests.Count; )
            {
                DamRequest request = _activeRequests[index];
                DamReply reply = request.TryFinalize();
                if (reply != null)
                {
                    reply.Apply();
                    request.OnReplied(reply);
                }
                if (request.IsCompleted)
                {
                    _activeRequests.RemoveAt(index);
                }
                else
                {
                    index++;
                }
            }
            return REQUESTS_STEP_MSEC;
        }

        private void KillAllRequests()
        {
            lock (_newRequests)
            {
                _newRequests.Clear();
            }
            foreach (DamRequest request in _activeRequests.ToArray())
            {
                request.Kill();
            }
        }
        #endregion

        #region Field bus accesses
        /// <summary>
        /// Builds the access of a command to a device (its timings and the modifiers of its
        /// driver) and puts it on the bus.
        /// </summary>
        internal FieldBusAccess CreateMasterRequest(CommandCodec codec, byte[] data, PriorityQueueLevel level, Device device, string operationText)
        {
            FieldBusAccess access = new FieldBusAccess();
            access.IdentificationString = operationText;
            PrepareFieldBusAccess(device, access);
            ApplyDriverModifier(access, codec, device == null ? null : device.DriverDefinition);
            access.SentBytes = codec.EncodeRequest(data);
            return EnqueueFieldBusAccess(access, level);
        }

        /// <summary>
        /// Builds the access of a command for a driver's devices, not yet on the bus; the time-out,
        /// when given, replaces the interface's.
        /// </summary>
        internal FieldBusAccess CreateFieldBusAccess(CommandCodec codec, byte[] data, uint? timeout, Driver driver, string operationText, string driverFilename)
        {
            FieldBusAccess access = new FieldBusAccess();
            access.IdentificationString = operationText ?? driverFilename;
            PrepareFieldBusAccess(null, access);
            if (timeout.HasValue)
            {
                access.TimeOut = new TimeOut(timeout.Value);
            }
            ApplyDriverModifier(access, codec, driver);
            access.SentBytes = codec.EncodeRequest(data);
            return access;
        }

        /// <summary>
        /// Gives the access the time-out and retries of the device, or of the interface when no
        /// device is given.
        /// </summary>
        internal FieldBusAccess PrepareFieldBusAccess(Device device, FieldBusAccess access)
        {
            if (device != null)
            {
                FieldBusAccessTimings timings = device.AccessTimings;
                access.TimeOut = timings.TimeOut;
                access.RetryToGo = timings.RetryCount;
            }
            else
            {
                access.TimeOut = new TimeOut(GlobalTimeout);
                access.RetryToGo = GlobalRetryCount;
            }
            return access;
        }

        /// <summary>
        /// Routes an access already encoded: the interface's own modifier of that route gives the
        /// serial settings.
        /// </summary>
        internal void ApplyModifiers(FieldBusAccess access, RoutingProtocol protocol)
        {
            access.RoutingProtocol = protocol;
            FieldAccessModifier modifier = _modifiers.Get((Guid?)null, protocol);
            if (modifier != null)
            {
                access.SerialSettings = modifier.PortSettings;
            }
        }

        internal FieldBusAccess EnqueueFieldBusAccess(FieldBusAccess access, PriorityQueueLevel level)
        {
            access.Status = new FieldBusAccessStatus(ValueStage.Idle);
            access.ReceivedBytes = null;
            _busManager.AddAction(access, level);
            return access;
        }

        internal FieldBusAccess RegisterFieldBusAccess(FieldBusAccess access, PriorityQueueLevel level)
        {
            return EnqueueFieldBusAccess(access, level);
        }

        /// <summary>
        /// A driver's modifier adds its codecs to the command and routes the access; without one the
        /// access takes the route of the command's protocol.
        /// </summary>
        private void ApplyDriverModifier(FieldBusAccess access, CommandCodec codec, Driver driver)
        {
            FieldAccessModifier modifier = driver == null ? null : _modifiers.Get(driver);
            if (modifier != null)
            {
                modifier.ApplyModifier(access, codec);
                return;
            }
            access.RoutingProtocol = codec.RoutingClass == Ixvoto.Constants.NetworkProtocol.Modbus ? RoutingProtocol.Modbus : RoutingProtocol.Micronet;
        }
        #endregion
    }
}
