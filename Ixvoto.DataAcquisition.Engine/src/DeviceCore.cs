/*
 * Holds the stored configuration of one acquisition device, with each stored property tagged by an
 * archive property id. The stored values are its anagraphic record, network coordinates, detection
 * memory map and info, identity codes, driver GUID, and the optional timeout, retry and no-link
 * limits. Name, ParamManagerName and ParametersVisibilitySummary are read through the anagraphic
 * record and give null until one is assigned. The base network protocol is resolved lazily from
 * the driver that a subclass supplies through GetDriver, then cached. Identity codes are looked up
 * in the collection by class, giving null when the collection or the code is absent.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.BusinessObjects;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine
{
    [Serializable]
    [ArchiveType((uint)0x80E9u)]
    public abstract class DeviceCore
    {
        #region Constants
        /// <summary>
        /// Ids passed to the ArchiveProperty attributes below; each tagged property uses a
        /// different one.
        /// </summary>
        const uint NAME_PID                 = 1;
        const uint SHORT_NAME_PID           = 2;
        const uint DETECTION_MEMORY_MAP_PID = 3;
        const uint NETWORK_COORDINATES_PID  = 4;
        const uint IS_ENABLED_PID           = 5;
        const uint TIMEOUT_PID              = 6;
        const uint RETRY_COUNT_PID          = 8;
        const uint DRIVER_GUID_PID          = 9;
        const uint IDENTITY_CODE_COLLECTION_PID =11;
        const uint DETECTION_INFO_PID       = 12;
        const uint NO_LINK_LIMIT_PID        = 13;
        const uint PARAM_MANAGER_NAME_PID   = 14;
        const uint ANAGRAPHIC_RECORD_PID    = 15;
        const uint BASE_NETWORK_PROTOCOL_PID = 16;
        #endregion

        #region Fields

        // Those that are serialized
        private AnagraphicRecord _anagraphicRecord;
        private MemoryMap _detectionMemoryMap = null;
        private IdentityCodeCollection _identityCodeCollection;
        private NetworkCoordinates _networkCoordinates = null;
        private Guid _driverGuid;

        private bool _isEnabledInAutoAcquisition;
        /// <summary>
        /// Null means no value has been configured for the device; the properties pass null through
        /// unchanged.
        /// </summary>
        private uint? _timeout;
        private uint? _pollingRate; // Obsolete
        private uint? _retryCount;
        private uint? _noLinkLimit;
        private DetectionInfo _detectionInfo;
        private NetworkProtocol? _baseNetworkProtocol;

        #endregion

        #region Methods
        /// <summary>
        /// Protected so only subclasses, which must also supply GetDriver, can be created.
        /// </summary>
        protected DeviceCore()
        {
        }

        /// <summary>
        /// Supplies the driver used to resolve BasicNetworkProtocol; it may return null, or a
        /// driver without anagraphics, and that getter handles both cases.
        /// </summary>
        protected abstract Driver GetDriver();
        #endregion

        #region Properties

        [XmlIgnore]
        public string Name
        {
            get
            {
                // Falls back to null instead of throwing when no anagraphic record is assigned;
                // the next two properties follow the same rule.
                if (_anagraphicRecord != null)
                {
                    return _anagraphicRecord.InstrumentName;
                }
                return null;
            }
        }

        [XmlIgnore]
        public string ParamManagerName
        {
            get 
            { 
                if (_anagraphicRecord != null) 
                { 
                    return _anagraphicRecord.ParamManagerName; 
                }
                return null; 
            }
        }

        [XmlIgnore]
        public ParametersVisibilitySummary ParametersVisibilitySummary
        {
            get
            {
                if (_anagraphicRecord != null)
                {
                    return _anagraphicRecord.ParametersVisibilitySummary;
                }
                return null;
            }
        }

        /// <summary>
        /// Source of the name, parameter manager name and visibility summary exposed above, so
        /// replacing it changes all three.
        /// </summary>
        [ArchiveProperty(ANAGRAPHIC_RECORD_PID)]
        public AnagraphicRecord AnagraphicRecord
        {
            get
            { return _anagraphicRecord; }
            set
            { _anagraphicRecord = value; }
        }

        [XmlIgnore]
        public DeviceId Id
        {
            get
            {
                // Builds a new DeviceId on each read from the target address of the network
                // coordinates, cast to int, so NetworkCoordinates must be set before Id is read.
                DeviceId result = new DeviceId((int)_networkCoordinates.TargetAddress);
                return result;
            }
        }

        [ArchiveProperty(DETECTION_MEMORY_MAP_PID)]
        public MemoryMap DetectionMemoryMap
        {
            get
            { return _detectionMemoryMap; }
            set
            { _detectionMemoryMap = value; }
        }

        [ArchiveProperty(NETWORK_COORDINATES_PID)]
        public NetworkCoordinates NetworkCoordinates
        {
            get
            { return _networkCoordinates; }
            set
            { _networkCoordinates = value; }
        }

        [ArchiveProperty(IS_ENABLED_PID)]
        public bool IsEnabled
        {
            get
            {
                return _isEnabledInAutoAcquisition;
            }
            set
            {
                _isEnabledInAutoAcquisition = value;
            }
        }

        [ArchiveProperty(DETECTION_INFO_PID)]
        public DetectionInfo DetectionInfo 
        {
            get
            {
                return _detectionInfo;
            }
            // Settable only inside this assembly, while it is readable and archived publicly.
            internal set 
            { 
                _detectionInfo = value; 
            }
        }

        [ArchiveProperty(TIMEOUT_PID)]
        public uint? Timeout
        {
            get
            {
                return _timeout;
            }
            set
            {
                _timeout = value;
            }
        }

        [ArchiveProperty(RETRY_COUNT_PID)]
        public uint? RetryCount
        {
            get
            { return _retryCount; }
            set
            { _retryCount = value; }
        }

        [ArchiveProperty(NO_LINK_LIMIT_PID)]
        public uint? NoLinkLimit
        {
            get
            {
                return _noLinkLimit;
            }
            set
            {
                _noLinkLimit = value;
            }
        }

        [ArchiveProperty(DRIVER_GUID_PID)]
        public Guid DriverGuid
        {
            get
            { 
                return _driverGuid; 
            }
            set
            {
                _driverGuid = value;  
            }
        }


        [ArchiveProperty(IDENTITY_CODE_COLLECTION_PID)]
        public IdentityCodeCollection IdentityCodeCollection
        {
            get 
            {
                return _identityCodeCollection;
            }
            set
            {
                _identityCodeCollection = value;
            }
        }

        [ArchiveProperty(BASE_NETWORK_PROTOCOL_PID)]
        public NetworkProtocol BasicNetworkProtocol
        {
            get 
            {
                // The cache is filled from the driver at most once; a value assigned through the
                // setter also counts as cached and bypasses the driver.
                if (_baseNetworkProtocol == null)
                {
                    Driver deviceDriver = GetDriver();

                    // Undefined is returned without being cached, so a later read asks the driver
                    // again once it is available.
                    if (deviceDriver == null || deviceDriver.Anagraphics == null)
                    {
                        // Driver and/or anagraphics have not yet been loaded
                        return NetworkProtocol.Undefined;
                    }

                    // Caching the anagraphics' protocol lets later reads skip GetDriver.
                    _baseNetworkProtocol = deviceDriver.Anagraphics.NetworkProtocol;
                }

                // The field is non-null here, because it was either already set or just filled, so
                // the cast cannot fail.
                return (NetworkProtocol)(_baseNetworkProtocol);
            }

            set
            {
                _baseNetworkProtocol = value;
            }
        }

        internal IdentityCode ModelCode
        {
            get
            {
                if (IdentityCodeCollection == null)
                {
                    return null;
                }

                // Looks up the code of class AsModelCode, giving null when no collection is
                // assigned.
                return IdentityCodeCollection.Get(IdentityCodeClass.AsModelCode);
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Returns the nullable uint representation of the device's IdentityCode
        /// indicated by the parameter codeClass.  If there is no such device code
        /// set, this method returns null.
        /// </summary>
        /// <param name="codeClass"></param>
        /// <returns></returns>
        protected uint? ReturnIdentityCode(IdentityCodeClass codeClass)
        {
            // Checking the collection first lets this be called before identity codes are
            // assigned.
            if (IdentityCodeCollection == null)
            {
                return null;
            }

            IdentityCode code = IdentityCodeCollection.Get(codeClass);
            if (code == null)
            {
                return null;
            }

            return code.AsUInt32;
        }
        #endregion
    }
}
