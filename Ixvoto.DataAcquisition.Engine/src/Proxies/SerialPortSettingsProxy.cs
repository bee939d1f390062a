/*
 * Serializable proxies over serial port settings, with each property reading and writing the
 * wrapped settings object directly. The proxy hierarchy mirrors the settings hierarchy: the full
 * proxy adds parity, stop bits and data bits to the baud rate of the basic one. GetProxy chooses
 * the proxy by the exact runtime type of the settings.
 */
using System;
using System.IO.Ports;
using System.Xml.Serialization;
using Ixvoto.BusinessObjects;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Proxies
{
    [Serializable, XmlInclude(typeof(BasicSerialPortSettingsProxy))]
    [ArchiveType(40007)]
    public abstract class SerialPortSettingsProxy
    {
        SerialPortSettings _serialPortSettings;

        public SerialPortSettingsProxy(SerialPortSettings serialPortSettings)
        {
            _serialPortSettings = serialPortSettings;
        }

        /// <summary>
        /// Exact type equality keeps a FullSerialPortSettings from matching the basic branch even
        /// though it is passed where BasicSerialPortSettings is expected. Null returns null, and
        /// any other type throws.
        /// </summary>
        public static SerialPortSettingsProxy GetProxy(SerialPortSettings serialPortsettings)
        {
            if (serialPortsettings == null)
                return null;

            Type dataType = serialPortsettings.GetType();
            if (dataType == typeof(BasicSerialPortSettings))
                return new BasicSerialPortSettingsProxy(serialPortsettings as BasicSerialPortSettings);
            else if (dataType == typeof(FullSerialPortSettings))
                return new FullSerialPortSettingsProxy(serialPortsettings as FullSerialPortSettings);
            else
                throw new Exception("Type d'interface vide!");

        }

        /// <summary>
        /// Excluded from XML so that only the proxy's own properties are written, not the wrapped
        /// object.
        /// </summary>
        [XmlIgnore]
        public SerialPortSettings SerialPortSettings { get { return _serialPortSettings; } }
    }

    [Serializable, ArchiveType(40000)]
    [XmlInclude(typeof(FullSerialPortSettingsProxy))]
    public class BasicSerialPortSettingsProxy : SerialPortSettingsProxy
    {
        /// <summary>
        /// The full proxy inherits this property, so its own property ids start at 101 to stay
        /// distinct from this one.
        /// </summary>
        const uint BAUD_RATE_PID = 1;

        public BasicSerialPortSettingsProxy(BasicSerialPortSettings serialSettings) : base(serialSettings) { }
        /// <summary>
        /// The parameterless constructor creates empty settings for deserialization to populate
        /// through the property setters.
        /// </summary>
        public BasicSerialPortSettingsProxy() : base(new BasicSerialPortSettings()) { }

        [ArchiveProperty(BAUD_RATE_PID)]
        public Int32 BaudRate
        {
            // Has no storage of its own and reads and writes the wrapped settings.
            get { return this.BasicSerialPortSettings.BaudRate; }
            set { this.BasicSerialPortSettings.BaudRate = value; }
        }

        [XmlIgnore]
        public BasicSerialPortSettings BasicSerialPortSettings { get { return this.SerialPortSettings as BasicSerialPortSettings; } }
    }

    [Serializable, ArchiveType(40001)]
    public class FullSerialPortSettingsProxy : BasicSerialPortSettingsProxy
    {
        const uint PARITY_PID = 101;
        const uint STOP_BITS_PID = 102;
        const uint DATA_BITS_PID = 103;

        /// <summary>
        /// Passes a FullSerialPortSettings up the chain, so both the basic and the full typed
        /// accessors resolve to the same instance.
        /// </summary>
        public FullSerialPortSettingsProxy() : base(new FullSerialPortSettings()) { }
        public FullSerialPortSettingsProxy(FullSerialPortSettings serialSettings) : base(serialSettings) { }

        #region IntialProperties
        [ArchiveProperty(PARITY_PID)]
        public Parity Parity
        {
            // Cast through FullSerialPortSettings, which is null if the wrapped settings are only
            // basic.
            get { return this.FullSerialPortSettings.Parity; }
            set { this.FullSerialPortSettings.Parity = value; }
        }

        [ArchiveProperty(STOP_BITS_PID)]
        public StopBits StopBits
        {
            get { return this.FullSerialPortSettings.StopBits; }
            set { this.FullSerialPortSettings.StopBits = value; }
        }

        [ArchiveProperty(DATA_BITS_PID)]
        public Int32 DataBits
        {
            get { return this.FullSerialPortSettings.DataBits; }
            set { this.FullSerialPortSettings.DataBits = value; }
        }
        #endregion

        [XmlIgnore]
        public FullSerialPortSettings FullSerialPortSettings { get { return this.SerialPortSettings as FullSerialPortSettings; } }
    }
}
