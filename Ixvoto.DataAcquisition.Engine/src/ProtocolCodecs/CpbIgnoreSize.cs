/*
 * Skips a reply's bytes of unknown count and stops just before the two-byte CRC at the end. It can
 * only be used to check replies.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Skips the rest of a reply up to its last two bytes (the CRC); its length is known only
    /// from the reply.
    /// </summary>
    [Serializable]
    [ArchiveType(16106u)]
    public class CpbIgnoreSize : CustomPatternBrick
    {
        private const int SIZE_OF_CRC = 2;

        public CpbIgnoreSize()
        { }

        public override CustomPatternBrick Clone()
        {
            return new CpbIgnoreSize();
        }

        public override bool AddByte(byte[] underConstructionStream, ref int position, CustomCommandEnvironmentArgs args)
        {
            // A request can't be built with this brick, since its length comes only from the
            // reply.
            return false;
        }

        public override bool CheckByte(byte[] underEvaluationStream, ref int position, CustomCommandEnvironmentArgs args)
        {
            // For a 10-byte reply checked from position 4, end is 8, so the position jumps to 8
            // and the last two bytes remain for the CRC. A position past end fails.
            int end = underEvaluationStream.Length - SIZE_OF_CRC;
            if (end < position)
            {
                return false;
            }
            position = end;
            return true;
        }

        [XmlIgnore]
        public override int? BrickLength
        {
            get { return null; }
        }

        [XmlIgnore]
        public override BrickType BrickType
        {
            get { return BrickType.ValidationPatternRequired; }
        }

        protected override bool SpecializedEquals(CustomPatternBrick other)
        {
            return true;
        }
    }
}
