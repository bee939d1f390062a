/*
 * One-byte pattern brick that moves a byte between a command stream and args.Data at DataIndex.
 * When a stream is being built, AddByte writes args.Data[DataIndex] at position. When a stream is
 * being evaluated, CheckByte copies the byte at position into args.Data[DataIndex] and accepts any
 * value. Both advance position by one, matching BrickLength 1.
 */
using System;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    [Serializable]
    [ArchiveType(16103u)]
    public class CpbDataExtraction : CustomPatternBrick
    {
        private const uint DATA_INDEX_PID = 100;

        private int _dataIndex;

        #region Private member
        private const int SIZE_OF_COMMAND_DATA_BRICK = 1;
        #endregion

        #region Constructors
        public CpbDataExtraction()
            : base()
        {
        }
        #endregion

        #region Public property
        [System.Xml.Serialization.XmlIgnore]
        public override BrickType BrickType
        {
            get
            {
                return (BrickType.DataPatternRequired | BrickType.DataExtractionRequired);
            }
        }

        /// <summary>
        /// 1
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override int? BrickLength
        {
            get
            {
                return SIZE_OF_COMMAND_DATA_BRICK;
            }
        }

        [ArchiveProperty(DATA_INDEX_PID)]
        public int DataIndex
        {
            get { return _dataIndex; }
            set { _dataIndex = value; }
        }
        #endregion

        #region Public methods
        public override CustomPatternBrick Clone()
        {
            // Only DataIndex is copied, the same field SpecializedEquals compares.
            CpbDataExtraction answer = new CpbDataExtraction();

            answer.DataIndex = this.DataIndex;

            return answer;
        }
        #endregion

        #region IEngineCommandDataBrick Membri di

        public override bool AddByte(
            byte[] underConstructionStream,
            ref int position,
            CustomCommandEnvironmentArgs args)
        {
            // With no data, or with DataIndex past its end, the brick fails and position is left
            // unchanged. Example: DataIndex 2, Data [10, 20, 30] and position 5 write 30 into
            // stream[5] and leave position at 6.
            if (args.Data == null || args.Data.Length <= DataIndex)
            {
                return false;
            }
            underConstructionStream[position++] = args.Data[DataIndex];
            return true;
        }

        public override bool CheckByte(
            byte[] underEvaluationStream,
            ref int position,
            CustomCommandEnvironmentArgs args)
        {
            if (args.Data == null || args.Data.Length <= DataIndex)
            {
                return false;
            }
            // The stream byte is stored, not compared, so this check fails only on missing data.
            args.Data[DataIndex] = underEvaluationStream[position++];
            return true;
        }
        #endregion

        protected override bool SpecializedEquals(CustomPatternBrick other)
        {
            // Since at this point they must be of the same type
            CpbDataExtraction f = (CpbDataExtraction)other;
            if (DataIndex != f.DataIndex)
                return false;
            
            return true;
        }
    }
}
