/*
 * Describes an address whose data comes from a network protocol exchange rather than from a plain
 * address range. It holds the protocol plus three patterns used for the request, reply validation
 * and data extraction. Subclasses supply DataPositions, and the memory map keys, location sizes
 * and data size are all built from that array, with one entry per position. The containment,
 * contiguity and grouping overrides return false or zero.
 */
using System;
using System.Xml.Serialization;

using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Engine.Operations;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>A memory address that describes VirtualMemory usage.</summary>
    [Serializable]
    [ArchiveType(11009U)]
    [XmlInclude(typeof(ReadOnlyVirtualMemoryAddress))]
    [XmlInclude(typeof(WriteOnlyVirtualMemoryAddress))]
    public abstract class VirtualMemoryAddress : MemoryAddress
    {
        #region Property ID constant

        /// <summary>
        /// Archive property ids that tag the four serialized properties below; each value is
        /// distinct within this class.
        /// </summary>
        private const uint ACCESSING_PROTOCOL_PID = 100;
        private const uint REQUEST_PATTERN_PID = 101;
        private const uint REPLY_VALIDATION_PATTERN_PID = 102;
        private const uint DATA_EXTRACTION_PATTERN_PID = 103;

        #endregion

        private NetworkProtocol _accessingProtocol;
        private CustomPattern _requestPattern;
        private CustomPattern _replyValidationPattern;
        private CustomPattern _dataPattern;

        /// <summary>Instantiates a new instance of the VirtualMemoryAddress class.</summary>
        public VirtualMemoryAddress()
        {
        }

        /// <summary>
        /// Assigns the protocol and patterns through their property setters; the parameterless
        /// constructor leaves all four unset.
        /// </summary>
        public VirtualMemoryAddress(NetworkProtocol accessingProtocol, CustomPattern requestPattern, CustomPattern replyValidationPattern, CustomPattern dataPattern)
        {
            AccessingProtocol = accessingProtocol;
            RequestPattern = requestPattern;
            ReplyValidationPattern = replyValidationPattern;
            DataPattern = dataPattern;
        }

        /// <summary>Gets the memory map location keys that holds actualy expected values.</summary>
        /// <returns>Memeory map location keys.</returns>
        public override MemoryMapLocationKey[] GetMemoryMapLocationKeys()
        {
            // A null position array yields an empty key array, not null. Each key pairs the
            // protocol and request pattern with one position. For example, positions {3, 7} give
            // two keys that share the protocol and pattern and differ only in 3 and 7.
            int[] posArray = DataPositions;
            if (posArray == null)
            {
                return new MemoryMapLocationKey[0];
            }

            MemoryMapLocationKey[] ret = new MemoryMapLocationKey[posArray.Length];
            for (int i = 0; i < posArray.Length; ++i)
            {
                ret[i] = new VirtualMemoryMapLocationKey(AccessingProtocol, RequestPattern, posArray[i]);
            }

            return ret;
        }

        /// <summary>
        /// Lines up index for index with GetMemoryMapLocationKeys. Every position counts as one
        /// location of size 1, so positions {3, 7} give sizes {1, 1}.
        /// </summary>
        public override int[] GetMemoryMapLocationSizes()
        {
            int[] posArray = DataPositions;
            if (posArray == null)
            {
                return new int[0];
            }
            int[] ret = new int[posArray.Length];
            for (int i = 0; i < posArray.Length; ++i)
            {
                ret[i] = 1;
            }
            return ret;
        }

        [XmlIgnore]
        public override int DataSize
        {
            get
            {
                // Counts positions, not the span between them: {3, 7} gives 2, and null gives 0.
                int[] posArray = DataPositions;
                if (posArray == null)
                {
                    return 0;
                }
                return posArray.Length;
            }
        }

        /// <summary>
        /// Gets the Protocol with which we are trying to communicate.
        /// </summary>
        [ArchiveProperty(ACCESSING_PROTOCOL_PID)]
        public NetworkProtocol AccessingProtocol
        {
            get { return _accessingProtocol; }
            set { _accessingProtocol = value; }
        }

        [ArchiveProperty(REQUEST_PATTERN_PID)]
        public CustomPattern RequestPattern
        {
            get { return _requestPattern; }
            set { _requestPattern = value; }
        }

        [ArchiveProperty(REPLY_VALIDATION_PATTERN_PID)]
        public CustomPattern ReplyValidationPattern
        {
            get { return _replyValidationPattern; }
            set { _replyValidationPattern = value; }
        }

        [ArchiveProperty(DATA_EXTRACTION_PATTERN_PID)]
        public CustomPattern DataPattern
        {
            get { return _dataPattern; }
            set { _dataPattern = value; }
        }

        /// <summary>
        /// Gets the list of request byteIndex we want to extract from the response.
        /// </summary>
        protected abstract int[] DataPositions
        {
            get;
        }

        /// <summary>
        /// This address never reports containing, or being contiguous with, another address.
        /// </summary>
        protected override bool SpecializedContains(MemoryAddress xeno)
        {
            return false;
        }

        protected override bool SpecializedIsContigous(MemoryAddress xeno)
        {
            return false;
        }

        /// <summary>
        /// Both group-size computations ignore the buffer sizes and return zero.
        /// </summary>
        protected override uint ComputeReadingBiggestAddressGroup(uint rxBufferSize, uint txBufferSize)
        {
            return 0;
        }

        protected override uint ComputeWritingBiggestAddressGroup(uint rxBufferSize, uint txBufferSize)
        {
            return 0;
        }

        protected override String SpecializedToString()
        {
            // Reads the field directly, so the text form is whatever the request pattern's
            // ToString returns.
            return _requestPattern.ToString();
        }
    }
}
