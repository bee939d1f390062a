/*
 * Holds a recipient's id, name, description and the list of physical destinations it is reached
 * through, exposed through a property whose setter replaces the whole list.
 */
using System.Collections.Generic;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A recipient, with the physical destinations it is reached through.
    /// </summary>
    public class LogicalDestination
    {
        /// <summary>
        /// Starts as an empty list, so a new recipient reads as having no destinations instead of
        /// null.
        /// </summary>
        private IList<PhysicalDestination> _physicalDestinations = new List<PhysicalDestination>();

        public virtual int Id { get; set; }

        public virtual string Name { get; set; }

        public virtual string Description { get; set; }

        public virtual IList<PhysicalDestination> PhysicalDestinations
        {
            get { return _physicalDestinations; }
            set { _physicalDestinations = value; }
        }
    }
}
