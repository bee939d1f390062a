/*
 * Interface start-up steps as bits, combined with bitwise or.
 */
using System;

namespace Ixvoto.Enums
{
    [Flags]
    public enum NetworkInterfaceStatus
    {
        None = 0x0000,
        Initialized = 0x0001,
        FieldBusInitialized = 0x0002,
        InterfaceKeyDetected = 0x0004,
        /// <summary>
        /// SystemOK is 0x7, so it matches only when all three step bits are set.
        /// </summary>
        SystemOK = Initialized | FieldBusInitialized | InterfaceKeyDetected
    }
}
