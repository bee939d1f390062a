/*
 * Returns a raw byte buffer for a network handle and address.
 */
using System;

namespace Ixvoto.Renvora.Service.Common.RVD
{
    public interface IDamReader
    {
        byte[] ReadBuffer(Int32 networkHandle, Int32 address);
    }
}
