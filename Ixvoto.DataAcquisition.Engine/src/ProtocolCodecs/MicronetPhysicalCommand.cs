/*
 * Holds the physical address a Micronet command acts on, set once at construction, for subclasses
 * to read through PhysicalAddress; the network coordinates go to MicronetCommand unchanged.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// A Micronet command on a physical address of the device.
    /// </summary>
    public abstract class MicronetPhysicalCommand : MicronetCommand
    {
        private readonly PhysicalAddress _physicalAddress;

        protected MicronetPhysicalCommand(NetworkCoordinates networkCoordinates, PhysicalAddress physicalAddress)
            : base(networkCoordinates)
        {
            _physicalAddress = physicalAddress;
        }

        protected PhysicalAddress PhysicalAddress
        {
            get { return _physicalAddress; }
        }
    }
}
