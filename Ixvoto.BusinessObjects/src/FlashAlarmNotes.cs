using System;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// The note written when an alarm is confirmed; it shares the alarm's id.
    /// </summary>
    public class FlashAlarmNotes
    {
        public virtual int Id { get; set; }

        public virtual DateTime AlarmTime { get; set; }

        public virtual string AlarmNote { get; set; }
    }
}
