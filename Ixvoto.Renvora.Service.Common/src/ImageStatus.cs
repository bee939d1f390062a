/*
 * Declares serializable LED states (Off=0, On=1, Blink=2) and RVD image states (None=0 through
 * Dark=3).
 */
using System;

namespace Ixvoto.Renvora.Service.Common
{
    [Serializable()]
    public enum LedStatusRVD4Service
    {
        Off,
        On,
        Blink
    }
}

namespace Ixvoto.Renvora.Service.Common.RVD
{
    public enum ImageStatus
    {
        None,
        On,
        Off,
        Dark
    }

}
