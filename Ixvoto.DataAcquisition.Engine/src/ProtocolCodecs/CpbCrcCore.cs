using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Base class for all classes whose concrete instances are used to build
    /// (and validate) custom protocol commands; concrete classes of this type holds
    /// CRC data.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(CpbCrcMicronet))]
    [XmlInclude(typeof(CpbCrcModbus))]
    [ArchiveType(16113u)]
    public abstract class CpbCrcCore : CustomPatternBrick
    {
        /// <summary>
        /// archive PID used to (de)serialize <see cref="NumberOfPreviousBytesIncluded"/>.
        /// </summary>
        private const uint NUMBER_OF_PREVIOUS_BYTES_INCLUDED_PID = 100;

        /// <summary>
        /// Abstract interface to wrap special CRC checking functions. 
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        protected abstract bool CrcChecker(byte[] stream, int length);

        /// <summary>
        /// Abstract interface to wrap special CRC adding functions. 
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        protected abstract bool CrcAdder(byte[] stream, int length);

        /// <summary>
        /// If not zero, tells the Crc computation algorithm to consider preceding bytes.
        /// This support the requirement for having the family/release
        /// for read commands included in the CRC.
        /// </summary>
        private int _numberOfPreviousBytesIncluded = 0;

        protected CpbCrcCore()
        { }

        /// <summary>
        /// If the data to append is known, this will be invoked.
        /// </summary>
        /// <param name="underConstructionStream"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        public override bool AddByte(byte[] underConstructionStream,
            ref int position, CustomCommandEnvironmentArgs args)
        {
            // The CRC always fills two bytes at position, as CpbCrcMicronet sets BrickLength to 2;
            // the buffer must have room for them.
            bool retVal;
            // we accomodate for families/releases which must participate in CRCs
            if (_numberOfPreviousBytesIncluded != 0)
            {
                // The CRC is worked out over a scratch copy of only the last N bytes, plus two
                // bytes of space for the result.
                byte[] stream = new byte[_numberOfPreviousBytesIncluded + 2];
                // Needs position >= N; for example N = 2 at position 6 copies bytes 4 and 5, and
                // the CRC goes to bytes 6 and 7.
                Array.Copy(underConstructionStream, position - _numberOfPreviousBytesIncluded,
                    stream, 0, _numberOfPreviousBytesIncluded);
                retVal = CrcAdder(stream, _numberOfPreviousBytesIncluded);
                Array.Copy(stream, _numberOfPreviousBytesIncluded, underConstructionStream, position, 2);
            } 
            else
            {
                // With N = 0 the CRC covers every byte from the start of the frame up to position.
                retVal = CrcAdder(underConstructionStream, position);
             }
            // Position moves past the CRC even when CrcAdder reports failure.
            position += BrickLength.Value;
            return retVal;
        }

        /// <summary>
        /// If the data to check is known, this will be invoked.
        /// </summary>
        /// <param name="underEvaluationStream"></param>
        /// <param name="args"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        public override bool CheckByte(byte[] underEvaluationStream, ref int position, 
            CustomCommandEnvironmentArgs args)
        {
            // Moves first so that position points past the received CRC; the checker is given the
            // data with the CRC as its last two bytes.
            position += BrickLength.Value;
            // we accomodate for families/releases which must participate in CRCs
            if (_numberOfPreviousBytesIncluded != 0)
            {
                byte[] stream = new byte[_numberOfPreviousBytesIncluded + 2];
                // The copy holds the same N bytes the adder used, followed by the two received
                // CRC bytes that end at position.
                Array.Copy(underEvaluationStream, position - 2 - _numberOfPreviousBytesIncluded,
                    stream, 0, _numberOfPreviousBytesIncluded + 2);
                return CrcChecker(stream, _numberOfPreviousBytesIncluded + 2);
            }
            // With N = 0 the length passed includes the two CRC bytes; CrcAdder was given the
            // length without them.
            return CrcChecker(underEvaluationStream, position);
        }

        /// <summary>
        /// If not zero, tells the Crc computation algorithm to consider preceding bytes.
        /// This support the requirement for having the family/release
        /// for read commands included in the CRC.
        /// </summary>
        [ArchiveProperty(NUMBER_OF_PREVIOUS_BYTES_INCLUDED_PID)]
        public int NumberOfPreviousBytesIncluded
        {
            get { return _numberOfPreviousBytesIncluded; }
            set { _numberOfPreviousBytesIncluded = value; }
        }

        [XmlIgnore]
        public override BrickType BrickType
        {
            get { return ProtocolCodecs.BrickType.ValidationPatternRequired; }
        }

        protected override bool SpecializedEquals(CustomPatternBrick other)
        {
            CpbCrcCore other2 = other as CpbCrcCore;
            if (other2 != null)
            {
                // Together with the type check in Equals, CRC bricks are equal only when they use
                // the same algorithm and the same N.
                return NumberOfPreviousBytesIncluded == other2.NumberOfPreviousBytesIncluded;
            }
            return false;
        }

    }
}
