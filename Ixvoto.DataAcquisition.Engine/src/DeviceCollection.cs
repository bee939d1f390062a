using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine
{
    /// <summary>
    /// The devices of a network interface, one per address. Other threads read it while it
    /// changes, so every change locks it and the loops work on copies.
    /// </summary>
    [Serializable]
    [ArchiveType(33100)]
    public class DeviceCollection : List<Device>
    {
        /// <summary>
        /// Adds the device, replacing the one at the same address; false when one was there.
        /// </summary>
        public bool AddOrReplace(Device device)
        {
            lock (this)
            {
                int index = IndexOf(device.NetworkCoordinates.TargetAddress);
                if (index >= 0)
                {
                    this[index] = device;
                    return false;
                }
                Add(device);
                return true;
            }
        }

        /// <summary>
        /// Null when no device has the address.
        /// </summary>
        public Device Find(uint address)
        {
            lock (this)
            {
                int index = IndexOf(address);
                return index >= 0 ? this[index] : null;
            }
        }

        public bool Remove(uint address)
        {
            lock (this)
            {
                int index = IndexOf(address);
                if (index < 0)
                {
                    return false;
                }
                RemoveAt(index);
                return true;
            }
        }

        public DeviceList GetDevicesCopy()
        {
            lock (this)
            {
                DeviceList copy = new DeviceList();
                copy.AddRange(this);
                return copy;
            }
        }

        public DeviceList GetEnabledDevicesCopy()
        {
            lock (this)
            {
                DeviceList copy = new DeviceList();
                foreach (Device device in this)
                {
                    if (device.IsEnabled)
                    {
                        copy.Add(device);
                    }
                }
                return copy;
            }
        }

        private int IndexOf(uint address)
        {
            for (int index = 0; index < Count; index++)
            {
                if (this[index].NetworkCoordinates != null && this[index].NetworkCoordinates.TargetAddress == address)
                {
                    return index;
                }
            }
            return -1;
        }
    }
}
