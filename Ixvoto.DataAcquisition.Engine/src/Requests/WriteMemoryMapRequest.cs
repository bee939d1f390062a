/*
 * Writes a device's memory map in packets. At start, the addresses are packed to fit the device's
 * receive and transmit buffer sizes. Each packet that has both a writing command and data becomes
 * a field bus access at the request's priority. At the end, each access whose reply doesn't decode
 * sets the error flag and clears its part of the map. Listeners then get the map and the flag, and
 * an empty reply is returned.
 */
using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.FieldBusManagement;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// Writes the memory map's data at the addresses to the device. An address the device didn't
    /// acknowledge is removed from the map, so that its values read as missing.
    /// </summary>
    public class WriteMemoryMapRequest : MemoryMapActionRequest
    {
        public event EventHandler<MemoryMapEventArgs> WritingComplete;

        /// <summary>
        /// Only ever set to true here, never reset. It is set when a packet can't be built at start
        /// or a reply fails to decode.
        /// </summary>
        private bool _hasWritingError;

        public WriteMemoryMapRequest(Device device, MemoryAddressCollection addresses, MemoryMap map, PriorityQueueLevel priorityLevel)
            : base(device, addresses, map, priorityLevel)
        {
        }

        protected override void CustomizedStartProcessing()
        {
            List<FieldAccessToMemoryMap> accesses = new List<FieldAccessToMemoryMap>();
            NetworkCoordinates networkCoordinates = ParentDevice.NetworkCoordinates;
            MemoryAddressList packedAddressList = MemoryAddresses.GetPackedAddresses(OperationType.Writing, ParentDevice.RxBufferSize, ParentDevice.TxBufferSize, false);
            for (int i = 0; i < packedAddressList.Count; i++)
            {
                // Packets are numbered from 1. For target address 5 and three packets, the second
                // reads "Writing Device MemoryMap (5, Packet 2 of 3)".
                string operationText = OperationDescription + string.Format(" ({0}, Packet {1} of {2})", networkCoordinates.TargetAddress, i + 1, packedAddressList.Count);
                CommandCodec commandCodec = packedAddressList[i].GetWritingCommand(networkCoordinates);
                byte[] data = MemoryMap.GetMemory(packedAddressList[i]);
                // A packet lacking a command or data gets no access. It is missing from the
                // collection the finalizer walks, so its part of the map is not cleared; only the
                // flag records it.
                if (commandCodec == null || data == null)
                {
                    _hasWritingError = true;
                    continue;
                }
                FieldBusAccess fieldBusAccess = ParentNetworkInterface.CreateMasterRequest(commandCodec, data, PriorityLevel, ParentDevice, operationText);
                _listOfFieldBusAccesses.Add(fieldBusAccess);
                accesses.Add(new FieldAccessToMemoryMap(packedAddressList[i], commandCodec, fieldBusAccess));
            }
            FieldAccessToMemoryMapCollection = accesses;
        }

        protected override DamReply MemoryMapActionFinalizer()
        {
            foreach (FieldAccessToMemoryMap access in FieldAccessToMemoryMapCollection)
            {
                // A null decoded reply counts as not acknowledged.
                if (access.DecodeReply() == null)
                {
                    _hasWritingError = true;
                    access.ClearMemoryMap(MemoryMap);
                }
            }
            if (WritingComplete != null)
            {
                WritingComplete(this, new MemoryMapEventArgs(MemoryMap, _hasWritingError));
            }
            return new EmptyDamReply(ParentNetworkInterface);
        }

        protected override string OperationDescription
        {
            get { return "Writing Device MemoryMap"; }
        }

        protected override void CustomizedKill()
        {
        }
    }
}
