using System;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// An alarm raised on the plant, with who confirmed it and when.
    /// </summary>
    public class FlashAlarm
    {
        public virtual int Id { get; set; }

        public virtual DateTime ConfirmationDateTime { get; set; }

        /// <summary>
        /// The physical destination (e.g. a web user) that confirmed the alarm.
        /// </summary>
        public virtual int RefConfirmatorPhysDest { get; set; }
    }
}
