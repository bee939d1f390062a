/*
 * Writes or matches a single constant byte in a custom command pattern. AddByte puts FixedByte at
 * the current position of a request being built, CheckByte compares the reply byte at that
 * position, and both advance the position by one.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// One byte of a fixed value.
    /// </summary>
    [Serializable]
    [ArchiveType(16104u)]
    public class CpbFixedByte : CustomPatternBrick
    {
        private const uint FIXED_BYTE_PID = 100;

        private byte _fixedByte;

        public CpbFixedByte()
        { }

        [ArchiveProperty(FIXED_BYTE_PID)]
        public byte FixedByte
        {
            get { return _fixedByte; }
            set { _fixedByte = value; }
        }

        public override CustomPatternBrick Clone()
        {
            return new CpbFixedByte() { FixedByte = FixedByte };
        }

        public override bool AddByte(byte[] underConstructionStream, ref int position, CustomCommandEnvironmentArgs args)
        {
            // There is no length check here, so the position must already lie inside the stream.
            underConstructionStream[position++] = _fixedByte;
            return true;
        }

        public override bool CheckByte(byte[] underEvaluationStream, ref int position, CustomCommandEnvironmentArgs args)
        {
            // The position advances even when the byte doesn't match; the result tells whether the
            // brick matched.
            return underEvaluationStream[position++] == _fixedByte;
        }

        [XmlIgnore]
        public override int? BrickLength
        {
            get { return 1; }
        }

        [XmlIgnore]
        public override BrickType BrickType
        {
            get { return BrickType.AllPatterns; }
        }

        protected override bool SpecializedEquals(CustomPatternBrick other)
        {
            // The cast assumes other is a CpbFixedByte.
            return ((CpbFixedByte)other).FixedByte == FixedByte;
        }
    }
}
