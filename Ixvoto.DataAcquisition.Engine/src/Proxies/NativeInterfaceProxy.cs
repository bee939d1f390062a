/*
 * Archives a serial port interface of this machine. It adds nothing to what SerialInterfaceProxy
 * archives, beyond the concrete NativeInterface it wraps.
 */
using System;
using Ixvoto.BusinessObjects;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Proxies
{
    /// <summary>
    /// Proxy of a serial port of this machine.
    /// </summary>
    [Serializable]
    [ArchiveType(40004)]
    public class NativeInterfaceProxy : SerialInterfaceProxy
    {
        /// <summary>
        /// Wraps a new NativeInterface when none is given.
        /// </summary>
        public NativeInterfaceProxy()
            : base(new NativeInterface())
        {
        }

        public NativeInterfaceProxy(NativeInterface nativeInterface)
            : base(nativeInterface)
        {
        }
    }
}
