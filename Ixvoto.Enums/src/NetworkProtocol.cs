/*
 * Protocol bits, so one value can hold both; Invalid equals None, zero.
 */
using System;

namespace Ixvoto.Enums
{
    [Flags()]
    public enum NetworkProtocol
    {
        None    = 0x0000,
        Invalid = None,
        Micronet= 0x0001,
        Modbus  = 0x0002
    }
}
