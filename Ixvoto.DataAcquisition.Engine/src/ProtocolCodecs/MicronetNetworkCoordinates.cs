using Ixvoto.DataAcquisition.Engine.Binarization;
using System.Xml.Serialization;
using System;
using System.Diagnostics.CodeAnalysis;
using Ixvoto.Constants;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Helper type that holds the network addresses of the sender and target stations
    /// </summary>
    [Serializable]
    [ArchiveType(34001)]
    public class MicronetNetworkCoordinates : NetworkCoordinates
    {
        /// <summary>
        /// The identifier of the SenderAddressPropertyId
        /// </summary>
        private const uint SENDER_ADDRESS_PID = 100;

        /// <summary>
        /// This is held as a uint for serialization, even though the constructor only accepts a
        /// byte sender address.
        /// </summary>
        private uint _senderAddress;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:MicronetNetworkCoordinates"/> class.
        /// </summary>
        public MicronetNetworkCoordinates()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:MicronetNetworkCoordinates"/> class,
        /// setting the sender and target addresses
        /// </summary>
        /// <param name="senderAddress">The network address of the station that originated the communication</param>
        /// <param name="targetAddress">The network address of the station that received the communication</param>
        public MicronetNetworkCoordinates(byte senderAddress, byte targetAddress)
            : base()
        {
            // Both addresses are widened from byte, so they always fit within 0 to 255 when built
            // this way.
            this.SenderAddress = senderAddress;
            this.TargetAddress = targetAddress;
        }

        /// <summary>
        /// Gets or sets the address of the communication sender station
        /// </summary>
        [ArchiveProperty(SENDER_ADDRESS_PID)]
        public uint SenderAddress
        {
            get { return this._senderAddress; }
            set { this._senderAddress = value; }
        }

        /// <summary>
        /// Sets/gets the network protocol
        /// </summary>
        [XmlIgnore]
        public override NetworkProtocol NetworkProtocol
        {
            // The protocol is fixed by the type and is not serialized, so it has no setter.
            get { return NetworkProtocol.Micronet; }
        }
    }
}
