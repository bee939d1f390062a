using System;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// Reads the addresses a driver gives for a device, and works on the memory map read.
    /// </summary>
    public abstract class MultiAddressRequest : DeviceRequest
    {
        private readonly PriorityQueueLevel _priorityLevel;
        private ReadMemoryMapRequest _read;
        private MemoryMap _readMap;

        protected MultiAddressRequest(Device device, PriorityQueueLevel priorityLevel)
            : base(device)
        {
            _priorityLevel = priorityLevel;
        }

        protected abstract MemoryAddressCollection ProvideAddresses(Driver driver);

        protected abstract DamReply MultiAddressRequestFinalizer(MemoryMap map);

        /// <summary>
        /// What the request does, for the log.
        /// </summary>
        protected abstract string OperationDescription { get; }

        protected override void CustomizedStartProcessing()
        {
            Driver driver = ParentDevice.DriverDefinition;
            // A driver read from its file holds only its anagraphics until a device needs the
            // parts the client detection reads.
            if ((driver.LoadedParts & DriverParts.ClientDetection) != DriverParts.ClientDetection)
            {
                driver.LoadBinaryDriverParts(DriverParts.ClientDetection);
            }
            MemoryAddressCollection addresses = ProvideAddresses(driver);
            EngineLog.AddMessage(EngineLogClass.Communication, OperationDescription, ParentDevice.ToString());
            _read = new ReadMemoryMapRequest(ParentDevice, addresses, new MemoryMap(), _priorityLevel);
            _read.ReadingComplete += delegate(object sender, MemoryMapEventArgs e) { _readMap = e.MemoryMap; };
            ParentNetworkInterface.ForwardDamRequest(_read);
        }

        protected override DamReply FinalizeAndGetReply()
        {
            if (_read == null || !_read.IsCompleted)
            {
                return null;
            }
            return MultiAddressRequestFinalizer(_readMap);
        }

        protected override void CustomizedKill()
        {
            if (_read != null)
            {
                _read.Kill();
            }
        }
    }
}
