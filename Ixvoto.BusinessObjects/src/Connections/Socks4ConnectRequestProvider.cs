namespace Ixvoto.BusinessObjects.Connections
{
	/// <summary>
	/// Builds the bytes of a SOCKS 4/4a connect request.
	/// </summary>
	public delegate byte[] Socks4ConnectRequestProvider();
}
