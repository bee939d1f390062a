using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// The Modbus CRC of the bytes before it, low byte first.
    /// </summary>
    [Serializable]
    [ArchiveType(16112u)]
    public class CpbCrcModbus : CpbCrcCore
    {
        public CpbCrcModbus()
        { }

        public override CustomPatternBrick Clone()
        {
            return new CpbCrcModbus() { NumberOfPreviousBytesIncluded = NumberOfPreviousBytesIncluded };
        }

        [XmlIgnore]
        public override int? BrickLength
        {
            get { return 2; }
        }

        protected override bool CrcAdder(byte[] stream, int length)
        {
            return ModbusHelper.AddCRC(stream, length);
        }

        /// <summary>
        /// The length covers the CRC itself.
        /// </summary>
        protected override bool CrcChecker(byte[] stream, int length)
        {
            return ModbusHelper.CheckCRC(stream, length);
        }
    }
}
