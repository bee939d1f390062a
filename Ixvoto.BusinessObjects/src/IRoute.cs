using System.Collections.Generic;

namespace Ixvoto.BusinessObjects
{
	/// <summary>
	/// Represents a route used to deliver an Alarm Notification to a receiver.
	/// </summary>
	public interface IRoute
	{
		/// <summary>
		/// Gets the unique Route identifier.
		/// </summary>
		int ID { get; }

		/// <summary>
		/// Gets or sets the Route address.
		/// </summary>
		string Address { get; set; }

		/// <summary>
		/// Gets or sets the Route description.
		/// </summary>
		string Description { get; set; }

		/// <summary>
		/// Gets or sets the Route is enabled flag.
		/// </summary>
		bool Enabled { get; set; }

		/// <summary>
		/// Gets or sets the Route type.
		/// </summary>
		IRouteType Type { get; set; }

		/// <summary>
		/// Gets the Route type description.
		/// </summary>
		string TypeDescription { get; }

		/// <summary>
		/// Gets the List of Availabilities.
		/// </summary>
		IList<IAvailability> Availabilities { get; }

		/// <summary>
		/// Gets the identifier of the parent Receiver.
		/// </summary>
		int ParentReceiverID { get; }
	}
}
