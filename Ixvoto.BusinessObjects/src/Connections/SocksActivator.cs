using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Xml.Serialization;


namespace Ixvoto.BusinessObjects.Connections
{
	using Common;
	
	/// <summary>
	/// Note that this class can be extended to also support SOCKS 5 HTTP Tunelling.
	/// </summary>
	public static class SocksActivator
	{
		private static Dictionary<MACAddress, SocksConfiguration> _socks = new Dictionary<MACAddress, SocksConfiguration>();

		/// <summary>
		/// The broadcast MAC is the key for the default configuration, used when no adapter is
		/// bound.
		/// </summary>
		private static MACAddress ANY_MAC = new MACAddress(new byte[] { 255, 255, 255, 255, 255, 255 }, 6);

		static SocksActivator()
		{
			// The default entry is only created when the setting enables SOCKS authentication;
			// otherwise the registry starts out empty.
			if ((bool)GenericSettings.EnableSocksAuthentication)
			{
				SocksConfiguration configuration = new SocksConfiguration((ESocksType)GenericSettings.SocksVersion, (string)GenericSettings.SocksServerAddress, (int)GenericSettings.SocksServerPort, (string)GenericSettings.SocksServerUser, (string)GenericSettings.SocksServerPassword, (DomainResolutionPolicy)GenericSettings.DomainResolutionPolicySetting, (bool)GenericSettings.IgnoreProxyForLocalAddresses, null);
				EnableSocks(configuration);
			}
		}

		public static void EnableSocks(SocksConfiguration configuration)
		{
			var mac = configuration.MACBinding;

			// this must be done in order to ensure that the default configuration will 
			// be loaded correctly
			if (mac == null)
			{
				// A configuration without a MAC binding becomes the default, replacing any earlier
				// default.
				mac = ANY_MAC;
			}

			// Remove existing socks for that MAC
			if (_socks.ContainsKey(mac))
			{
				// Removing first lets a repeated MAC replace the old entry instead of throwing on
				// Add.
				_socks.Remove(mac);
			}

			// The MAC address will distinguish amongst different configurations
			_socks.Add(mac, configuration);
		}

		/// <summary>
		///   Gets the socks dependant upon the MAC address of the network device the connection runs on
		/// </summary>
		/// <param name="iConn"> An object implementing the connection </param>
		/// <returns> an instance of SocksConfiguration. </returns> 
		public static SocksConfiguration GetSocks(IConnection iConn)
		{
			if (iConn == null)
			{
				return GetSocks((MACAddress)null);
			}

			return GetSocks(iConn.MAC);
		}

		public static SocksConfiguration GetSocks(MACAddress mac)
		{
			if (mac == null)
			{
				mac = ANY_MAC;
			}

			// An exact adapter match wins; otherwise the lookup falls back to the default, or
			// returns null when neither exists.
			if (_socks.ContainsKey(mac))
			{
				return _socks[mac];
			}

			// ok, check for the ANY_MAC to ensure that there is no nobby default connection does exist
			if (_socks.ContainsKey(ANY_MAC))
			{
				return _socks[ANY_MAC];
			}

			return null;
		}
	}
}
