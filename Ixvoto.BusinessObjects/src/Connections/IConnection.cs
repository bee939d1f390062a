namespace Ixvoto.BusinessObjects.Connections
{
	using Common;

	/// <summary>
	/// A connection, seen from the network adapter it runs on.
	/// </summary>
	public interface IConnection
	{
		/// <summary>
		/// The MAC address of the adapter; null when the connection is bound to none.
		/// </summary>
		MACAddress MAC { get; }
	}
}
