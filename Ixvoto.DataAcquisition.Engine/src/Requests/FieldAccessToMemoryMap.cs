using System;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.FieldBusManagement;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// Ties a bus access to the memory address it reads or writes and the command that encodes it.
    /// </summary>
    public class FieldAccessToMemoryMap
    {
        private readonly MemoryAddress _address;
        private readonly CommandCodec _codec;
        private readonly FieldBusAccess _fieldBusAccess;

        public FieldAccessToMemoryMap(MemoryAddress address, CommandCodec codec, FieldBusAccess fieldBusAccess)
        {
            _address = address;
            _codec = codec;
            _fieldBusAccess = fieldBusAccess;
        }

        public MemoryAddress Address
        {
            get { return _address; }
        }

        public FieldBusAccess FieldBusAccess
        {
            get { return _fieldBusAccess; }
        }

        /// <summary>
        /// The data the device's reply carries; null when there was no valid reply.
        /// </summary>
        public byte[] DecodeReply()
        {
            if (_fieldBusAccess.ReceivedBytes == null)
            {
                return null;
            }
            return _codec.DecodeReply(_fieldBusAccess.ReceivedBytes);
        }

        /// <summary>
        /// Stores the data read at the address; false when there was no valid reply or it has
        /// not the address's size.
        /// </summary>
        public bool SetMemoryMap(MemoryMap map)
        {
            byte[] data = DecodeReply();
            if (data == null || data.Length != _address.DataSize)
            {
                return false;
            }
            map.SetMemory(_address, data);
            return true;
        }

        /// <summary>
        /// Removes the address's data from the map, so that it reads as missing.
        /// </summary>
        public void ClearMemoryMap(MemoryMap map)
        {
            foreach (MemoryMapLocationKey key in _address.GetMemoryMapLocationKeys())
            {
                map.MemoryLocations.Remove(key);
            }
        }
    }
}
