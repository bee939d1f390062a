using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// The user's view of a physical device: its name and the resources it supervises.
    /// </summary>
    public class LogicalDevice : ICloneable
    {
        private IList<LogicalResource> _resources = new List<LogicalResource>();

        public int Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// A device out of stand-by is on line.
        /// </summary>
        public bool IsOnLine
        {
            get { return !StandByFlag; }
        }

        public bool StandByFlag { get; set; }

        public IList<LogicalResource> Resources
        {
            get { return _resources; }
            set { _resources = value; }
        }

        /// <summary>
        /// A copy with copies of the resources.
        /// </summary>
        public object Clone()
        {
            LogicalDevice copy = (LogicalDevice)MemberwiseClone();
            copy._resources = _resources.Select(r => (LogicalResource)r.Clone()).ToList();
            return copy;
        }
    }
}
