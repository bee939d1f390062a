namespace Ixvoto.DataAcquisition.Engine.DataModels
{
    using System;
    using System.Collections.Generic;

    using Ixvoto.DataAcquisition.Engine.Binarization;

    /// <summary>
    /// Archived both as a single value and as a list; the ids must not change.
    /// </summary>
    [Serializable]
    [ArchiveType(24141u)]
    [ArchiveType(24142u, typeof(List<TimeEncode>))]
    public enum TimeEncode
    {
        /// <summary>
        /// empty
        /// </summary>
        None = 0,
        /// <summary>
        /// Zero
        /// </summary>
        Zero = 1,
        /// <summary>
        /// seconde
        /// </summary>
        Second = 2,
        /// <summary>
        /// minute
        /// </summary>
        Minute = 3,
        /// <summary>
        /// Hour
        /// </summary>
        Hour = 4,
        /// <summary>
        /// Week Day
        /// </summary>
        WeekDay = 5,
        /// <summary>
        /// Month Day
        /// </summary>
        MonthDay = 6,
        /// <summary>
        /// Month                                                              
        /// </summary>
        Month = 7,
        /// <summary>
        /// Year
        /// </summary>
        Year = 8,
        // Names the driver generator uses: two component names, and the write-argument encodings it reads.
        Day = MonthDay,
        DayOfWeek = WeekDay,
        DECODE = 100,
        ENCODE = 101,
        ENCODE_DATE = 102,
        ENCODE_TIME_OF_DAY = 103,
        ENCODE_YEAR = 104,
        ENCODE_YEAR_DAY = 105,
        ENCODE_TIME_DAY_YEAR = 106,
        TIMEZONE = 107,
    }
}
