/*
 * Base for interfaces on a serial port. It passes the wrapped interface up to InterfaceTypeProxy
 * and archives the port name.
 */
using System;
using Ixvoto.BusinessObjects.Settings;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Proxies
{
    /// <summary>
    /// Proxy of an interface on a serial port.
    /// </summary>
    [Serializable]
    [ArchiveType(40006)]
    public abstract class SerialInterfaceProxy : InterfaceTypeProxy
    {
        private const uint COM_NAME_PID = 1;

        protected SerialInterfaceProxy(InterfaceType interfaceType)
            : base(interfaceType)
        {
        }

        /// <summary>
        /// The port name lives on the proxy only; nothing here copies it to or from the wrapped
        /// interface.
        /// </summary>
        [ArchiveProperty(COM_NAME_PID)]
        public string ComName { get; set; }
    }
}
