namespace Ixvoto.BusinessObjects.Connections
{
	/// <summary>
	/// The proxy protocols a connection can go through.
	/// </summary>
	public enum ESocksType
	{
		Socks4,
		Socks4a,
		Socks5,
		HTTP
	}
}
