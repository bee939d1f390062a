namespace Ixvoto.BusinessObjects
{
	/// <summary>
	/// Represents the type of a route.
	/// </summary>
	public interface IRouteType
	{
		/// <summary>
		/// Gets the unique identifier.
		/// </summary>
		string ID { get; }

		/// <summary>
		/// Gets or sets the description.
		/// </summary>
		string Description { get; set; }

		/// <summary>
		/// Gets the route type enumerated value.
		/// </summary>
		EnumeratedRouteType EnumeratedValue { get; }
	}
}
