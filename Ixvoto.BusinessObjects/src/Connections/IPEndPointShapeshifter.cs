/*
 * Holds a connection target that is either a parsed IP address or a domain name, plus a port. The
 * string constructor decides which by trying to parse the text, and IsDomain reports the outcome
 * by checking whether Domain was set.
 */
namespace Ixvoto.BusinessObjects.Connections
{
	using System;
	using System.Net;

	/// <summary>
	/// Supports IPv4 addresses, IPv6 addresses and DNS.
	/// </summary>
	public class IPEndPointShapeshifter
	{
		#region Properties
		public string Domain { get; private set; }

		public IPAddress Address { get; private set; }

		public int Port { get; private set; }

		public bool IsDomain { get { return (Domain != null); } }
		#endregion

		#region Constructors
		public IPEndPointShapeshifter(IPAddress address, int port)
		{
			this.Address = address;
			this.Domain = null;
			this.Port = port;
		}

		public IPEndPointShapeshifter(string domainOrAddress, int port)
		{
			// Any parse failure, such as for "example.org", falls into the catch, so the text is
			// kept as Domain and Address stays null.
			try
			{
				IPAddress address = IPAddress.Parse(domainOrAddress);
				this.Address = address;
				this.Domain = null;
			}
			catch (Exception)
			{
				this.Address = null;
				this.Domain = domainOrAddress;
			}
		
			this.Port = port;
		}
		#endregion

		public override string ToString()
		{
			if (this.IsDomain)
				return this.Domain + ":" + this.Port;
			// The address form returns only the address and leaves out the port.
			return this.Address.ToString();
		}
	}
}
