/*
 * Attribute that carries one version string, stored unchanged in a read-only public field.
 */
using System;

namespace Ixvoto.DeviceManager.Business
{
	public sealed class AssemblyCompactVersionAttribute : Attribute
	{		
		public readonly string VersionValue;
		public AssemblyCompactVersionAttribute(string version)
		{
			VersionValue = version;
		}
	};
}
