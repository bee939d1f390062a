/*
 * Describes a time-valued write argument: EncodingPattern lists the TimeEncode entries that lay
 * the time out, and LiveTime is a flag, both archived under their property ids. Its empty value is
 * a new TimeDataValue and its value type is fixed at Time.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// A command argument holding a time, sent as the fields of EncodingPattern; with LiveTime
    /// the current time is sent instead of a given one.
    /// </summary>
    [Serializable]
    [ArchiveType(24140)]
    public class TimeWriteArgumentSpecification : WriteArgumentSpecification
    {
        private const uint ENCODING_PATTERN_PID = 101;
        private const uint LIVE_TIME_PID = 102;

        /// <summary>
        /// Starts as an empty list rather than null, so entries can be added to a new specification
        /// without setting the property first.
        /// </summary>
        private List<TimeEncode> _encodingPattern = new List<TimeEncode>();
        private bool _liveTime;

        public TimeWriteArgumentSpecification()
            : base()
        {
        }

        [ArchiveProperty(ENCODING_PATTERN_PID)]
        public List<TimeEncode> EncodingPattern
        {
            get { return _encodingPattern; }
            set { _encodingPattern = value; }
        }

        [ArchiveProperty(LIVE_TIME_PID)]
        public bool LiveTime
        {
            get { return _liveTime; }
            set { _liveTime = value; }
        }

        public override DataValue GetEmptyDataValue()
        {
            return new TimeDataValue();
        }

        [XmlIgnore]
        public override DataValueType ValueType
        {
            get { return DataValueType.Time; }
        }
    }
}
