namespace Ixvoto.BusinessObjects.Connections
{
	/// <summary>
	/// Where a destination's host name is resolved: on this machine, or by the proxy.
	/// </summary>
	public enum DomainResolutionPolicy
	{
		ViaDNS,
		ViaProxy
	}
}
