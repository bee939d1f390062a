using System.Collections.Generic;

namespace Ixvoto.BusinessObjects
{
	/// <summary>
    /// Represents an association between a device alarm and an Alarm Notification receiver.
    /// </summary>
    public interface IReceiver
	{
        /// <summary>
        /// Gets the unique Receiver identifier.
        ///  When ID is defined (the current object is referred to a record), identifies the record.
        ///  Otherwise it identifies with the Receiver ID.   
        /// </summary>
        int ID { get; }

        /// <summary>
        /// Gets or sets the Receiver name.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the Receiver description.
        /// </summary>
        string Description { get; set;}

        /// <summary>
		/// Gets the List of Routes.
		/// </summary>
        IList<IRoute> Routes { get; }
    }
}
