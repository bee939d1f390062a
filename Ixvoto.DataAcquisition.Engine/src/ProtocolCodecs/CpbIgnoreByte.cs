/*
 * Stands for NumberOfIgnoredBytes bytes of any value in a custom command pattern. Building a
 * request writes that many zeros, checking a reply just moves past them, and both refuse when the
 * stream is too short.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// A number of bytes whose values don't matter: sent as zeros, skipped in a reply.
    /// </summary>
    [Serializable]
    [ArchiveType(16105u)]
    public class CpbIgnoreByte : CustomPatternBrick
    {
        private const uint NUMBER_OF_IGNORED_BYTES_PID = 100;

        /// <summary>
        /// One ignored byte unless set otherwise.
        /// </summary>
        private int _numberOfIgnoredBytes = 1;

        public CpbIgnoreByte()
        { }

        [ArchiveProperty(NUMBER_OF_IGNORED_BYTES_PID)]
        public int NumberOfIgnoredBytes
        {
            get { return _numberOfIgnoredBytes; }
            set { _numberOfIgnoredBytes = value; }
        }

        public override CustomPatternBrick Clone()
        {
            return new CpbIgnoreByte() { NumberOfIgnoredBytes = NumberOfIgnoredBytes };
        }

        public override bool AddByte(byte[] underConstructionStream, ref int position, CustomCommandEnvironmentArgs args)
        {
            // The check comes before any write, so a brick that doesn't fit leaves the stream and
            // the position untouched. For example, 3 bytes at position 6 of an 8-byte stream fail,
            // since 9 > 8.
            if (position + _numberOfIgnoredBytes > underConstructionStream.Length)
            {
                return false;
            }
            for (int index = 0; index < _numberOfIgnoredBytes; index++)
            {
                underConstructionStream[position++] = 0;
            }
            return true;
        }

        public override bool CheckByte(byte[] underEvaluationStream, ref int position, CustomCommandEnvironmentArgs args)
        {
            if (position + _numberOfIgnoredBytes > underEvaluationStream.Length)
            {
                return false;
            }
            // The reply bytes are never read, only skipped.
            position += _numberOfIgnoredBytes;
            return true;
        }

        [XmlIgnore]
        public override int? BrickLength
        {
            // The length is the configured count, so it changes whenever NumberOfIgnoredBytes is
            // set.
            get { return _numberOfIgnoredBytes; }
        }

        [XmlIgnore]
        public override BrickType BrickType
        {
            get { return BrickType.AllPatterns; }
        }

        protected override bool SpecializedEquals(CustomPatternBrick other)
        {
            return ((CpbIgnoreByte)other).NumberOfIgnoredBytes == NumberOfIgnoredBytes;
        }
    }
}
