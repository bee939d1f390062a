using System;
using Ixvoto.DataAcquisition.Engine.Binarization;
using System.Xml.Serialization;
using Ixvoto.BusinessObjects;
using Ixvoto.Constants;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    [Serializable, ArchiveType(34000)]
    [XmlInclude(typeof(MicronetNetworkCoordinates))]
    [XmlInclude(typeof(ModbusNetworkCoordinates))]
    public abstract class NetworkCoordinates : IEquatable<NetworkCoordinates>
    {
        /// <summary>
        /// Held as uint although Micronet and Modbus codecs narrow it to a byte.
        /// </summary>
        protected uint _targetAddress;

        /// <summary>
        /// direct (supervisor) address 
        /// </summary>
        public const byte KEY_ADDRESS = 0x10;

        /// <summary>
        /// first supervisor address. This address is rarely in use.
        /// </summary>
        public const byte SUPERVISOR_ADDRESS = 0xEE;
        const uint TARGET_ADDRESS_PID = 1;

        //Used by proxy and datal class.
        protected NetworkCoordinates() { }

        /// <summary>
        /// Get the kind of network protocol the instance represents
        /// </summary>
        [XmlIgnore]
        public abstract NetworkProtocol NetworkProtocol { get; }


        /// <summary>
        /// Equality compares only the target address, so a Micronet and a Modbus coordinate with
        /// the same address count as equal; a null argument throws.
        /// </summary>
        public bool Equals(NetworkCoordinates xeno)
        {
            if (this.TargetAddress == xeno.TargetAddress)
                return true;
            else
                return false;
        }

        public override string ToString()
        {
            return this.TargetAddress.ToString();
        }

        [ArchiveProperty(TARGET_ADDRESS_PID)]
        public uint TargetAddress
        {
            get { return _targetAddress; }
            set { _targetAddress = value; }
        }
    }

    [Serializable, ArchiveType(34002)]
    public class ModbusNetworkCoordinates : NetworkCoordinates
    {
        /// <summary>
        /// only for data class serialization
        /// </summary>
        public ModbusNetworkCoordinates() { }

        /// <summary>
        /// Accepting a byte keeps the Modbus address within 0 to 255.
        /// </summary>
        public ModbusNetworkCoordinates(byte targetAddress)
        {
            this.TargetAddress = targetAddress;
        }

        [XmlIgnore]
        public override NetworkProtocol NetworkProtocol
        {
            get { return NetworkProtocol.Modbus; }
        }
    }
}
