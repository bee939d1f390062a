namespace Ixvoto.BusinessObjects.Connections
{
	using Common;

	/// <summary>
	/// How connections reach a proxy; bound to one network adapter, or to none (the default).
	/// </summary>
	public class SocksConfiguration
	{
		public SocksConfiguration(ESocksType type, string serverAddress, int serverPort, string user, string password, DomainResolutionPolicy domainResolution, bool ignoreProxyForLocalAddresses, MACAddress macBinding)
		{
			Type = type;
			ServerAddress = serverAddress;
			ServerPort = serverPort;
			User = user;
			Password = password;
			DomainResolution = domainResolution;
			IgnoreProxyForLocalAddresses = ignoreProxyForLocalAddresses;
			MACBinding = macBinding;
		}

		public ESocksType Type { get; private set; }

		public string ServerAddress { get; private set; }

		public int ServerPort { get; private set; }

		public string User { get; private set; }

		public string Password { get; private set; }

		public DomainResolutionPolicy DomainResolution { get; private set; }

		public bool IgnoreProxyForLocalAddresses { get; private set; }

		/// <summary>
		/// The adapter the configuration applies to; null for the default configuration.
		/// </summary>
		public MACAddress MACBinding { get; private set; }
	}
}
