using System;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.DataModels
{
    /// <summary>
    /// A data value as the blackboard archives it: the value, its time stamp and its status.
    /// </summary>
    [Serializable]
    [ArchiveType(9007)]
    public class DataValueBlackboardSerializer
    {
        private const uint ORIGINAL_DATA_VALUE_PID = 1;
        private const uint TIME_STAMP_TICKS_PID = 2;
        private const uint VALUE_STATUS_PID = 3;

        public DataValueBlackboardSerializer()
        {
        }

        public DataValueBlackboardSerializer(DataValue dataValue)
        {
            OriginalDataValue = dataValue;
            if (dataValue != null)
            {
                TimeStampTicks = dataValue.TimeStamp.Ticks;
                ValueStatus = dataValue.ValueStatus;
            }
        }

        [ArchiveProperty(ORIGINAL_DATA_VALUE_PID)]
        public DataValue OriginalDataValue { get; set; }

        [ArchiveProperty(TIME_STAMP_TICKS_PID)]
        public long TimeStampTicks { get; set; }

        [ArchiveProperty(VALUE_STATUS_PID)]
        public ValueStatus ValueStatus { get; set; }

        /// <summary>
        /// The archived value with its time stamp and status put back; null when none was archived.
        /// </summary>
        public DataValue ExtractDataValue()
        {
            if (OriginalDataValue == null)
            {
                return null;
            }
            DataValue value = OriginalDataValue.CloneValue();
            value.TimeStamp = new DateTime(TimeStampTicks);
            value.ValueStatus = ValueStatus;
            return value;
        }
    }
}
