using System;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// The user's view of a physical resource: its name and alarm delay.
    /// </summary>
    public class LogicalResource : ICloneable
    {
        public int Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Delay before an alarm of the resource is raised.
        /// </summary>
        public int AlarmDelayIn { get; set; }

        /// <summary>
        /// A resource out of stand-by is on line.
        /// </summary>
        public bool IsOnLine
        {
            get { return !StandByFlag; }
        }

        public bool StandByFlag { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
