/*
 * Resource categories as bits, so one value can name several, for example Fan | Door = 0x09.
 */
using System;


namespace Ixvoto.Enums
{
    [Flags]
    public enum ResourceCategory
    {
        None        = 0x00,
        Fan         = 0x01,
        Defrost     = 0x02,
        Compressor  = 0x04,
        Door        = 0x08
    }
}
