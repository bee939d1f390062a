/*
 * Wraps InterfaceType business objects in serializable proxies that read and write through the
 * wrapped instance rather than holding their own copies. GetProxy picks the proxy class by the
 * exact runtime type of the interface, returning null for null and throwing for any unlisted type.
 */
using System;
using System.IO.Ports;
using System.Xml.Serialization;
using Ixvoto.BusinessObjects;
using Ixvoto.BusinessObjects.Settings;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Proxies
{
    #region Proxy Classes

    [Serializable, XmlInclude(typeof(LANAdpaterInterfaceProxy))]
    [XmlInclude(typeof(ModbusTcpIpInterfaceProxy))]
    [XmlInclude(typeof(SerialInterfaceProxy))]
    [XmlInclude(typeof(VirtualLanAdapterProxy))]
    [ArchiveType(40002)]
    public abstract class InterfaceTypeProxy
    {
        InterfaceType _interfaceType;
        protected InterfaceTypeProxy(InterfaceType interfaceType)
        {
            _interfaceType = interfaceType;
        }

        /// <summary>
        /// Compares exact types with ==, so a subclass of a listed interface type does not match
        /// and reaches the exception. For example, a LANAdapterInterface yields a
        /// LANAdpaterInterfaceProxy wrapping that same instance.
        /// </summary>
        public static InterfaceTypeProxy GetProxy(InterfaceType interfaceType)
        {
            if (interfaceType == null)
                return null;

            Type dataType = interfaceType.GetType();
            if (dataType == typeof(LANAdapterInterface))
                return new LANAdpaterInterfaceProxy(interfaceType as LANAdapterInterface);
            else if (dataType == typeof(NativeInterface))
                return new NativeInterfaceProxy(interfaceType as NativeInterface);
            else if (dataType == typeof(PCInterface))
                return new PCInterfaceProxy(interfaceType as PCInterface);
            else if (dataType == typeof(SMInterface))
                return new SMInterfaceProxy(interfaceType as SMInterface);
            else if (dataType == typeof(ModbusTcpIpInterface))
                return new ModbusTcpIpInterfaceProxy(interfaceType as ModbusTcpIpInterface);
            else if (dataType == typeof(VirtualLANAdapterInterface))
                return new VirtualLanAdapterProxy(interfaceType as VirtualLANAdapterInterface);
            else
                throw new Exception("Type d'interface vide!");
        }

        public InterfaceType InterfaceType
        {
            get { return _interfaceType; }
            set { _interfaceType = value; }
        }

    }

    [Serializable, ArchiveType(40003)]
    public class LANAdpaterInterfaceProxy : InterfaceTypeProxy
    {
        const uint UDP_SETTINGS_PROXY_PID = 1;

        /// <summary>
        /// The parameterless constructor starts from a fresh LANAdapterInterface, so
        /// deserialization has a target to fill through the properties.
        /// </summary>
        public LANAdpaterInterfaceProxy() : base(new LANAdapterInterface()) { }
        public LANAdpaterInterfaceProxy(LANAdapterInterface lanAdapterInterface) : base(lanAdapterInterface) { }

        [ArchiveProperty(UDP_SETTINGS_PROXY_PID)]
        public UDPSettingsProxy UDPSettingsProxy
        {
            // Each read builds a new UDPSettingsProxy over the current settings. A write stores
            // the settings held by the given proxy into the wrapped interface.
            get { return new UDPSettingsProxy(LANAdapterInterface.UDPSettings); }
            set { LANAdapterInterface.UDPSettings = value.UDPSettings; }
        }

        private LANAdapterInterface LANAdapterInterface
        {
            // Yields null if InterfaceType was set to an object of another type.
            get { return this.InterfaceType as LANAdapterInterface; }
        }
    }

    #endregion
}
