/*
 * Micronet CRC brick that reports a fixed two-byte length and delegates adding and checking the
 * CRC to MicronetHelper, while the base class decides which bytes the CRC covers.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    [Serializable]
    [ArchiveType(16102u)]
    public class CpbCrcMicronet : CpbCrcCore
    {
        public CpbCrcMicronet()
        { }

        public override CustomPatternBrick Clone()
        {
            // Copies the previous-bytes count so the clone's CRC covers the same bytes.
            return new CpbCrcMicronet() { NumberOfPreviousBytesIncluded = NumberOfPreviousBytesIncluded };
        }

        [XmlIgnore]
        public override int? BrickLength
        {
            get { return 2; }
        }

        protected override bool CrcAdder(byte[] stream, int length)
        {
            return MicronetHelper.addCRC(stream, length);
        }

        protected override bool CrcChecker(byte[] stream, int length)
        {
            return MicronetHelper.CheckCRC(stream, length);
        }
    }
}
