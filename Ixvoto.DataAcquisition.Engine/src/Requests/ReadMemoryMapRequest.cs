namespace Ixvoto.DataAcquisition.Engine.Requests
{
    using System;
    using System.Collections.Generic;
    using Ixvoto.DataAcquisition.Common;
    using Ixvoto.DataAcquisition.Engine.Drivers;
    using Ixvoto.DataAcquisition.Engine.FieldBusManagement;
    using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

    /// <summary>
    /// Perform acquisition for a memory map on a device.
    /// </summary>
    public class ReadMemoryMapRequest : MemoryMapActionRequest
    {
        #region Public events

        /// <summary>
        /// Reading complete event.
        /// Event raised when the reading of all registers has been done.
        /// </summary>
        public event EventHandler<MemoryMapEventArgs> ReadingComplete;

        #endregion

        private bool _hasReadingError;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of ReadMemoryMapRequest class.
        /// </summary>
        public ReadMemoryMapRequest(Device device, MemoryAddressCollection addresses, MemoryMap map, PriorityQueueLevel priorityLevel)
            : base(device, addresses, map, priorityLevel)
        {
        }

        #endregion

        /// <summary>
        /// Custom start processing.
        /// </summary>
        protected override void CustomizedStartProcessing()
        {
            // One bus access is built per packed address before any transfer starts, so the
            // finalizer can map every reply back to its addresses.
            CreateListOfFieldBusAccessesAndBuildMapping();
        }

        /// <summary>
        /// Builds the memory map and return a reply.
        /// </summary>
        /// <returns>DamReply object</returns>
        protected override DamReply MemoryMapActionFinalizer()
        {
            // The map must be filled and the error flag set before the event is raised, because
            // the event arguments carry both.
            BuildMemoryMap();

            // Launch the ReadingComplete sever side event
            OnReadingComplete();

            return new EmptyDamReply(this.ParentNetworkInterface);
        }

        /// <summary>
        /// Each packed address gets one bus access and one mapping entry, added in the same order.
        /// </summary>
        private void CreateListOfFieldBusAccessesAndBuildMapping()
        {
            // Create the FieldBusAccess objets from address list

            // Create list which contains the mapping information between FieldBusAccess and addresses
            List<FieldAccessToMemoryMap> fieldAccessesToMapping = new List<FieldAccessToMemoryMap>();

            NetworkCoordinates networkCoordinates = ParentDevice.NetworkCoordinates;

            // Get packed addresses for a register adress
            MemoryAddressList packedAddressList = this.MemoryAddresses.GetPackedAddresses(OperationType.Reading, ParentDevice.RxBufferSize, ParentDevice.TxBufferSize, false);

            // Build the read request
            for (int i = 0; i < packedAddressList.Count; i++)
            {
                string operationText = this.OperationDescription;
                // For example, the second of three packets to target 12 gets the suffix " (12,
                // Packet 2 of 3)".
                operationText += string.Format(" ({0}, Packet {1} of {2})", networkCoordinates.TargetAddress, i + 1, packedAddressList.Count);

                CommandCodec commandCodec = packedAddressList[i].GetReadingCommand(networkCoordinates);

                // A read sends no payload, so the outgoing data is null.
                FieldBusAccess fieldBusAccess = ParentNetworkInterface.CreateMasterRequest(commandCodec, (byte[])null, this.PriorityLevel, ParentDevice, operationText);

                // Create field bus access to memory map for each packed address
                FieldAccessToMemoryMap fieldAccessToMemoryMapping = new FieldAccessToMemoryMap(packedAddressList[i], commandCodec, fieldBusAccess);

                _listOfFieldBusAccesses.Add(fieldBusAccess);

                fieldAccessesToMapping.Add(fieldAccessToMemoryMapping);
            }

            // If packing yields no addresses, this is an empty list and nothing is sent.
            this.FieldAccessToMemoryMapCollection = fieldAccessesToMapping;
        }

        private void BuildMemoryMap()
        {
            // A map is created when none was supplied, so the event never carries a null map.
            if (MemoryMap == null)
            {
                MemoryMap = new MemoryMap();
            }

            MemoryMap map = MemoryMap;
            // An empty collection leaves this true, so no error is reported.
            bool globalResultOfUpdate = true;
            foreach (FieldAccessToMemoryMap fieldAccessToMemoryMapping in FieldAccessToMemoryMapCollection)
            {
                // The non-short-circuit &= still calls SetMemoryMap on every entry after a
                // failure, so all successful packets reach the map.
                globalResultOfUpdate &= fieldAccessToMemoryMapping.SetMemoryMap(map);
            }

            _hasReadingError = !globalResultOfUpdate;
        }

        private void OnReadingComplete()
        {
            // Without subscribers the event is skipped.
            if (ReadingComplete != null)
            {
                ReadingComplete(this, new MemoryMapEventArgs(MemoryMap, _hasReadingError));
            }
        }

        /// <summary>
        /// Gets the operation type.
        /// </summary>
        /// <value>The operation type.</value>
        protected override string OperationDescription
        {
            get
            {
                return "Reading Device MemoryMap";
            }
        }

        /// <summary>
        /// Customized kill.
        /// </summary>
        protected override void CustomizedKill()
        {
        }
    }
}
