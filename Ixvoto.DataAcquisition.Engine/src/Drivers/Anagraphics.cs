using System;
using System.Xml.Serialization;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// The identity card of a driver: where it comes from, how its devices are detected and
    /// named, and what they need from the bus.
    /// </summary>
    [Serializable]
    [ArchiveType(20001)]
    [ArchiveType(20303, typeof(SerializableDictionary<IdentityCode, AnagraphicRecord>))]
    public class Anagraphics
    {
        #region PIDs
        private const uint COMPILER_VERSION_PID = 1;
        private const uint GENERATION_DATE_AS_TICKS_PID = 2;
        private const uint ORIGINAL_FILENAME_PID = 3;
        private const uint GENERATION_GUID_PID = 4;
        private const uint DETECTION_SEQUENCE_PID = 5;
        private const uint NETWORK_PROTOCOL_PID = 6;
        private const uint ANAGRAPHIC_LOOKUP_PID = 7;
        private const uint MODELS_PID = 8;
        private const uint BASIC_TIMEOUT_PID = 9;
        private const uint RX_BUFFER_SIZE_PID = 10;
        private const uint TX_BUFFER_SIZE_PID = 11;
        private const uint LIMITATIONS_PID = 12;
        private const uint CONFIGURATION_CORE_PID = 13;
        #endregion

        public Anagraphics()
        {
            AnagraphicLookup = new SerializableDictionary<IdentityCode, AnagraphicRecord>();
        }

        #region Properties
        [ArchiveProperty(COMPILER_VERSION_PID)]
        public CompilerVersion CompilerVersion { get; set; }

        [ArchiveProperty(GENERATION_DATE_AS_TICKS_PID)]
        public long GenerationDateAsTicks { get; set; }

        /// <summary>
        /// Name of the file the driver was compiled from.
        /// </summary>
        [ArchiveProperty(ORIGINAL_FILENAME_PID)]
        public string OriginalFilename { get; set; }

        /// <summary>
        /// Full path of the file the driver was loaded from; not archived.
        /// </summary>
        [XmlIgnore]
        public string ActualFilename { get; set; }

        [ArchiveProperty(GENERATION_GUID_PID)]
        public Guid GenerationGuid { get; set; }

        [ArchiveProperty(DETECTION_SEQUENCE_PID)]
        public DetectionSequence DetectionSequence { get; set; }

        [ArchiveProperty(NETWORK_PROTOCOL_PID)]
        public NetworkProtocol NetworkProtocol { get; set; }

        /// <summary>
        /// Instrument names by model code.
        /// </summary>
        [ArchiveProperty(ANAGRAPHIC_LOOKUP_PID)]
        public SerializableDictionary<IdentityCode, AnagraphicRecord> AnagraphicLookup { get; set; }

        [ArchiveProperty(MODELS_PID)]
        public IdentityCode[] Models { get; set; }

        /// <summary>
        /// Milliseconds a device of this driver may take to answer; null for the interface's.
        /// </summary>
        [ArchiveProperty(BASIC_TIMEOUT_PID)]
        public uint? BasicTimeout { get; set; }

        [ArchiveProperty(RX_BUFFER_SIZE_PID)]
        public uint? RxBufferSize { get; set; }

        [ArchiveProperty(TX_BUFFER_SIZE_PID)]
        public uint? TxBufferSize { get; set; }

        [ArchiveProperty(LIMITATIONS_PID)]
        public Limitations Limitations { get; set; }

        [ArchiveProperty(CONFIGURATION_CORE_PID)]
        public CompilerConfigurationCore ConfigurationCore { get; set; }
        #endregion

        /// <summary>
        /// True when a device of this driver can be at these coordinates: the protocol matches and
        /// the address is in the driver's ranges.
        /// </summary>
        public bool IsAddressCompatible(NetworkCoordinates networkCoordinates)
        {
            if (networkCoordinates == null)
            {
                return false;
            }
            if ((NetworkProtocol & networkCoordinates.NetworkProtocol) == 0)
            {
                return false;
            }
            return Limitations == null || Limitations.IsAddressAllowed(networkCoordinates.TargetAddress);
        }
    }
}
